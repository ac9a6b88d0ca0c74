// The Unity engine's stand-in: objects, components and the scene graph, with only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && !this; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		/// <summary>
		/// Gives the bare name. Unity's Object.ToString adds the type in parentheses after the
		/// name, so a printed clip reads differently here.
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj) World.pendingDestroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj)); }
		public static void DestroyImmediate(Object obj) { if (obj) obj.DestroyNow(); }
		/// <summary>
		/// Does nothing in this stub. In Unity it keeps the object alive when a new scene is
		/// loaded.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		internal virtual void DestroyNow() { destroyed = true; }

		/// <summary>A GameObject or Component is cloned with its whole hierarchy; references into it are remapped.</summary>
		public static T Instantiate<T>(T original) where T : Object { return (T)original.CloneObject(null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)original.CloneObject(parent); }

		internal virtual Object CloneObject(Transform parent)
		{
			Object copy = (Object)MemberwiseClone();
			copy.name = name + "(Clone)";
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in World.objects.ToArray())
			{
				if (!go || !go.activeInHierarchy) continue;
				if (type.IsAssignableFrom(typeof(GameObject))) found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool activeState;
		/// <summary>
		/// Any string is accepted as a tag in this stub. Unity throws when a tag that is not
		/// defined in the project is assigned.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name, params Type[] components) : this(name, true)
		{
			World.Refresh(this);
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool registered)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			this.components.Add(transform);
			if (registered) World.objects.Add(this);
		}

		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy { get { return activeState && !destroyed; } }

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			activeSelfFlag = value;
			World.Refresh(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) World.Activate(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>()
		{
			var list = new List<T>(GetComponents<T>());
			foreach (Transform child in transform.children) if (child.gameObject.activeInHierarchy) list.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return list.ToArray();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			World.Send(new[] { this }, this, methodName, value, options);
		}
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			var chain = new List<GameObject>();
			for (Transform t = transform; t != null; t = t.parent) chain.Add(t.gameObject);
			World.Send(chain, this, methodName, value, options);
		}
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			var all = new List<GameObject>();
			transform.Collect(all);
			World.Send(all, this, methodName, value, options);
		}
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
			bool wasActive = activeInHierarchy;
			foreach (Component c in components.ToArray())
			{
				if (wasActive) World.Deactivate(c);
				World.Destroyed(c);
				c.destroyed = true;
			}
			if (transform.parent != null) transform.parent.children.Remove(transform);
			destroyed = true;
			World.objects.Remove(this);
		}

		internal override Object CloneObject(Transform parent)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(map);
			copy.name = name + "(Clone)";
			foreach (var pair in map.ToArray())
				if (pair.Key is Component src && !(src is Transform)) World.CopyFields(src, (Component)pair.Value, map);
			if (parent != null) copy.transform.SetParent(parent, false);
			var created = new List<GameObject>();
			copy.transform.Collect(created);
			World.objects.AddRange(created);
			World.Refresh(copy);
			return copy;
		}

		GameObject CloneTree(Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name, false) { tag = tag, activeSelfFlag = activeSelfFlag };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.CopyPose(transform);
			foreach (Component c in components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in transform.children)
			{
				GameObject childCopy = child.gameObject.CloneTree(map);
				childCopy.transform.parent = copy.transform;
				childCopy.transform.CopyPose(child);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, null, options); }
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessageUpwards(methodName, value, options); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { gameObject.SendMessageUpwards(methodName, null, options); }
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.BroadcastMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { gameObject.BroadcastMessage(methodName, null, options); }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			if (this is Transform) { gameObject.DestroyNow(); return; }
			if (gameObject.activeInHierarchy) World.Deactivate(this);
			World.Destroyed(this);
			destroyed = true;
			gameObject.components.Remove(this);
		}

		internal override Object CloneObject(Transform parent)
		{
			GameObject copy = (GameObject)gameObject.CloneObject(parent);
			return copy.components[gameObject.components.IndexOf(this)];
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;
		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				if (gameObject.activeInHierarchy && !value) World.Deactivate(this);
				enabledFlag = value;
				if (gameObject.activeInHierarchy && value) World.Activate(this);
			}
		}
		public bool isActiveAndEnabled { get { return enabledFlag && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// A method name with no match is queued anyway, and when it comes due World.Call silently
		/// calls nothing. Unity logs an error that the method couldn't be called.
		/// </summary>
		public void Invoke(string methodName, float time) { World.invokes.Add(new World.PendingInvoke { owner = this, method = methodName, time = Time.time + time, rate = -1 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { World.invokes.Add(new World.PendingInvoke { owner = this, method = methodName, time = Time.time + time, rate = repeatRate }); }
		public void CancelInvoke() { World.invokes.RemoveAll(i => i.owner == (object)this); }
		public void CancelInvoke(string methodName) { World.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName); }
		public bool IsInvoking(string methodName) { return World.invokes.Exists(i => i.owner == (object)this && i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// The coroutine starts even when the object is inactive, and runs at once up to its
			// first yield. Unity refuses to start a coroutine on an inactive object and logs an
			// error instead.
			var co = new Coroutine { owner = this, routine = routine };
			World.coroutines.Add(co);
			World.Advance(co);
			return co;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitFor;
	}

	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The engine's world: every live object, the pending invokes, coroutines and destroys.</summary>
	internal static class World
	{
		internal class PendingInvoke { public MonoBehaviour owner; public string method; public float time; public float rate; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<float, Object>> pendingDestroys = new List<KeyValuePair<float, Object>>();
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name)
		{
			var key = new KeyValuePair<Type, string>(type, name);
			if (!methods.TryGetValue(key, out MethodInfo found)) methods[key] = found = Lookup(type, name);
			return found;
		}

		static MethodInfo Lookup(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly)
					.FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethod);
				if (m != null) return m;
			}
			return null;
		}

		internal static object Call(Object target, string name, object arg = null, bool hasArg = false)
		{
			MethodInfo m = FindMethod(target.GetType(), name);
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 1 ? new[] { hasArg ? arg : null } : new object[0];
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		static void LifeCycle(MonoBehaviour mb, string name)
		{
			object result = Call(mb, name);
			if (result is IEnumerator routine) mb.StartCoroutine(routine);
		}

		/// <summary>Recomputes the active state of a GameObject and its children, sending Awake/OnEnable/OnDisable.</summary>
		internal static void Refresh(GameObject go)
		{
			if (go.destroyed) return;
			Transform parent = go.transform.parent;
			bool now = go.activeSelfFlag && (parent == null || parent.gameObject.activeState);
			if (now == go.activeState) return;
			go.activeState = now;
			foreach (Component c in go.components.ToArray())
			{
				if (now) Activate(c); else Deactivate(c);
			}
			foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
		}

		internal static void Activate(Component c)
		{
			if (!(c is MonoBehaviour mb)) return;
			if (!mb.awoken) { mb.awoken = true; LifeCycle(mb, "Awake"); }
			if (mb.enabledFlag && mb.gameObject.activeInHierarchy && !mb.destroyed) LifeCycle(mb, "OnEnable");
		}

		internal static void Deactivate(Component c)
		{
			if (!(c is MonoBehaviour mb)) return;
			if (mb.enabledFlag) Call(mb, "OnDisable");
			coroutines.RemoveAll(co => co.owner == mb && !mb.gameObject.activeInHierarchy);
		}

		internal static void Destroyed(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (mb.awoken) Call(mb, "OnDestroy");
				coroutines.RemoveAll(co => co.owner == mb);
			}
		}

		/// <summary>SendMessage and its kin: every component of every reached object that is active (the sender always counts).</summary>
		internal static void Send(IEnumerable<GameObject> targets, GameObject sender, string method, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject go in targets.ToArray())
			{
				if (!go || (go != sender && !go.activeInHierarchy)) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (c.destroyed || FindMethod(c.GetType(), method) == null) continue;
					received = true;
					Call(c, method, value, true);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		/// <summary>Copies the serialized state of a component to its clone, remapping references that point inside the cloned hierarchy.</summary>
		internal static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			// Copies every instance field of the component, private and non-serialized ones
			// included. Unity's Instantiate copies only serialized fields; the rest start as the
			// component's own constructor leaves them.
			if (src is Behaviour b) ((Behaviour)dst).enabledFlag = b.enabledFlag;
			for (Type t = src.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
					f.SetValue(dst, Remap(f.GetValue(src), map, new Dictionary<object, object>(ReferenceEqualityComparer.Instance)));
		}

		static object Remap(object value, Dictionary<Object, Object> map, Dictionary<object, object> seen)
		{
			if (value == null || value is string || value.GetType().IsValueType || value is Delegate) return value;
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : value;
			if (seen.TryGetValue(value, out object done)) return done;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				seen[value] = copy;
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(array.GetValue(i), map, seen), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				seen[value] = copy;
				foreach (object item in list) copy.Add(Remap(item, map, seen));
				return copy;
			}
			Type type = value.GetType();
			// Objects of system types other than arrays and generic lists, such as a Dictionary,
			// are not copied here, so original and clone share the same instance. In Unity such a
			// field is not serialized, so the clone keeps its own.
			if (type.Assembly == typeof(object).Assembly || type.Namespace != null && type.Namespace.StartsWith("System")) return value;
			object clone = type.GetMethod("MemberwiseClone", AnyInstance).Invoke(value, null);
			seen[value] = clone;
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
					f.SetValue(clone, Remap(f.GetValue(value), map, seen));
			return clone;
		}

		internal static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed && mb.enabledFlag && go.activeInHierarchy) yield return mb;
		}

		/// <summary>Runs a coroutine up to its next yield.</summary>
		internal static void Advance(Coroutine co)
		{
			co.waitFor = null;
			if (co.routine.MoveNext())
			{
				object y = co.routine.Current;
				co.waitFor = y is WaitForSeconds w ? (object)(Time.time + w.seconds) : y;
			}
			else
				coroutines.Remove(co);
		}

		internal static void Frame(float dt)
		{
			Time.deltaTime = dt;
			Time.time += dt;
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started && !mb.destroyed && mb.isActiveAndEnabled) { mb.started = true; LifeCycle(mb, "Start"); }
			Time.fixedTime += dt;
			while (Time.fixedStepsDone + Time.fixedDeltaTime <= Time.fixedTime + 1e-6f)
			{
				Time.fixedStepsDone += Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in Behaviours()) if (mb.isActiveAndEnabled) Call(mb, "FixedUpdate");
			}
			foreach (PendingInvoke inv in invokes.ToArray())
			{
				while (invokes.Contains(inv) && inv.time <= Time.time + 1e-6f)
				{
					if (inv.rate > 0) inv.time += inv.rate; else invokes.Remove(inv);
					if (inv.owner.destroyed) { invokes.Remove(inv); break; }
					Call(inv.owner, inv.method);
				}
			}
			foreach (MonoBehaviour mb in Behaviours()) if (mb.started && mb.isActiveAndEnabled) Call(mb, "Update");
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!coroutines.Contains(co) || co.waitFor is WaitForEndOfFrame) continue;
				if (co.waitFor == null || co.waitFor is float until && until <= Time.time + 1e-6f) Advance(co);
			}
			foreach (MonoBehaviour mb in Behaviours()) if (mb.started && mb.isActiveAndEnabled) Call(mb, "LateUpdate");
			foreach (Coroutine co in coroutines.ToArray())
				if (coroutines.Contains(co) && co.waitFor is WaitForEndOfFrame) Advance(co);
			foreach (var pending in pendingDestroys.ToArray())
			{
				if (pending.Key > Time.time + 1e-6f) continue;
				pendingDestroys.Remove(pending);
				pending.Value.DestroyNow();
			}
		}

		internal static void Clear()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) go.DestroyNow();
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			pendingDestroys.Clear();
		}
	}
}
