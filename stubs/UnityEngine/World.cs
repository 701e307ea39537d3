// Stand-in for the Unity engine's scene bookkeeping: live objects, activation (Awake/OnEnable/OnDisable), end-of-frame Destroy (OnDestroy), Instantiate, Find, SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Keeps the lists of live GameObjects and MonoBehaviours that Find, FindWithTag, SendMessage
	/// and Instantiate search, and calls script callbacks by reflection, caching each method lookup
	/// by type, name and argument count. Adding a component, toggling enabled and changing
	/// activation run Awake, OnEnable and OnDisable through per-behaviour flags, so none of them
	/// fires twice; deactivation also stops coroutines. Destroy only queues an object with a due
	/// time. ProcessDestroys runs the entries that are due, repeating for up to 100 rounds so that
	/// destroys issued from OnDestroy are also handled; it marks objects destroyed and leaves their
	/// removal from the lists to Compact. Instantiate copies a tree, points references inside it to
	/// the copies, then registers and activates the result.
	/// </summary>
	internal static class World
	{
		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
		static bool s_NeedsCompact;

		internal static void Register(GameObject go) { s_Objects.Add(go); }

		// ---- script messages -------------------------------------------------------------

		static readonly Dictionary<(Type, string, int), MethodInfo> s_MethodCache = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>The instance method a script declares (in its class or a base class up to MonoBehaviour).</summary>
		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			lock (s_MethodCache)
			{
				if (s_MethodCache.TryGetValue(key, out MethodInfo cached)) return cached;
				MethodInfo found = null;
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition) { found = m; break; }
				s_MethodCache[key] = found;
				return found;
			}
		}

		/// <summary>Calls a message method if the script has it; an exception is logged, as Unity does.</summary>
		internal static object Call(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, args.Length);
			if (m == null) return null;
			return Invoke(mb, m, args);
		}

		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, target as Object); }
			catch (Exception e) { Debug.LogException(e, target as Object); }
			return null;
		}

		static void Awake(MonoBehaviour mb)
		{
			mb.m_Awoken = true;
			Call(mb, "Awake");
		}

		static void Enable(MonoBehaviour mb)
		{
			mb.m_OnEnableCalled = true;
			Call(mb, "OnEnable");
		}

		static void Disable(MonoBehaviour mb)
		{
			mb.m_OnEnableCalled = false;
			Call(mb, "OnDisable");
		}

		// ---- activation ------------------------------------------------------------------

		internal static void ComponentAdded(Component c)
		{
			if (!(c is MonoBehaviour mb)) return;
			s_Behaviours.Add(mb);
			if (!c.m_GameObject.activeInHierarchy) return;
			Awake(mb);
			if (mb.m_Enabled && !mb.m_Destroyed && !mb.m_OnEnableCalled && mb.m_GameObject.activeInHierarchy) Enable(mb);
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			GameObject go = mb.m_GameObject;
			if (go is null || !go.m_Live || mb.m_Destroyed || !mb.m_Awoken || !go.activeInHierarchy) return;
			if (mb.m_Enabled && !mb.m_OnEnableCalled) Enable(mb);
			else if (!mb.m_Enabled && mb.m_OnEnableCalled) Disable(mb);
		}

		/// <summary>go's activeInHierarchy changed: Awake/OnEnable or OnDisable down its active subtree.</summary>
		internal static void ActivationChanged(GameObject go, bool active)
		{
			if (active)
			{
				if (!go.activeInHierarchy || go.m_Destroyed) return;
				foreach (Component c in go.m_Components.ToArray())
				{
					if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
					if (!go.activeInHierarchy) return;
					if (!mb.m_Awoken) Awake(mb);
					if (mb.m_Enabled && !mb.m_OnEnableCalled && !mb.m_Destroyed && go.activeInHierarchy) Enable(mb);
				}
				foreach (Transform child in go.m_Transform.m_Children.ToArray())
					if (child.m_GameObject.m_ActiveSelf) ActivationChanged(child.m_GameObject, true);
			}
			else
			{
				foreach (Component c in go.m_Components.ToArray())
				{
					if (!(c is MonoBehaviour mb)) continue;
					if (mb.m_OnEnableCalled) Disable(mb);
					mb.StopAllCoroutines();
				}
				foreach (Transform child in go.m_Transform.m_Children.ToArray())
					if (child.m_GameObject.m_ActiveSelf) ActivationChanged(child.m_GameObject, false);
			}
		}

		// ---- destroy ---------------------------------------------------------------------

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (obj is Transform) { Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. Destroy its GameObject instead."); return; }
			lock (s_PendingDestroy) s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		/// <summary>End of frame: destroys what is due (again for what OnDestroy itself destroys).</summary>
		internal static void ProcessDestroys()
		{
			for (int round = 0; round < 100; round++)
			{
				List<Object> due = new List<Object>();
				lock (s_PendingDestroy)
				{
					for (int i = 0; i < s_PendingDestroy.Count; i++)
						if (s_PendingDestroy[i].Value <= Time.time) { due.Add(s_PendingDestroy[i].Key); s_PendingDestroy.RemoveAt(i--); }
				}
				if (due.Count == 0) break;
				foreach (Object o in due) DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed) return;
			if (obj is GameObject go) DestroyGameObject(go);
			else if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
			else if (obj is Component c) DestroyComponent(c);
			else obj.m_Destroyed = true;
		}

		static void Subtree(Transform t, List<GameObject> list)
		{
			list.Add(t.m_GameObject);
			foreach (Transform c in t.m_Children) Subtree(c, list);
		}

		static void DestroyGameObject(GameObject go)
		{
			List<GameObject> tree = new List<GameObject>();
			Subtree(go.m_Transform, tree);
			if (go.m_Live)
			{
				foreach (GameObject g in tree)
					foreach (Component c in g.m_Components.ToArray())
						if (c is MonoBehaviour mb && mb.m_OnEnableCalled && !mb.m_Destroyed) Disable(mb);
				foreach (GameObject g in tree)
					foreach (Component c in g.m_Components.ToArray())
						if (c is MonoBehaviour mb && !mb.m_Destroyed)
						{
							mb.StopAllCoroutines();
							mb.CancelInvoke();
							if (mb.m_Awoken) Call(mb, "OnDestroy");
						}
			}
			Transform parent = go.m_Transform.m_Parent;
			if (parent is not null) parent.m_Children.Remove(go.m_Transform);
			foreach (GameObject g in tree)
			{
				g.m_Destroyed = true;
				foreach (Component c in g.m_Components) c.m_Destroyed = true;
			}
			s_NeedsCompact = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb && c.m_GameObject.m_Live)
			{
				if (mb.m_OnEnableCalled) Disable(mb);
				mb.StopAllCoroutines();
				mb.CancelInvoke();
				if (mb.m_Awoken) Call(mb, "OnDestroy");
			}
			c.m_GameObject.m_Components.Remove(c);
			c.m_Destroyed = true;
			s_NeedsCompact = true;
		}

		internal static void Compact()
		{
			if (!s_NeedsCompact) return;
			s_NeedsCompact = false;
			s_Objects.RemoveAll(o => o.m_Destroyed);
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
		}

		/// <summary>Level load: destroys every root object not kept by DontDestroyOnLoad.</summary>
		internal static void DestroyUnkeptRoots()
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && go.m_Transform.m_Parent is null && !go.m_KeepOnLoad) DestroyNow(go);
			Compact();
		}

		/// <summary>Host reset: everything goes (OnDisable/OnDestroy as on quit), nothing pending.</summary>
		internal static void DestroyAll()
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && go.m_Transform.m_Parent is null) DestroyNow(go);
			foreach (GameObject go in s_Objects) go.m_Destroyed = true;
			s_Objects.Clear();
			s_Behaviours.Clear();
			lock (s_PendingDestroy) s_PendingDestroy.Clear();
		}

		// ---- find ------------------------------------------------------------------------

		static bool Findable(GameObject go) { return !go.m_Destroyed && go.activeInHierarchy; }

		internal static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			if (name.IndexOf('/') < 0)
			{
				foreach (GameObject go in s_Objects) if (Findable(go) && go.name == name) return go;
				return null;
			}
			bool fromRoot = name.StartsWith("/");
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			string rest = slash < 0 ? "" : path.Substring(slash + 1);
			foreach (GameObject go in s_Objects)
			{
				if (!Findable(go) || go.name != first || (fromRoot && go.m_Transform.m_Parent is not null)) continue;
				Transform t = rest.Length == 0 ? go.m_Transform : go.m_Transform.Find(rest);
				if (t is not null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
			}
			return null;
		}

		/// <summary>
		/// An undefined tag just gives null here (and an empty array in FindAllWithTag), whereas
		/// Unity's tag searches throw a UnityException for a tag that is not defined in the tag
		/// manager.
		/// </summary>
		internal static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in s_Objects) if (Findable(go) && go.tag == tag) return go;
			return null;
		}

		internal static GameObject[] FindAllWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in s_Objects) if (Findable(go) && go.tag == tag) list.Add(go);
			return list.ToArray();
		}

		// ---- SendMessage -----------------------------------------------------------------

		internal static void SendMessage(GameObject go, string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			if (!Deliver(go, methodName, value, hasValue) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal static void BroadcastMessage(GameObject go, string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			List<GameObject> tree = new List<GameObject>();
			Subtree(go.m_Transform, tree);
			bool any = false;
			foreach (GameObject g in tree) any |= Deliver(g, methodName, value, hasValue);
			if (!any && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		/// <summary>Calls methodName on every script of an active object: the one-argument form takes value, the plain form ignores it.</summary>
		static bool Deliver(GameObject go, string methodName, object value, bool hasValue)
		{
			if (go.m_Destroyed || !go.activeInHierarchy) return false;
			bool found = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
				MethodInfo m1 = FindMethod(mb.GetType(), methodName, 1);
				if (m1 != null && (hasValue || FindMethod(mb.GetType(), methodName, 0) == null))
				{
					Type pt = m1.GetParameters()[0].ParameterType;
					if (value == null ? !pt.IsValueType : pt.IsInstanceOfType(value))
					{
						found = true;
						Invoke(mb, m1, new object[] { value });
						continue;
					}
				}
				MethodInfo m0 = FindMethod(mb.GetType(), methodName, 0);
				if (m0 != null)
				{
					found = true;
					Invoke(mb, m0, new object[0]);
				}
			}
			return found;
		}

		// ---- Instantiate -----------------------------------------------------------------

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.m_GameObject;
			if (srcGo is null) return original.CloneShallow();

			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(srcGo, map);
			copy.SetName(srcGo.name + "(Clone)");
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map, 0);
			if (position.HasValue) copy.m_Transform.localPosition = position.Value;
			if (rotation.HasValue) copy.m_Transform.localRotation = rotation.Value;

			List<GameObject> tree = new List<GameObject>();
			Subtree(copy.m_Transform, tree);
			foreach (GameObject g in tree)
			{
				g.m_Live = true;
				Register(g);
				foreach (Component c in g.m_Components) if (c is MonoBehaviour mb) s_Behaviours.Add(mb);
			}
			if (copy.activeInHierarchy) ActivationChanged(copy, true);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject dst = new GameObject(src.name, false);
			dst.tag = src.tag;
			dst.layer = src.layer;
			dst.m_ActiveSelf = src.m_ActiveSelf;
			map[src] = dst;
			map[src.m_Transform] = dst.m_Transform;
			dst.m_Transform.localPosition = src.m_Transform.localPosition;
			dst.m_Transform.localRotation = src.m_Transform.localRotation;
			dst.m_Transform.localScale = src.m_Transform.localScale;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform) continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.m_GameObject = dst;
				if (c is Behaviour b) ((Behaviour)nc).m_Enabled = b.m_Enabled;
				dst.m_Components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in src.m_Transform.m_Children)
			{
				GameObject cd = CopyTree(child.m_GameObject, map);
				cd.m_Transform.m_Parent = dst.m_Transform;
				dst.m_Transform.m_Children.Add(cd.m_Transform);
			}
			return dst;
		}

		/// <summary>
		/// Field copy for Instantiate: every instance field of the script's own classes (engine base
		/// classes excluded), except [NonSerialized], readonly and delegate fields. References to objects
		/// of the copied tree point to their copies; arrays and List&lt;T&gt; are copied, [Serializable]
		/// classes are copied member by member; any other object is shared, unless the new instance's
		/// constructor already made its own.
		/// </summary>
		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Private fields are copied here even without [SerializeField], whereas
					// Unity's Instantiate copies only serialized fields, so a plain private field
					// keeps its constructor value in Unity but takes the source's value here.
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					object value = f.GetValue(src);
					object current = f.GetValue(dst);
					f.SetValue(dst, CopyValue(value, current, map, depth));
				}
		}

		static object CopyValue(object value, object current, Dictionary<Object, Object> map, int depth)
		{
			if (value == null) return null;
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			Type type = value.GetType();
			if (type.IsPrimitive || type.IsEnum || value is string || type.IsValueType || value is Delegate) return value;
			if (depth > 7) return value;
			// Unity does not serialize multi-dimensional arrays: the copy keeps its own initial value.
			if (value is Array multi && multi.Rank > 1) return current ?? multi.Clone();
			if (value is Array arr)
			{
				Array copy = Array.CreateInstance(type.GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), null, map, depth + 1), i);
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object e in (IList)value) copy.Add(CopyValue(e, null, map, depth + 1));
				return copy;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && !(value is IEnumerable) && type.GetConstructor(Type.EmptyTypes) != null)
			{
				object copy = Activator.CreateInstance(type);
				CopyFields(value, copy, map, depth + 1);
				return copy;
			}
			// Objects of types Unity does not serialize, such as a Dictionary, end up shared by
			// source and copy here when the constructor left the field null, whereas Unity never
			// copies them, so its clone keeps its own initial value.
			return current ?? value;
		}
	}
}
