// Stand-in for the Unity engine (UnityEngine): Animator. The host gives it clips (state name,
// length, the animation event sent at the clip's end); the clock runs by speed while the object is
// active and the component enabled, and each clip loops.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		[Serializable]
		internal class Clip
		{
			public string state;
			public float length;
			public string endEvent;
		}

		[SerializeField] List<Clip> clips = new List<Clip>();
		[NonSerialized] float speedValue = 1f;
		[NonSerialized] string current;
		[NonSerialized] Clip clip;
		[NonSerialized] float clock;
		[NonSerialized] int changes;

		/// Playback rate; 0 freezes the clock.
		public float speed { get { return speedValue; } set { speedValue = value; } }

		/// The current state's name (for show and tests).
		public string state { get { return current; } }

		/// The first clip added is the default state, (re)started whenever the animator is enabled.
		/// At the clip's end endEvent is sent to the object, as an animation event; then it loops.
		public void AddClip(string state, float length, string endEvent = null)
		{
			clips.Add(new Clip { state = state, length = length, endEvent = endEvent });
			if (isOn && current == null) Enter(clips[0].state);
		}

		/// The running state keeps running; another restarts from its start. A state with no clip
		/// runs without events.
		public void Play(string stateName)
		{
			if (stateName == current) return;
			Enter(stateName);
		}

		void Enter(string stateName)
		{
			current = stateName;
			clip = clips.Find(c => c.state == stateName);
			clock = 0;
			changes++;
		}

		internal override void EngineSwitched(bool on)
		{
			if (!on) return;
			if (clips.Count > 0) Enter(clips[0].state);
			else { current = null; clip = null; }
		}

		internal void Advance(float dt)
		{
			if (clip == null || speedValue <= 0) return;
			clock += dt * speedValue;
			for (int guard = 0; guard < 1000 && clip != null && isOn && !destroyed; guard++)
			{
				Clip c = clip;
				if (c.length > 0 && clock < c.length - 1e-6f) break;
				clock = c.length > 0 ? Math.Max(0, clock - c.length) : 0;
				int before = changes;
				if (c.endEvent != null) gameObject.SendMessage(c.endEvent);
				if (changes != before || c.length <= 0) break;
			}
		}
	}
}
