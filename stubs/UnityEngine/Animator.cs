// Stand-in for Unity's Animator. There is no controller asset and no animation: parameters are
// stored and read back; Play/CrossFade set the current state (by name or hash), whose
// normalizedTime advances with time; the states' tags, lengths, loop flags and exit-time
// transitions come from the RuntimeAnimatorController the host fills in. What a controller's transitions would do, the
// host does with Play or Transition. GetBoneTransform maps Unity's human bones to the Bip01 bones.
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

	/// <summary>The host's controller: each state's full name ("Layer.State"), tag, length and loop.</summary>
	public class RuntimeAnimatorController : Object
	{
		public sealed class State
		{
			public string Name, Tag = "", Exit; public float Length = 1; public bool Loop;
			int hash;
			internal int Hash { get { if (hash == 0) hash = Animator.StringToHash(Name); return hash; } }
		}
		public readonly Dictionary<string, State> States = new Dictionary<string, State>();
		public int layerCount = 1;
		/// <summary>The state the base layer starts in: the first one added, as in Unity's editor.</summary>
		public string DefaultState;
		/// <summary>A state; exit is where its exit-time transition leads once it has played (not looped).</summary>
		public void Add(string fullName, string tag = "", float length = 1, bool loop = false, string exit = null)
		{
			States[fullName] = new State { Name = fullName, Tag = tag, Length = length, Loop = loop, Exit = exit };
			if (DefaultState == null) DefaultState = fullName;
		}
		/// <summary>A transition from any state, taken when an int parameter holds a value.</summary>
		public sealed class Condition { public string Parameter, State; public int Value; }
		public readonly List<Condition> Transitions = new List<Condition>();
		public void AddTransition(string parameter, int value, string state)
		{
			Transitions.Add(new Condition { Parameter = parameter, Value = value, State = state });
		}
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
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1;
		public int layerCount { get { return runtimeAnimatorController == null ? 0 : runtimeAnimatorController.layerCount; } }
		public Quaternion rootRotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public bool applyRootMotion = true;
		public AnimatorCullingMode cullingMode;
		public Vector3 lookAtPosition;
		public float lookAtWeight;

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
		public void SetLookAtPosition(Vector3 p) { lookAtPosition = p; }
		public void SetLookAtWeight(float w, float body, float head, float eyes, float clamp) { lookAtWeight = w; }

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

		internal void Advance(float dt)
		{
			if (layers.Count == 0 && runtimeAnimatorController != null) L(0);
			if (runtimeAnimatorController != null)
				foreach (RuntimeAnimatorController.Condition c in runtimeAnimatorController.Transitions)
					if (GetInteger(c.Parameter) == c.Value && !GetCurrentAnimatorStateInfo(0).IsName(c.State)) Play(c.State, 0, 0);
			foreach (Layer l in layers)
			{
				if (l.current == null) continue;
				l.time += dt * speed / Mathf.Max(l.current.Length, 1e-4f);
				if (l.next == null && !l.current.Loop && l.current.Exit != null && l.time >= 1) { l.current = Resolve(l.current.Exit, 0); l.time = 0; }
				if (l.next == null) continue;
				l.transitionTime += dt * speed;
				if (l.transitionTime < l.transitionLength) continue;
				l.current = l.next;
				l.time = l.nextStart + l.transitionTime / Mathf.Max(l.next.Length, 1e-4f);
				l.next = null;
				l.transitionName = null;
			}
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
