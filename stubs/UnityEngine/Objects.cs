// Stand-in for Unity's object model: Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour, with Unity's "destroyed equals null", the scene's object list, messages,
// Invoke, coroutines and Instantiate. The frame loop that drives them is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		readonly int id = ++nextId;
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
		public override int GetHashCode() { return id; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			Host.ScheduleDestroy(obj, Time.time + t);
		}
		public static void DestroyImmediate(Object obj) { if (obj != null) Host.DestroyNow(obj); }
		internal virtual void OnDestroyed() { destroyed = true; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.persistent = true;
		}

		public static Object Instantiate(Object original) { return Host.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation); }

		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }
		// The array is of the type asked for, as Unity's is, so "as AudioSource[]" works.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Host.Objects)
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components) if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
			}
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}
		public static Object FindObjectOfType(Type type) { Object[] all = FindObjectsOfType(type); return all.Length > 0 ? all[0] : null; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool persistent;
		internal bool prefab;
		string tagName = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			AddComponentInternal(typeof(Transform));
			Host.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public string tag { get { return tagName; } set { tagName = value; } }
		public bool CompareTag(string t) { return tagName == t; }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || prefab) return false;
				for (Transform t = transform; t != null; t = t.parent) if (!t.gameObject.activeSelfFlag) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			bool was = activeInHierarchy;
			activeSelfFlag = value;
			bool now = activeInHierarchy;
			if (was != now) Host.ActivationChanged(this, now);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}
		public T[] GetComponents<T>() where T : Component
		{
			List<T> r = new List<T>();
			foreach (Component c in components) if (!c.destroyed && c is T) r.Add((T)c);
			return r.ToArray();
		}
		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}
		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> r = new List<T>();
			Collect(transform, r, includeInactive);
			return r.ToArray();
		}
		static void Collect<T>(Transform t, List<T> r, bool includeInactive) where T : Component
		{
			if (!includeInactive && !t.gameObject.activeSelfFlag) return;
			foreach (Component c in t.gameObject.components) if (!c.destroyed && c is T) r.Add((T)c);
			foreach (Transform child in t.children) Collect(child, r, includeInactive);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = AddComponentInternal(type);
			Host.ComponentAdded(c);
			return c;
		}
		internal Component AddComponentInternal(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour) InitSerialized(c);
			return c;
		}

		// As Unity's serializer does, a script's public strings, arrays, lists and serializable
		// classes (GUIStyle ...) are never null.
		static void InitSerialized(Component c)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.GetValue(c) != null || f.IsInitOnly) continue;
					Type ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(c, "");
					else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
					else if (!typeof(Object).IsAssignableFrom(ft) && ft.IsDefined(typeof(SerializableAttribute), false) && ft.GetConstructor(Type.EmptyTypes) != null) f.SetValue(c, Activator.CreateInstance(ft));
				}
		}

		public void SendMessage(string methodName) { Host.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Host.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Host.Send(this, methodName, value, true, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { Host.Send(this, methodName, null, false, options); }
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			int n = 0;
			foreach (Transform t in transform.Hierarchy()) n += Host.Deliver(t.gameObject, methodName, value, value != null);
			if (n == 0 && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			int n = 0;
			for (Transform t = transform; t != null; t = t.parent) n += Host.Deliver(t.gameObject, methodName, value, true);
			if (n == 0 && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public NetworkView networkView { get { return GetComponent<NetworkView>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		// Only active objects are found, as in Unity. "a/b/c" is a path from an object named "a".
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (GameObject go in Host.Objects)
			{
				if (go.name != parts[0] || !go.activeInHierarchy) continue;
				if (parts.Length == 1) return go;
				Transform t = go.transform.Find(parts[1]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Host.Objects) if (go.tagName == tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> r = new List<GameObject>();
			foreach (GameObject go in Host.Objects) if (go.tagName == tag && go.activeInHierarchy) r.Add(go);
			return r.ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return go.GetComponentsInChildren<T>(); }

		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessageUpwards(string methodName) { go.SendMessageUpwards(methodName); }

		public GUITexture guiTexture { get { return go.guiTexture; } }
		public GUIText guiText { get { return go.guiText; } }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public AudioSource audio { get { return go.audio; } }
		public Camera camera { get { return go.camera; } }
		public Light light { get { return go.light; } }
		public NetworkView networkView { get { return go.networkView; } }

		// Copies this component's state from the original when it is instantiated; references into
		// the cloned hierarchy are remapped.
		internal virtual void CopyFrom(Component source, Func<object, object> remap)
		{
			for (Type t = GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(this, remap(f.GetValue(source)));
		}
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;
		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				Host.EnabledChanged(this);
			}
		}
		internal bool EnabledRaw { get { return enabledFlag; } set { enabledFlag = value; } }
	}

	public class MonoBehaviour : Behaviour
	{

		public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }
		public bool IsInvoking(string methodName) { return Host.IsInvoking(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Host.FindMethod(GetType(), methodName, value != null);
			object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
			return StartCoroutine((IEnumerator)m.Invoke(this, args));
		}

		public static void print(object message) { Debug.Log(message); }

		// Scripts' public fields (what the inspector serializes) are copied; private ones keep the
		// values the new instance's initializers gave them, as in Unity.
		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
						f.SetValue(this, remap(f.GetValue(source)));
			EnabledRaw = ((Behaviour)source).EnabledRaw;
		}
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { internal bool done; }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Method)] public sealed class RPC : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	/// <summary>
	/// This stub's constructor drops its type argument, unlike Unity's RequireComponent, which
	/// stores the type it is given.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		public Transform parent
		{
			get { return parentT; }
			set { SetParent(value, true); }
		}
		/// <summary>
		/// With worldPositionStays true this stub restores only the world position and rotation and
		/// leaves localScale as it was, while Unity also changes localScale so that the world scale
		/// stays as close as it can; with false the local values are kept, as in Unity.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 wp = position; Quaternion wr = rotation;
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) { position = wp; rotation = wr; }
		}
		public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
		/// <summary>
		/// The loop runs over a copy of the children taken when it starts, so reparenting or adding
		/// children inside a foreach neither skips nor repeats an entry here; Unity's enumerator
		/// reads the live child list by index as it goes.
		/// </summary>
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parentT) if (t == p) return true; return false; }
		internal IEnumerable<Transform> Hierarchy()
		{
			yield return this;
			foreach (Transform c in children.ToArray()) foreach (Transform d in c.Hierarchy()) yield return d;
		}

		// A path of child names, "a/b/c", below this transform.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (!c.destroyed && c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value.Normalized(); } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

		public Vector3 lossyScale
		{
			get { Vector3 s = localScl; for (Transform t = parentT; t != null; t = t.parentT) s = Vector3.Scale(s, t.localScl); return s; }
		}
		public Vector3 position
		{
			get { return parentT == null ? localPos : parentT.TransformPoint(localPos); }
			set { localPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = (parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value).Normalized(); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		/// <summary>
		/// Unity sets right by the shortest turn of the x axis onto the value
		/// (Quaternion.FromToRotation(Vector3.right, value)); this stub instead looks along value ×
		/// up, which keeps the transform's up near world up, so the roll can differ from Unity's,
		/// and a value along world up gives the identity rotation here.
		/// </summary>
		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.LookRotation(Vector3.Cross(value, Vector3.up).sqrMagnitude < 1e-10f ? Vector3.forward : Vector3.Cross(value, Vector3.up)); } }
		/// <summary>
		/// Unity sets up with Quaternion.FromToRotation(Vector3.up, value); this stub looks along
		/// the current right × value with value as up, so the resulting heading can differ from
		/// Unity's.
		/// </summary>
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.LookRotation(Vector3.Cross(right, value), value); } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
		}

		public Matrix4x4 localToWorldMatrix { get { return Matrix4x4.TRS(position, rotation, lossyScale); } }
		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		public void Translate(Vector3 v) { Translate(v, Space.Self); }
		public void Translate(Vector3 v, Space space) { position += space == Space.World ? v : rotation * v; }
		public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
		public void Rotate(Vector3 euler, Space space)
		{
			Quaternion q = Quaternion.Euler(euler);
			if (space == Space.Self) localRotation = localRot * q;
			else rotation = q * rotation;
		}
		public void LookAt(Vector3 target) { LookAt(target, Vector3.up); }
		public void LookAt(Vector3 target, Vector3 worldUp)
		{
			Vector3 d = target - position;
			if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d, worldUp);
		}
		public void LookAt(Transform target) { LookAt(target.position); }

		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			Transform s = (Transform)source;
			localPos = s.localPos; localRot = s.localRot; localScl = s.localScl;
		}
	}
}
