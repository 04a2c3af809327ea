// The small helpers the scene builders share: scene objects, UI parts, clips, sounds and prefabs.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Make {

	// A scene object under parent (a root when null).
	public static GameObject Go (string name, GameObject parent = null, string tag = null) {
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.SetParent (parent.transform, false);
		}
		if (tag != null) {
			go.tag = tag;
		}
		return go;
	}

	// An object that starts hidden.
	public static GameObject Off (string name, GameObject parent = null) {
		GameObject go = Go (name, parent);
		go.SetActive (false);
		return go;
	}

	public static GameObject At (GameObject go, float x, float y, float z) {
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	public static T Add<T> (string name, GameObject parent = null) where T : Component {
		return Go (name, parent).AddComponent<T> ();
	}

	public static Text Txt (string name, GameObject parent, string text = "") {
		Text t = Add<Text> (name, parent);
		t.text = text;
		return t;
	}

	// A text on a hidden object: a panel or dialogue with its message.
	public static GameObject Panel (string name, GameObject parent, string text) {
		GameObject go = Off (name, parent);
		go.AddComponent<Text> ().text = text;
		return go;
	}

	public static Image Img (string name, GameObject parent, float fill = 1f) {
		Image i = Add<Image> (name, parent);
		i.fillAmount = fill;
		return i;
	}

	public static Button Btn (string name, GameObject parent, Action click) {
		Button b = Add<Button> (name, parent);
		b.onClick.AddListener (click);
		return b;
	}

	// An object that carries an Animator (menu effects, tags the scripts switch on and off).
	public static GameObject Animated (GameObject go) {
		go.AddComponent<Animator> ();
		return go;
	}

	// n objects named prefix0, prefix1, ...
	public static GameObject[] Row (string prefix, GameObject parent, int n) {
		GameObject[] all = new GameObject[n];
		for (int i = 0; i < n; i++) {
			all[i] = Go (prefix + i, parent);
		}
		return all;
	}

	public static AnimationClip Clip (string name, float length = 1f, bool loop = true) {
		return new AnimationClip (name, length, loop);
	}

	public static Animation Anim (GameObject go, params AnimationClip[] clips) {
		Animation a = go.AddComponent<Animation> ();
		foreach (AnimationClip c in clips) {
			a.AddClip (c, c.name);
		}
		return a;
	}

	public static AudioClip Sound (string name) {
		return new AudioClip (name, 1f);
	}

	public static Texture[] Textures (params string[] names) {
		return Array.ConvertAll (names, n => new Texture { name = n });
	}

	public static Sprite[] Sprites (string prefix, int n) {
		Sprite[] all = new Sprite[n];
		for (int i = 0; i < n; i++) {
			all[i] = new Sprite { name = prefix + (i + 1) };
		}
		return all;
	}

	// Takes the object out of the scene: Instantiate makes the live copies.
	public static GameObject Prefab (GameObject go) {
		return Engine.MakePrefab (go);
	}

	// Sets a public field by name on scripts that share field names but no base class (the objective scripts).
	public static void Set (object target, string field, object value) {
		System.Reflection.FieldInfo f = target.GetType ().GetField (field);
		if (f != null) {
			f.SetValue (target, value);
		}
	}
}
