/*
 * Covers the small scene helper scripts in groups. These are spinners and movers, timers and
 * on/off followers, removers and scene-load survivors, the siren, light, shake and thunder
 * effects, and taps, resource loading, score and level loading. The constructor resets the static
 * first-fire flag and the skybox, so one test's changes do not carry into the next. At sets a
 * world position and returns the same transform so placement can be chained.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Counts OnMouseDown calls, so the tap test can see whether a touch became a click on its
/// collider.
/// </summary>
public class Job19_Pressed : MonoBehaviour { public int n; void OnMouseDown() { n++; } }

public class Job19_SceneHelpers : EngineTest
{
	public Job19_SceneHelpers() { FPSInputController.firstFire = false; RenderSettings.skybox = null; }

	static Transform At(Transform t, float x, float y, float z) { t.position = new Vector3(x, y, z); return t; }

	[Fact]
	public void SpinnersTurnAtTheirRates()
	{
		Rotate orbit = Add<Rotate>("Orbit");
		orbit.Target = Make("Centre").transform;
		orbit.RotationFactor = 90;
		At(orbit.transform, 10, 0, 0);
		Transform me = Add<RotateMe>("Me").transform;
		RotateMe_jet jet = Add<RotateMe_jet>("Jet");
		jet.rotYspeed = 30;
		RotateAroundAxis axis = Add<RotateAroundAxis>("Axis");
		axis.z_Axis = 45;
		RotationHelper helper = Add<RotationHelper>("Helper");
		helper.multiplier = 2;
		Transform tyre = Add<TyreRotator>("Tyre").transform;
		RotateTyres tyres = Add<RotateTyres>("Tyres");
		tyres.rotationDirection = new Vector3(0, 90, 0);
		At(Make("Player").transform, 0, 0, 100);
		TargetIndicatorScript ind = Add<TargetIndicatorScript>("Indicator");
		ind.Speed = 10;
		// After Run(1), the orbit starting at x = 10 must have turned 90 degrees about Centre to z
		// = -10. The other spinners must reach their rates times one, or twice for the helper's
		// multiplier of 2.
		Engine.Run(1);
		Assert.Equal(0, orbit.transform.position.x, 2);
		Assert.Equal(-10, orbit.transform.position.z, 2);
		Assert.Equal(25, me.localEulerAngles.z, 2);
		Assert.InRange(me.position.magnitude, 2.9f, 3f);
		Assert.Equal(30, jet.transform.localEulerAngles.y, 2);
		Assert.Equal(45, axis.transform.localEulerAngles.z, 2);
		Assert.Equal(20, helper.transform.localEulerAngles.x, 2);
		Assert.Equal(60, tyre.localEulerAngles.x, 1);
		Assert.Equal(90, tyres.transform.localEulerAngles.y, 2);
		Assert.Equal(10, ind.transform.localEulerAngles.z, 2);
		Assert.Equal(new Vector3(4.5f, 4.5f, 1), ind.transform.localScale);
		// Once firstFire is set, RotateTyres must stop: its y angle stays at 90 through another
		// Run(1).
		FPSInputController.firstFire = true;
		Engine.Run(1);
		Assert.Equal(90, tyres.transform.localEulerAngles.y, 2);
	}

	[Fact]
	public void MoversGoTheirWayAndStop()
	{
		TranslateToAxis t = Add<TranslateToAxis>("Axis");
		t.z_Axis = 5;
		Transform fwd = Add<hfhhf>("Forward").transform;
		MoveFromPoint m = Add<MoveFromPoint>("ToPoint");
		m.movetothisPoint = new Vector3(100, 0, 0);
		Transform grow = Add<size>("Grow").transform, full = Add<size>("Full").transform;
		full.localScale = new Vector3(1.99f, 1, 1.99f);
		// After Run(1), TranslateToAxis reaches z = 5 and the forward mover z = 10. Grow reaches
		// 1.1 on x and z. Full starts at 1.99 and must end between 2 and 2.004.
		Engine.Run(1);
		Assert.Equal(5, t.transform.position.z, 3);
		Assert.Equal(10, fwd.position.z, 3);
		// MoveFromPoint must close 1% of the remaining gap each step. The expected x of 100 × (1 -
		// 0.99^30), about 26.0, assumes 30 steps in Run(1).
		Assert.Equal(100 * (1 - Mathf.Pow(0.99f, 30)), m.transform.position.x, 2);
		Assert.True(grow.localScale == new Vector3(1.1f, 0, 1.1f));
		Assert.InRange(full.localScale.x, 2f, 2.004f);
		// With time scale 0, the point mover must not move at all across five steps.
		Time.timeScale = 0;
		float x = m.transform.position.x;
		Engine.Step(5);
		Assert.Equal(x, m.transform.position.x);
	}

	[Fact]
	public void TimersAndFollowersShowAndHide()
	{
		// Both timers are 0.5: the objects are still on at 0.4 and off by 0.6. Re-activating them
		// restarts the count, since they are off again after another 0.6.
		GameObject a = Add<SetActiveFalseTimer>("A").gameObject, b = Add<SetMeFalse>("B").gameObject;
		a.GetComponent<SetActiveFalseTimer>().timer = b.GetComponent<SetMeFalse>().timer = 0.5f;
		TurnItOn on = Add<TurnItOn>("On");
		on.TurnGOItOn = new[] { Make("L1"), Make("L2") };
		GameObject mirror = Add<OnEnableDisable>("Mirror").gameObject;
		mirror.GetComponent<OnEnableDisable>().turnItOnOff = Make("Mirrored");
		Image hit = Add<Image>("Hit");
		hit.gameObject.AddComponent<HitTexof>();
		Camera cam = Add<Camera>("ActionCam");
		AudioListener ear = cam.gameObject.AddComponent<AudioListener>();
		cam.gameObject.AddComponent<OnlyForActionCameraNew>();
		Material sky = new Material((Shader)null);
		SkyboxChanger sc = Add<SkyboxChanger>("Sky");
		sc.mySkybox = sky;
		sc.ambientColor = Color.red;
		Engine.Run(0.4f);
		Assert.True(a.activeSelf && b.activeSelf && hit.enabled);
		Assert.Same(sky, RenderSettings.skybox);
		Assert.Equal(Color.red, RenderSettings.ambientSkyColor);
		Engine.Run(0.2f);
		Assert.False(a.activeSelf || b.activeSelf);
		a.SetActive(true); b.SetActive(true);
		Engine.Run(0.6f);
		Assert.False(a.activeSelf || b.activeSelf || hit.enabled);
		// Disabling TurnItOn, the mirror object and the camera must turn off both listed objects,
		// the mirrored object and the camera's listener. Re-enabling must bring back the second
		// listed object, the mirrored object and the listener.
		on.enabled = false;
		mirror.SetActive(false);
		cam.enabled = false;
		Engine.Step();
		Assert.False(on.TurnGOItOn[0].activeSelf || on.TurnGOItOn[1].activeSelf || Engine.FindAny("Mirrored").activeSelf || ear.enabled);
		on.enabled = true;
		mirror.SetActive(true);
		cam.enabled = true;
		hit.enabled = true;
		Engine.Step();
		Assert.True(on.TurnGOItOn[1].activeSelf && Engine.FindAny("Mirrored").activeSelf && ear.enabled);
		// HitTexof must turn its image off again within 1.1 of being re-enabled.
		Engine.Run(1.1f);
		Assert.False(hit.enabled);
	}

	[Fact]
	public void RemoversDetachersAndKeepers()
	{
		Engine.Register("Next", () => { });
		GameObject fake = Make("Fake");
		Add<deleteFakeEnemy>("Real").myFake = fake;
		GameObject effect = Add<DestroyEffect>("Effect").gameObject;
		Transform parent = At(Make("Parent").transform, 5, 0, 0);
		Transform c1 = Add<NullTheParent>("C1", parent.gameObject).transform, c2 = Add<ImpEnemyTasks>("C2", parent.gameObject).transform;
		At(c1, 6, 0, 0);
		GameObject keep = Add<DontDestroy>("Keep").gameObject, copy = Add<DontDestroy>("Copy").gameObject, fake2 = Make("Fake2");
		copy.AddComponent<deleteFakeEnemy>().myFake = fake2;
		GameObject reuse = Add<ReusableAsset>("Reuse").gameObject;
		FirstSet fs = Add<FirstSet>("Trigger");
		fs.gameObject.AddComponent<SphereCollider>().isTrigger = true;
		fs.enemy1 = Make("E1"); fs.enemy2 = Make("E2");
		fs.enemy1.SetActive(false); fs.enemy2.SetActive(false);
		Engine.Step();
		// These null checks use Unity's overloaded equality, which is true once an object is
		// destroyed. The test expects fake and copy gone, while keep and fake2 remain.
		Assert.True(fake == null && copy == null && keep != null && fake2 != null);
		// Both children must be unparented, and c1 must keep world x = 6 rather than take its
		// parent's offset.
		Assert.True(c1.parent == null && c2.parent == null);
		Assert.Equal(6, c1.position.x);
		Assert.False(fs.enemy1.activeSelf);
		// After a rigidbody player with a collider is placed inside the trigger sphere and Z is
		// pressed, both enemies must be active and the effect object destroyed.
		At(Add<Rigidbody>("Player").transform, 0, 0, 0.5f).gameObject.AddComponent<SphereCollider>();
		Engine.PressKey(KeyCode.Z);
		Engine.Step(2);
		Assert.True(fs.enemy1.activeSelf && fs.enemy2.activeSelf);
		Assert.True(effect == null);
		// Loading Next must keep the DontDestroy and ReusableAsset objects and drop the ordinary
		// parent.
		Engine.Load("Next");
		Assert.True(keep != null && reuse != null && parent == null);
	}

	[Fact]
	public void SirenSoundsAfterTheFirstShotThenGoes()
	{
		PlayerPrefs.SetString("SoundOn", "True");
		SirenSound s = Add<SirenSound>("Siren");
		s.siren = new AudioClip("siren", 1);
		AudioSource src = s.gameObject.AddComponent<AudioSource>();
		src.enabled = false;
		// The siren stays off until firstFire is set. It must then switch its source on between
		// 0.9 and 1.2 later, and its component must be destroyed after a further 2.1.
		Engine.Run(1.5f);
		Assert.False(src.enabled);
		FPSInputController.firstFire = true;
		Engine.Run(0.9f);
		Assert.False(src.enabled);
		Engine.Run(0.3f);
		Assert.True(src.enabled);
		Engine.Run(2.1f);
		Assert.True(s == null);
	}

	[Fact]
	public void LightShakeAndThunderRunOnTime()
	{
		Light l = Add<Light>("Flash");
		l.gameObject.AddComponent<csLightControl>()._lihgt = l;
		ShakeScreen shake = Add<ShakeScreen>("FPSmain");
		GameObject enemy = Make("Enemy", null, "EnemyRoot");
		ThunderingEffects th = Add<ThunderingEffects>("Thunder");
		th.thunderPrefabSmall = th.thunderPrefabBig = Engine.MakePrefab(Make("Bolt"));
		th.thunderPos = new[] { At(Make("Pos").transform, 0, 100, 0).gameObject };
		th.repeatAfter = 2;
		// At 0.4 the light is at 1, and the shake is near 0.6 with a small z offset. Destroying
		// the only EnemyRoot must zero the shake and reset the position within two steps. The
		// light falls to about 0.5 after 0.53 more and to 0 after 1 more.
		Engine.Run(0.4f);
		Assert.Equal(1, l.intensity);
		Assert.InRange(shake.shake, 0.55f, 0.65f);
		Assert.InRange(Mathf.Abs(shake.transform.localPosition.z), 0.0001f, 0.7f);
		Object.Destroy(enemy);
		Engine.Step(2);
		Assert.Equal(0, shake.shake);
		Assert.Equal(Vector3.zero, shake.transform.localPosition);
		Engine.Run(0.53f);
		Assert.Equal(0.5f, l.intensity, 1);
		Engine.Run(1);
		Assert.Equal(0, l.intensity);
		// No bolt exists up to about 6.8 of run time. One appears at the single thunder position,
		// height 100, by about 7.0, and a second after repeatAfter 2 more.
		Engine.Run(4.9f);
		Assert.Empty(Engine.SceneObjects().Where(g => g.name == "Bolt"));
		Engine.Run(0.2f);
		Assert.Equal(new Vector3(0, 100, 0), Engine.SceneObjects().Single(g => g.name == "Bolt").transform.position);
		Engine.Run(2);
		Assert.Equal(2, Engine.SceneObjects().Count(g => g.name == "Bolt"));
	}

	[Fact]
	public void TapsResourcesLevelsScoreAndChildNames()
	{
		Add<Camera>("Cam").gameObject.tag = "MainCamera";
		Add<TouchToMouse>("Touch");
		Job19_Pressed target = Add<Job19_Pressed>("Target");
		At(target.transform, 0, 0, 10).gameObject.AddComponent<SphereCollider>();
		Texture tex = new Texture();
		Resources.Register("Skins/Wall", tex);
		MeshRenderer r = Add<MeshRenderer>("Wall");
		r.gameObject.AddComponent<LoadFromResouces>().nameOfTexture = "Skins/Wall";
		deleteme score = Add<deleteme>("Score");
		Make("commanche_propeller", Make("Heli"));
		Add<testing1>("Test").deadBody = GameObject.Find("Heli").transform;
		// Standard error is redirected to capture the log and restored in finally, so a failing
		// step cannot leave the console redirected.
		StringWriter log = new StringWriter();
		TextWriter err = System.Console.Error;
		System.Console.SetError(log);
		Engine.LogToConsole = true;
		try { Engine.Step(); } finally { System.Console.SetError(err); Engine.LogToConsole = false; }
		// testing1 must log the child's name with the prefix name. LoadFromResouces must apply the
		// texture registered under Skins/Wall.
		Assert.Contains("namecommanche_propeller", log.ToString());
		Assert.Same(tex, r.material.mainTexture);
		// A centre tap must reach the collider 10 units ahead as exactly one OnMouseDown within 14
		// steps. The touch at 10,10 must miss it, and the score must read 10.
		Engine.Tap(640, 360);
		Engine.Step(14);
		Assert.Equal(1, target.n);
		Engine.Touch(10, 10, TouchPhase.Began, 1);
		Engine.Step(2);
		Assert.Equal(1, target.n);
		Assert.Equal(10, score.score);
		LoadLevelsTemporarily l = Add<LoadLevelsTemporarily>("Loader");
		Object.DontDestroyOnLoad(l.gameObject);
		// Each loadlevelN message must load scene LevelN. The loader object is marked
		// DontDestroyOnLoad, so the same instance survives each load and handles all five.
		for (int i = 1; i <= 5; i++)
		{
			Engine.Register("Level" + i, () => { });
			l.SendMessage("loadlevel" + i);
			Engine.Step();
			Assert.Equal("Level" + i, Application.loadedLevelName);
		}
	}
}
