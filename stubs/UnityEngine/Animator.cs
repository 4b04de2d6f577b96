// Stand-in for Unity's Animator. There is no controller asset and no clip: parameters are
// stored and read back; Play/CrossFade set the current state (by name or hash), whose
// normalizedTime advances with time. The RuntimeAnimatorController the host fills in gives the
// states' tags, lengths, loop flags and exit-time transitions, the transitions that parameters
// call for, and what the clips would do to the body: a walking state's root motion, and where an
// attack's blow lands. GetBoneTransform maps Unity's human bones to the Bip01 bones.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum HumanBodyBones
	{
		Hips, LeftUpperLeg, RightUpperLeg, LeftLowerLeg, RightLowerLeg, LeftFoot, RightFoot, Spine, Chest, Neck, Head,
		LeftShoulder, RightShoulder, LeftUpperArm, RightUpperArm, LeftLowerArm, RightLowerArm, LeftHand, RightHand
	}

	public enum AnimatorCullingMode { AlwaysAnimate, BasedOnRenderers }

	/// <summary>The host's controller: each state's full name ("Layer.State"), tag, length and loop,
	/// its transitions, and what its clips do to the body.</summary>
	public class RuntimeAnimatorController : Object
	{
		public sealed class State
		{
			public string Name, Tag = "", Exit; public float Length = 1; public bool Loop;
			/// <summary>Root motion: metres a second along the body's facing per unit of WalkParameter past WalkRest.</summary>
			public float Walk;
			/// <summary>Where the limbs tagged StrikeTag reach over the striking part, out from the body's axis at
			/// that height (right, up, forward of the body); zero for none.</summary>
			public Vector3 Strike;
			int hash;
			internal int Hash { get { if (hash == 0) hash = Animator.StringToHash(Name); return hash; } }
		}
		public readonly Dictionary<string, State> States = new Dictionary<string, State>();
		public int layerCount = 1;
		/// <summary>The state the base layer starts in: the first one added, as in Unity's editor.</summary>
		public string DefaultState;
		/// <summary>A state that has played leaves from this normalized time, over the rest of it, by a transition of this user name.</summary>
		public float ExitTime = 1;
		public string ExitName;
		public string WalkParameter, StrikeTag;
		public float WalkRest, StrikeFrom, StrikeTo;
		/// <summary>A state; exit is where its exit-time transition leads once it has played (not looped).</summary>
		public void Add(string fullName, string tag = "", float length = 1, bool loop = false, string exit = null)
		{
			States[fullName] = new State { Name = fullName, Tag = tag, Length = length, Loop = loop, Exit = exit };
			if (DefaultState == null) DefaultState = fullName;
		}
		/// <summary>A condition on a parameter: an int equal to Value ('='), a float below or above it ('&lt;', '&gt;'), a bool ('?', Value 1 true).</summary>
		public sealed class Condition { public string Parameter; public char Op; public float Value; }
		/// <summary>A transition from the state named or tagged From (any state when null, else only when no transition runs),
		/// taken when all its conditions hold, into State over Seconds (at once when 0), under a user name.</summary>
		public sealed class Transition { public string From, State, Name; public float Seconds; public Condition[] Conditions; }
		public readonly List<Transition> Transitions = new List<Transition>();
		internal State Find(string name)
		{
			State s;
			if (States.TryGetValue(name, out s)) return s;
			foreach (State st in States.Values) if (Short(st.Name) == name) return st;
			return null;
		}
		internal static string Short(string full) { int i = full.LastIndexOf('.'); return i < 0 ? full : full.Substring(i + 1); }
	}

	public struct AnimatorStateInfo
	{
		internal string fullName, tag;
		public int nameHash { get; internal set; }
		public float normalizedTime { get; internal set; }
		public float length { get; internal set; }
		public bool loop { get; internal set; }
		public bool IsName(string name)
		{
			return fullName != null && (name == fullName || name == RuntimeAnimatorController.Short(fullName));
		}
		public bool IsTag(string t) { return fullName != null && tag == t; }
	}

	public struct AnimatorTransitionInfo
	{
		internal string name, userName;
		public float normalizedTime { get; internal set; }
		public bool IsUserName(string n) { return userName != null && userName == n; }
	}

	public class Animator : Behaviour
	{
		class Layer
		{
			public RuntimeAnimatorController.State current, next;
			public float time, weight = 1, transitionTime, transitionLength, nextStart;
			public string transitionName;
		}

		static readonly Dictionary<int, string> names = new Dictionary<int, string>();
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		List<Layer> layers = new List<Layer>();
		Dictionary<HumanBodyBones, Transform> boneCache = new Dictionary<HumanBodyBones, Transform>();
		readonly Dictionary<Transform, Vector3> placed = new Dictionary<Transform, Vector3>();
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1;
		public int layerCount { get { return runtimeAnimatorController == null ? 0 : runtimeAnimatorController.layerCount; } }
		public Quaternion rootRotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public bool applyRootMotion = true;
		public AnimatorCullingMode cullingMode;
		public Vector3 lookAtPosition;
		public float lookAtWeight;
		bool inIK;

		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name) h = (h ^ c) * 16777619;
			int hash = (int)h;
			lock (names) names[hash] = name;
			return hash;
		}

		// The base layer starts in the controller's default state.
		Layer L(int i)
		{
			while (layers.Count <= i)
				layers.Add(new Layer { current = layers.Count == 0 && runtimeAnimatorController != null && runtimeAnimatorController.DefaultState != null ? runtimeAnimatorController.Find(runtimeAnimatorController.DefaultState) : null });
			return layers[i];
		}

		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			Animator a = (Animator)source;
			parameters = new Dictionary<string, object>(a.parameters);
			runtimeAnimatorController = a.runtimeAnimatorController;
			speed = a.speed; applyRootMotion = a.applyRootMotion; cullingMode = a.cullingMode;
			EnabledRaw = a.EnabledRaw;
		}

		object Get(string n) { object v; return parameters.TryGetValue(n, out v) ? v : null; }
		public void SetFloat(string n, float v) { parameters[n] = v; }
		public float GetFloat(string n) { object v = Get(n); return v is float ? (float)v : 0; }
		public void SetInteger(string n, int v) { parameters[n] = v; }
		public int GetInteger(string n) { object v = Get(n); return v is int ? (int)v : 0; }
		public void SetBool(string n, bool v) { parameters[n] = v; }
		public bool GetBool(string n) { object v = Get(n); return v is bool && (bool)v; }
		public void SetLayerWeight(int layer, float w) { L(layer).weight = w; }
		// As in Unity, the look-at is taken only in the IK pass (OnAnimatorIK); elsewhere it has no effect.
		public void SetLookAtPosition(Vector3 p) { if (inIK) lookAtPosition = p; }
		public void SetLookAtWeight(float w, float body, float head, float eyes, float clamp) { if (inIK) lookAtWeight = w; }

		RuntimeAnimatorController.State Resolve(string name, int layer)
		{
			RuntimeAnimatorController.State s = runtimeAnimatorController == null ? null : runtimeAnimatorController.Find(name);
			if (s != null) return s;
			string full = name.Contains(".") ? name : (layer <= 0 ? "Base" : "Layer" + layer) + "." + name;
			return new RuntimeAnimatorController.State { Name = full };
		}
		static string NameOf(int hash) { string n; lock (names) return names.TryGetValue(hash, out n) ? n : hash.ToString(); }

		public void Play(string state) { Play(state, -1, float.NegativeInfinity); }
		public void Play(string state, int layer, float normalizedTime)
		{
			Layer l = L(Mathf.Max(layer, 0));
			l.current = Resolve(state, layer);
			l.time = float.IsNegativeInfinity(normalizedTime) ? 0 : normalizedTime;
			l.next = null;
		}

		public void CrossFade(string state, float duration) { CrossFade(state, duration, -1, float.NegativeInfinity); }
		public void CrossFade(string state, float duration, int layer, float normalizedTime)
		{
			Transition(state, null, duration, layer, normalizedTime);
		}
		public void CrossFade(int stateHash, float duration, int layer, float normalizedTime) { CrossFade(NameOf(stateHash), duration, layer, normalizedTime); }
		public void CrossFade(int stateHash, float duration) { CrossFade(NameOf(stateHash), duration, -1, float.NegativeInfinity); }

		/// <summary>Host: a controller transition (with its user name) into a state, lasting the seconds given.</summary>
		public void Transition(string state, string userName, float seconds, int layer = 0, float normalizedTime = 0)
		{
			Layer l = L(Mathf.Max(layer, 0));
			if (l.current == null || seconds <= 0) { Play(state, layer, normalizedTime); return; }
			l.next = Resolve(state, layer);
			l.transitionName = userName;
			l.transitionTime = 0;
			l.transitionLength = seconds;
			l.nextStart = float.IsNegativeInfinity(normalizedTime) ? 0 : normalizedTime;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { Layer l = L(layer); return Info(l.current, l.time); }
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layer) { Layer l = L(layer); return l.next == null ? new AnimatorStateInfo() : Info(l.next, l.nextStart + l.transitionTime / Mathf.Max(l.next.Length, 1e-4f)); }
		public bool IsInTransition(int layer) { return L(layer).next != null; }
		public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layer)
		{
			Layer l = L(layer);
			if (l.next == null) return new AnimatorTransitionInfo();
			return new AnimatorTransitionInfo { name = l.current.Name + " -> " + l.next.Name, userName = l.transitionName, normalizedTime = l.transitionTime / Mathf.Max(l.transitionLength, 1e-4f) };
		}
		static AnimatorStateInfo Info(RuntimeAnimatorController.State s, float time)
		{
			if (s == null) return new AnimatorStateInfo();
			return new AnimatorStateInfo { fullName = s.Name, tag = s.Tag, nameHash = s.Hash, normalizedTime = time, length = s.Length, loop = s.Loop };
		}

		bool Holds(RuntimeAnimatorController.Condition c)
		{
			switch (c.Op)
			{
				case '=': return GetInteger(c.Parameter) == c.Value;
				case '<': return GetFloat(c.Parameter) < c.Value;
				case '>': return GetFloat(c.Parameter) > c.Value;
				default: return GetBool(c.Parameter) == (c.Value != 0);
			}
		}

		internal void Advance(float dt)
		{
			RuntimeAnimatorController c = runtimeAnimatorController;
			if (layers.Count == 0 && c != null) L(0);
			if (c != null)
			{
				Layer b = layers[0];
				AnimatorStateInfo now = Info(b.current, b.time), next = Info(b.next, 0);
				foreach (RuntimeAnimatorController.Transition t in c.Transitions)
				{
					if (t.From != null && (b.next != null || !now.IsName(t.From) && !now.IsTag(t.From))) continue;
					if (now.IsName(t.State) || next.IsName(t.State) || !Array.TrueForAll(t.Conditions, Holds)) continue;
					Transition(t.State, t.Name, t.Seconds);
					break;
				}
			}
			for (int i = 0; i < layers.Count; i++)
			{
				Layer l = layers[i];
				if (l.current == null) continue;
				l.time += dt * speed / Mathf.Max(l.current.Length, 1e-4f);
				if (l.next == null && !l.current.Loop && l.current.Exit != null && l.time >= c.ExitTime) Transition(l.current.Exit, c.ExitName, (1 - l.time) * l.current.Length, i);
				if (l.next == null) continue;
				l.transitionTime += dt * speed;
				if (l.transitionTime < l.transitionLength) continue;
				l.current = l.next;
				l.time = l.nextStart + l.transitionTime / Mathf.Max(l.next.Length, 1e-4f);
				l.next = null;
				l.transitionName = null;
			}
			// The base layer's IK pass: OnAnimatorIK(0) to the scripts of this object.
			inIK = true;
			foreach (Component k in gameObject.components.ToArray())
				if (k is MonoBehaviour && ((MonoBehaviour)k).enabled && Host.Started(k)) Host.Deliver(k, "OnAnimatorIK", 0, true);
			inIK = false;
			// What the clips do to the body: a walk moves it along its facing; over an attack's striking
			// part the striking limbs reach out to where the blow lands, and go back after.
			foreach (KeyValuePair<Transform, Vector3> p in placed) if (p.Key != null) p.Key.localPosition = p.Value;
			placed.Clear();
			RuntimeAnimatorController.State s = layers.Count == 0 ? null : layers[0].current;
			if (s == null || !applyRootMotion) return;
			if (s.Walk != 0) transform.position += transform.forward * ((GetFloat(c.WalkParameter) - c.WalkRest) * s.Walk * dt);
			float reach = (layers[0].time - c.StrikeFrom) / (c.StrikeTo - c.StrikeFrom);
			if (s.Strike == Vector3.zero || reach < 0 || reach > 1) return;
			Vector3 at = transform.position + transform.rotation * Vector3.Lerp(new Vector3(0, s.Strike.y, 0), s.Strike, reach);
			foreach (Transform t in transform.Hierarchy())
				if (t.tag == c.StrikeTag) { placed[t] = t.localPosition; t.position = at; }
		}

		static readonly Dictionary<HumanBodyBones, string> bip = new Dictionary<HumanBodyBones, string>
		{
			{ HumanBodyBones.Hips, "Bip01 Pelvis" }, { HumanBodyBones.Spine, "Bip01 Spine" }, { HumanBodyBones.Chest, "Bip01 Spine1" },
			{ HumanBodyBones.Neck, "Bip01 Neck" }, { HumanBodyBones.Head, "Bip01 Head" },
			{ HumanBodyBones.LeftUpperLeg, "Bip01 L Thigh" }, { HumanBodyBones.RightUpperLeg, "Bip01 R Thigh" },
			{ HumanBodyBones.LeftLowerLeg, "Bip01 L Calf" }, { HumanBodyBones.RightLowerLeg, "Bip01 R Calf" },
			{ HumanBodyBones.LeftFoot, "Bip01 L Foot" }, { HumanBodyBones.RightFoot, "Bip01 R Foot" },
			{ HumanBodyBones.LeftShoulder, "Bip01 L Clavicle" }, { HumanBodyBones.RightShoulder, "Bip01 R Clavicle" },
			{ HumanBodyBones.LeftUpperArm, "Bip01 L UpperArm" }, { HumanBodyBones.RightUpperArm, "Bip01 R UpperArm" },
			{ HumanBodyBones.LeftLowerArm, "Bip01 L Forearm" }, { HumanBodyBones.RightLowerArm, "Bip01 R Forearm" },
			{ HumanBodyBones.LeftHand, "Bip01 L Hand" }, { HumanBodyBones.RightHand, "Bip01 R Hand" },
		};

		public Transform GetBoneTransform(HumanBodyBones bone)
		{
			Transform t;
			if (boneCache.TryGetValue(bone, out t) && t != null) return t;
			t = null;
			foreach (Transform d in transform.Hierarchy()) if (d.name == bip[bone]) { t = d; break; }
			boneCache[bone] = t;
			return t;
		}
	}
}
