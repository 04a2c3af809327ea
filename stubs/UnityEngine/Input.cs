// Stands in for the engine's input and immediate-mode GUI, both fed by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, LeftArrow, RightArrow, UpArrow, DownArrow,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		LeftShift, RightShift, LeftControl, RightControl, Menu, Mouse0, Mouse1, Mouse2
	}

	public static class Input
	{
		static Dictionary<KeyCode, int> downFrame = new Dictionary<KeyCode, int>();
		static Dictionary<KeyCode, int> upFrame = new Dictionary<KeyCode, int>();
		static Dictionary<int, List<Touch>> touchesByFrame = new Dictionary<int, List<Touch>>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		internal static void Reset()
		{
			downFrame.Clear(); upFrame.Clear(); touchesByFrame.Clear(); axes.Clear();
			mousePosition = Vector3.zero; acceleration = Vector3.zero;
		}
		internal static void Press(KeyCode key, int frame) { downFrame[key] = frame; upFrame[key] = frame + 1; }
		internal static void Hold(KeyCode key, bool held, int frame)
		{
			if (held) { downFrame[key] = frame; upFrame[key] = int.MaxValue; }
			else upFrame[key] = frame;
		}
		internal static void AddTouch(int frame, Touch t)
		{
			List<Touch> list;
			if (!touchesByFrame.TryGetValue(frame, out list)) touchesByFrame[frame] = list = new List<Touch>();
			list.Add(t);
		}
		internal static void EndFrame() { touchesByFrame.Remove(Time.frameCount); }

		public static bool GetKey(KeyCode key) { int d, u; return downFrame.TryGetValue(key, out d) && upFrame.TryGetValue(key, out u) && d <= Time.frameCount && Time.frameCount < u; }
		public static bool GetKeyDown(KeyCode key) { int d; return downFrame.TryGetValue(key, out d) && d == Time.frameCount; }
		public static bool GetKeyUp(KeyCode key) { int u; return upFrame.TryGetValue(key, out u) && u == Time.frameCount; }
		/// <summary>A touch presses the primary button too.</summary>
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button) || button == 0 && touchCount > 0; }
		/// <summary>
		/// An axis the host never set reads 0 here; Unity throws for an axis the input manager does
		/// not define, and it smooths keyboard axes over frames.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		/// <summary>Fire1 is the primary mouse button.</summary>
		public static bool GetButton(string buttonName) { return buttonName == "Fire1" && GetMouseButton(0); }

		public static Touch[] touches { get { List<Touch> list; return touchesByFrame.TryGetValue(Time.frameCount, out list) ? list.ToArray() : new Touch[0]; } }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public class GUIStyle { public int fontSize; }
	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	/// <summary>Buttons are hit by the host's taps (screen pixels from the bottom left, as Engine.Tap takes them; rects in GUI coordinates, origin top left); drawing is not done.</summary>
	public static class GUI
	{
		static Dictionary<int, List<Vector2>> clicks = new Dictionary<int, List<Vector2>>();
		static List<Vector2> thisFrame = new List<Vector2>();
		public static GUISkin skin = new GUISkin();

		internal static void AddClick(int frame, Vector2 point)
		{
			List<Vector2> list;
			if (!clicks.TryGetValue(frame, out list)) clicks[frame] = list = new List<Vector2>();
			list.Add(point);
		}
		internal static void Reset() { clicks.Clear(); thisFrame.Clear(); }
		internal static void BeginFrame()
		{
			List<Vector2> list;
			thisFrame = clicks.TryGetValue(Time.frameCount, out list) ? list : new List<Vector2>();
			clicks.Remove(Time.frameCount);
		}
		static bool Hit(Rect position)
		{
			foreach (Vector2 p in thisFrame) if (position.Contains(p)) { thisFrame.Remove(p); return true; }
			return false;
		}
		public static bool Button(Rect position, string text) { return Hit(position); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Hit(position); }
		public static void Label(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
	}
}
