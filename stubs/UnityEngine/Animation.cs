// Stands in for the engine's animation: clip states whose time advances by deltaTime x speed, and Animator parameters.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode = WrapMode.Once;
		public AnimationClip() { name = "clip"; }
		public AnimationClip(string name, float length, bool loop) { this.name = name; this.length = length; wrapMode = loop ? WrapMode.Loop : WrapMode.Once; }
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time;
		public float speed = 1f;
		public bool enabled;
		public WrapMode wrapMode;
		public float length { get { return clip.length; } }
		public float normalizedTime { get { return clip.length > 0f ? time / clip.length : 0f; } set { time = value * clip.length; } }
		internal bool Loops { get { return wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever; } }
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public AnimationClip[] clips = new AnimationClip[0];
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		[NonSerialized] Dictionary<string, AnimationState> states;
		[NonSerialized] bool autoPlayed;

		Dictionary<string, AnimationState> States
		{
			get
			{
				if (states != null) return states;
				states = new Dictionary<string, AnimationState>();
				if (clip != null) Add(clip, clip.name);
				foreach (AnimationClip c in clips) if (c != null) Add(c, c.name);
				return states;
			}
		}
		void Add(AnimationClip c, string stateName)
		{
			states[stateName] = new AnimationState { name = stateName, clip = c, wrapMode = wrapMode != WrapMode.Default ? wrapMode : c.wrapMode };
		}

		public void AddClip(AnimationClip c, string newName)
		{
			Dictionary<string, AnimationState> s = States;
			List<AnimationClip> list = new List<AnimationClip>(clips); list.Add(c); clips = list.ToArray();
			Add(c, newName);
		}
		public AnimationState this[string name] { get { AnimationState s; return States.TryGetValue(name, out s) ? s : null; } }
		public bool isPlaying { get { foreach (AnimationState s in States.Values) if (s.enabled) return true; return false; } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		/// <summary>
		/// Unity's StopSameLayer stops only states on the same layer. This stub has no layers and
		/// ignores mode, so it stops and rewinds every other state.
		/// </summary>
		public bool Play(string name, PlayMode mode)
		{
			AnimationState s = this[name];
			if (s == null) { Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
			foreach (AnimationState other in States.Values) if (other != s) { other.enabled = false; other.time = 0f; }
			s.enabled = true;
			return true;
		}
		// The others fade out: they stop playing but keep their time, so fading back resumes where they were.
		public void CrossFade(string name, float fadeLength, PlayMode mode)
		{
			AnimationState s = this[name];
			if (s == null) { Play(name); return; }
			// Unity blends weights over fadeLength, but this stub ignores fadeLength and mode and
			// switches at once.
			foreach (AnimationState other in States.Values) if (other != s) other.enabled = false;
			s.enabled = true;
		}
		public void Stop() { foreach (AnimationState s in States.Values) { s.enabled = false; s.time = 0f; } }

		internal void Advance(float dt)
		{
			if (!autoPlayed) { autoPlayed = true; if (playAutomatically && clip != null && !isPlaying) Play(clip.name); }
			foreach (AnimationState s in States.Values)
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				if (!s.Loops && s.time >= s.length) { s.time = 0f; s.enabled = false; }
			}
		}
		internal static void AdvanceAll(float dt)
		{
			foreach (GameObject go in Engine.scene.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (c is Animation a && a.enabled && !a.destroyed) a.Advance(dt);
				}
			}
		}
	}

	/// <summary>Keeps its parameters and the state last played.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1f;
		[NonSerialized] Dictionary<string, object> parameters = new Dictionary<string, object>();
		public string currentState = "";

		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) && v is int i ? i : 0; }
		/// <summary>
		/// This stub only records the name, whereas Unity's Animator starts playing that state.
		/// </summary>
		public void Play(string stateName) { currentState = stateName; }
	}
}
