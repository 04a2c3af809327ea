// Stands in for the engine's player loop, and is the host's handle on it: scenes, frames, input, prefabs, reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class PendingInvoke { public MonoBehaviour owner; public string method; public double due; public bool early; }
		class PendingDestroy { public Object target; public double due; }

		internal static List<GameObject> scene = new List<GameObject>();
		static List<GameObject> prefabs = new List<GameObject>();
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static List<PendingInvoke> invokes = new List<PendingInvoke>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<PendingDestroy> destroys = new List<PendingDestroy>();
		static Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		static string nextScene;
		internal static bool building;
		static bool waking;
		internal static double now;
		internal static AsyncOperation loading;

		/// <summary>Length of one frame in unscaled seconds (30 frames a game second).</summary>
		public static float StepSeconds = 1f / 30f;
		/// <summary>What the stand-ins recorded instead of drawing, playing or calling out ("OpenURL ...", "Quit", "Sound ...").</summary>
		public static List<string> Records = new List<string>();
		/// <summary>Errors the scripts raised (the engine logs them and goes on, as the real one does).</summary>
		public static List<string> Errors = new List<string>();
		public static bool LogToConsole = true;

		public static void Reset()
		{
			foreach (GameObject go in scene.ToArray()) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			scene.Clear(); prefabs.Clear(); builders.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear();
			nextScene = null; building = false; now = 0; loading = null;
			Time.ResetClock();
			Input.Reset();
			GUI.Reset();
			PlayerPrefs.Reset();
			Physics.Reset();
			Records.Clear(); Errors.Clear();
			Application.loadedLevelName = ""; Application.platform = RuntimePlatform.Android; Application.quitRequested = false;
			Screen.width = 1280; Screen.height = 720;
			SystemInfo.supportsImageEffects = true;
			Resources.Clear();
			AudioListener.pause = false;
			Random.InitState(1);
		}

		public static void Register(string sceneName, Action build) { builders[sceneName] = build; }
		public static bool HasScene(string sceneName) { return builders.ContainsKey(sceneName); }
		/// <summary>Switches to the scene now, running its builder; the objects wake in the next frame.</summary>
		public static void Load(string sceneName) { SwitchScene(sceneName); }
		public static void Load(string sceneName, Action build) { Register(sceneName, build); SwitchScene(sceneName); }

		/// <summary>Takes the object (and its children) out of the scene: never updated or found, kept across scene loads.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) { scene.Remove(t.gameObject); t.gameObject.prefab = true; }
			prefabs.Add(go);
			return go;
		}

		public static void Run(float seconds) { int n = (int)Math.Round(seconds / StepSeconds); for (int i = 0; i < n; i++) Step(); }
		public static void Step(int frames) { for (int i = 0; i < frames; i++) Step(); }

		public static void Step()
		{
			Time.Advance(StepSeconds);
			WakeAll();
			RunInvokes(true);
			Broadcast("Update");
			RunInvokes(false);
			RunCoroutines();
			// Physics steps once a frame by the scaled frame time, and no FixedUpdate message is
			// ever sent; Unity steps physics and calls FixedUpdate on its fixed timestep, zero or
			// more times a frame.
			Physics.Simulate(Time.deltaTime);
			Animation.AdvanceAll(Time.deltaTime);
			Broadcast("LateUpdate");
			RenderImages();
			GUI.BeginFrame();
			// OnGUI goes out once a frame here, where Unity calls it several times a frame, once
			// for each GUI event such as layout and repaint.
			Broadcast("OnGUI");
			if (loading != null) loading.Tick();
			EndOfFrame();
		}

		// Awake and OnEnable for what has not woken yet and is still there and active, then Start before the first Update.
		static void WakeAll()
		{
			waking = true;
			foreach (MonoBehaviour b in Behaviours(false)) if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) Wake(b);
			foreach (MonoBehaviour b in Behaviours(true)) if (!b.started) { b.started = true; Call(b, "Start", null, false); }
			waking = false;
		}
		static void Wake(MonoBehaviour b)
		{
			b.awoken = true;
			Call(b, "Awake", null, false);
			if (b.enabledValue && !b.destroyed) Call(b, "OnEnable", null, false);
		}

		static List<MonoBehaviour> Behaviours(bool enabledOnly)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in scene.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b && !b.destroyed && (!enabledOnly || (b.enabledValue && b.awoken))) list.Add(b);
			}
			return list;
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Behaviours(true))
				if (b.started && b.enabledValue && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, message, null, false);
		}

		/// <summary>
		/// Each call gets two new, empty render textures that nothing is drawn into or shown from,
		/// unlike Unity, which passes the camera's rendered image and displays the destination.
		/// </summary>
		static void RenderImages()
		{
			foreach (GameObject go in scene.ToArray())
			{
				Camera cam = go.GetComponent<Camera>();
				if (cam == null || !cam.enabled || !go.activeInHierarchy) continue;
				foreach (Component c in cam.gameObject.components.ToArray())
					if (c is MonoBehaviour b && b.enabledValue && b.started && FindMethod(b.GetType(), "OnRenderImage") != null)
						Call(b, "OnRenderImage", new object[] { new RenderTexture(Screen.width, Screen.height, 24), new RenderTexture(Screen.width, Screen.height, 24) }, false);
			}
		}

		static void EndOfFrame()
		{
			foreach (PendingDestroy d in destroys.ToArray())
				if (d.due <= now + 1e-6) { destroys.Remove(d); DestroyNow(d.target); }
			Input.EndFrame();
			if (nextScene != null) { string s = nextScene; nextScene = null; SwitchScene(s); }
		}

		internal static void SwitchScene(string sceneName)
		{
			Action build;
			if (!builders.TryGetValue(sceneName, out build)) { Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not registered"); return; }
			foreach (GameObject go in scene.ToArray())
				if (go.transform.parent == null && !go.keep && !go.destroyed) DestroyNow(go);
			destroys.RemoveAll(d => d.target.destroyed);
			loading = null;
			Application.loadedLevelName = sceneName;
			// While building is set, Clone and the activation and enabling hooks wake and notify
			// nothing, so clones made by the builder get Awake only at the next Step's WakeAll;
			// Unity calls Awake during the load.
			building = true;
			try { build(); }
			finally { building = false; }
		}

		internal static bool RequestScene(string sceneName)
		{
			if (!builders.ContainsKey(sceneName)) { Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not registered"); return false; }
			nextScene = sceneName;
			return true;
		}

		// Messages: found by name, private and inherited ones too.
		internal static MethodInfo FindMethod(Type type, string name)
		{
			Dictionary<string, MethodInfo> byName;
			if (!methods.TryGetValue(type, out byName)) methods[type] = byName = new Dictionary<string, MethodInfo>();
			MethodInfo found;
			if (byName.TryGetValue(name, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 2 && (found == null || m.GetParameters().Length < found.GetParameters().Length)) found = m;
			byName[name] = found;
			return found;
		}

		internal static object Call(MonoBehaviour b, string name, object arg, bool argGiven)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args;
			if (ps.Length == 0) args = null;
			else if (arg is object[] many && many.Length == ps.Length) args = many;
			else if (ps.Length == 1) args = new object[] { Arg(arg, ps[0].ParameterType) };
			else return null;
			try { return m.Invoke(b, args); }
			catch (TargetInvocationException e) { Fault(b, name, e.InnerException); }
			catch (ArgumentException e) { Fault(b, name, e); }
			return null;
		}
		static object Arg(object arg, Type t)
		{
			if (arg == null || t.IsInstanceOfType(arg)) return arg ?? (t.IsValueType ? Activator.CreateInstance(t) : null);
			try { return Convert.ChangeType(arg, t); } catch { return t.IsValueType ? Activator.CreateInstance(t) : null; }
		}
		static void Fault(MonoBehaviour b, string name, Exception e)
		{
			string text = e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + name + " on " + b.gameObject.name + ")";
			Errors.Add(text);
			if (LogToConsole) Console.Error.WriteLine(text + "\n" + e.StackTrace);
		}

		// Activation and enabling.
		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (building || go.prefab) return;
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			CollectActive(go, list);
			foreach (MonoBehaviour b in list)
			{
				if (b.destroyed) continue;
				if (nowActive) { if (!b.awoken) Wake(b); else if (b.enabledValue) Call(b, "OnEnable", null, false); }
				else
				{
					if (b.awoken && b.enabledValue) Call(b, "OnDisable", null, false);
					coroutines.RemoveAll(c => c.owner == b);
				}
			}
		}
		static void CollectActive(GameObject go, List<MonoBehaviour> list)
		{
			foreach (Component c in go.components) if (c is MonoBehaviour b) list.Add(b);
			foreach (Transform child in go.transform.children) if (child.gameObject.activeSelf) CollectActive(child.gameObject, list);
		}

		internal static void EnabledChanged(Behaviour b, bool value)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.awoken || building || mb.owner == null || !mb.owner.activeInHierarchy) return;
			Call(mb, value ? "OnEnable" : "OnDisable", null, false);
		}

		// Invoke. One with no delay made while waking runs before this frame's Update, the others after it.
		internal static void AddInvoke(MonoBehaviour b, string method, float time)
		{
			invokes.Add(new PendingInvoke { owner = b, method = method, due = now + time, early = waking && time <= 0f });
		}
		internal static void CancelInvoke(MonoBehaviour b, string method) { invokes.RemoveAll(i => i.owner == b && i.method == method); }
		static void RunInvokes(bool earlyOnly)
		{
			List<PendingInvoke> due = invokes.FindAll(i => i.due <= now + 1e-6 && (i.early || !earlyOnly));
			due.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (PendingInvoke i in due)
			{
				if (!invokes.Contains(i)) continue;
				invokes.Remove(i);
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				Call(i.owner, i.method, null, false);
			}
		}

		// Coroutines.
		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = b };
			if (routine == null) { co.done = true; return co; }
			co.stack.Push(routine);
			Advance(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}
		static void Advance(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Fault(co.owner, "coroutine", e); co.stack.Clear(); break; }
				if (!more) { co.stack.Pop(); continue; }
				object current = top.Current;
				if (current is IEnumerator nested) { co.stack.Push(nested); continue; }
				// Values other than WaitForSeconds, Coroutine and AsyncOperation, which
				// RunCoroutines checks, resume on the next frame after Update; in Unity
				// WaitForEndOfFrame resumes at the end of the same frame and WaitForFixedUpdate
				// after the physics step.
				co.waiting = current;
				co.resumeAt = current is WaitForSeconds w ? now + w.seconds : now;
				co.frame = Time.frameCount;
				return;
			}
			co.done = true;
		}
		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!coroutines.Contains(co)) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
				if (co.frame >= Time.frameCount) continue;
				object w = co.waiting;
				if (w is WaitForSeconds && co.resumeAt > now + 1e-6) continue;
				if (w is Coroutine other && !other.done) continue;
				if (w is AsyncOperation op && !op.isDone) continue;
				Advance(co);
				if (co.done) coroutines.Remove(co);
			}
		}

		// Destroy.
		internal static void QueueDestroy(Object obj, float t) { destroys.Add(new PendingDestroy { target = obj, due = now + t }); }
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				List<MonoBehaviour> list = new List<MonoBehaviour>();
				List<GameObject> all = new List<GameObject>();
				foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) all.Add(t.gameObject);
				if (go.activeInHierarchy)
				{
					CollectActive(go, list);
					foreach (MonoBehaviour b in list) if (b.awoken && b.enabledValue && !b.destroyed) Call(b, "OnDisable", null, false);
				}
				foreach (GameObject g in all)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour b && b.awoken && !b.destroyed) Call(b, "OnDestroy", null, false);
				foreach (GameObject g in all)
				{
					g.destroyed = true;
					foreach (Component c in g.components) c.destroyed = true;
					scene.Remove(g);
					prefabs.Remove(g);
				}
				if (go.transform.parentValue != null) go.transform.parentValue.children.Remove(go.transform);
				coroutines.RemoveAll(c => c.owner.destroyed);
				invokes.RemoveAll(i => i.owner.destroyed);
			}
			else if (obj is Component c)
			{
				// Destroying a Transform is silently ignored here; Unity refuses it and logs an
				// error.
				if (c is Transform) return;
				if (c is MonoBehaviour b && b.awoken)
				{
					if (b.enabledValue && b.owner.activeInHierarchy) Call(b, "OnDisable", null, false);
					Call(b, "OnDestroy", null, false);
				}
				c.destroyed = true;
				c.owner.components.Remove(c);
				coroutines.RemoveAll(co => co.owner == c);
				invokes.RemoveAll(i => i.owner == c);
			}
			else obj.destroyed = true;
		}

		// Instantiate: copies a hierarchy; references inside it point to the copy.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			// Anything that is neither a GameObject nor a component comes back as the same
			// instance, where Unity's Instantiate would return a new copy.
			if (source == null) return original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyObject(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			if (!building && copy.activeInHierarchy)
			{
				List<MonoBehaviour> list = new List<MonoBehaviour>();
				CollectActive(copy, list);
				foreach (MonoBehaviour b in list) if (!b.awoken && !b.destroyed) Wake(b);
			}
			return original is GameObject ? copy : map[original];
		}
		static GameObject CopyObject(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag; go.layer = source.layer; go.activeSelfValue = source.activeSelfValue;
			Transform t = go.transform, st = source.transform;
			map[source] = go; map[st] = t;
			if (parent != null) { t.parentValue = parent; parent.children.Add(t); }
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.owner = go;
				if (c is Behaviour b) ((Behaviour)n).enabledValue = b.enabledValue;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in st.children) CopyObject(child.gameObject, t, map);
			return go;
		}
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			bool engineType;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				engineType = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					// Values that are not engine objects, arrays or generic lists are assigned as
					// they are, so the copy shares class instances and dictionaries with the
					// original; Unity's clone goes through serialization instead.
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			if (value is Array a)
			{
				Array copy = (Array)a.Clone();
				if (typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		internal static bool PathMatches(GameObject go, string path)
		{
			if (path.StartsWith("/")) path = path.Substring(1);
			string[] parts = path.Split('/');
			Transform t = go.transform;
			for (int i = parts.Length - 1; i >= 0; i--)
			{
				if (t == null || t.gameObject.name != parts[i]) return false;
				t = t.parentValue;
			}
			return true;
		}

		// Host input: a key pressed in the next frame and released in the one after; a tap likewise.
		public static void PressKey(KeyCode key) { Input.Press(key, Time.frameCount + 1); }
		public static void HoldKey(KeyCode key, bool held) { Input.Hold(key, held, Time.frameCount + 1); }
		public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }
		/// <summary>A touch at a screen point (origin bottom left): begins in the next frame, ends in the one after; GUI buttons under it fire.</summary>
		public static void Tap(float x, float y)
		{
			int f = Time.frameCount + 1;
			Input.AddTouch(f, new Touch { position = new Vector2(x, y), phase = TouchPhase.Began });
			Input.AddTouch(f + 1, new Touch { position = new Vector2(x, y), phase = TouchPhase.Ended });
			Input.mousePosition = new Vector3(x, y, 0f);
			Input.Press(KeyCode.Mouse0, f);
			GUI.AddClick(f, new Vector2(x, Screen.height - y));
		}
		/// <summary>One touch in the next frame.</summary>
		public static void Touch(float x, float y, TouchPhase phase, int fingerId)
		{
			Input.AddTouch(Time.frameCount + 1, new Touch { position = new Vector2(x, y), phase = phase, fingerId = fingerId });
		}
		/// <summary>Clicks the object: its Button when it has one, else OnMouseDown and OnMouseUp.</summary>
		public static bool Click(GameObject go)
		{
			if (go == null || !go.activeInHierarchy) return false;
			UI.Button button = go.GetComponent<UI.Button>();
			if (button != null)
			{
				if (!button.interactable || !button.enabled) return false;
				button.onClick.Invoke();
				return true;
			}
			go.SendMessage("OnMouseDown");
			go.SendMessage("OnMouseUp");
			go.SendMessage("OnMouseUpAsButton");
			return true;
		}
		/// <summary>Finds an active or inactive object of the scene by name or path.</summary>
		public static GameObject FindAny(string path)
		{
			foreach (GameObject go in scene) if (PathMatches(go, path)) return go;
			return null;
		}
		public static GameObject[] SceneObjects() { return scene.ToArray(); }
	}
}
