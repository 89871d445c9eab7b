// Stands in for the Unity engine (UnityEngine): objects, game objects, components and their messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = string.Empty;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
			{
				return an && bn;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && IsNull(this);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public static Object Instantiate(Object original)
		{
			if (original is GameObject go)
			{
				return Cloner.Clone(go);
			}
			if (original is Component c)
			{
				GameObject copy = Cloner.Clone(c.gameObject);
				return copy.GetComponent(c.GetType());
			}
			// Any other Object, such as a Material, reaches this throw with the null message,
			// where Unity would clone it.
			throw new ArgumentException("The Object you want to instantiate is null.");
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj))
			{
				return;
			}
			Engine.ScheduleDestroy(obj, Time.time + t);
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; internal set; } = true;
		internal bool isAsset;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			isAsset = Engine.BuildingAsset;
			AddComponentInternal(typeof(Transform));
			Engine.Register(this);
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			Engine.Register(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform p = transform.parent;
				return activeSelf && (p == null || p.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
			{
				return;
			}
			activeSelf = value;
			// Only activation notifies the Engine; deactivating sends nothing here, while Unity
			// calls OnDisable on the object's enabled behaviours.
			if (value && activeInHierarchy)
			{
				Engine.OnActivated(this);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = AddComponentInternal(type);
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(rc.m_Type0) == null)
				{
					AddComponent(rc.m_Type0);
				}
			}
			Engine.OnComponentAdded(c);
			return c;
		}

		internal Component AddComponentInternal(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T>()
		{
			Component c = GetComponent(typeof(T));
			return c == null ? default(T) : (T)(object)c;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
			{
				if (!c.destroyed && c is T t)
				{
					list.Add(t);
				}
			}
			return list.ToArray();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(transform, includeInactive, list);
			return list.ToArray();
		}

		static void Collect<T>(Transform t, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy)
			{
				return;
			}
			list.AddRange(t.gameObject.GetComponents<T>());
			foreach (Transform child in t.children.ToArray())
			{
				Collect(child, includeInactive, list);
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.Find(name);
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			go.AddComponent<MeshFilter>();
			go.AddComponent<MeshRenderer>().sharedMaterial = new Material("Default-Material");
			// Every primitive gets a MeshCollider and a MeshFilter with no mesh here; Unity gives
			// a cube a BoxCollider and a sphere a SphereCollider, and fills the filter with the
			// shape's mesh.
			go.AddComponent<MeshCollider>();
			return go;
		}

		internal override void DestroyNow()
		{
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.DestroyNow();
			}
			foreach (Component c in components)
			{
				c.destroyed = true;
			}
			if (transform.parent != null)
			{
				transform.parent.children.Remove(transform);
			}
			destroyed = true;
			Engine.Unregister(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		/// <summary>
		/// Read-only here; Unity's Component.tag can also be set.
		/// </summary>
		public string tag
		{
			get { return gameObject.tag; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>(false);
		}

		internal override void DestroyNow()
		{
			destroyed = true;
			gameObject.components.Remove(this);
		}

		internal virtual Component CloneFor(GameObject owner)
		{
			// MemberwiseClone copies every field, private and unserialized ones too, where Unity's
			// Instantiate copies only serialized fields and leaves the rest at their initial
			// values.
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			c.destroyed = false;
			if (c is MonoBehaviour mb)
			{
				mb.awoken = false;
				mb.started = false;
			}
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public static void print(object message)
		{
			Engine.Log(message == null ? "Null" : message.ToString());
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}
	}

	/// <summary>Deep copy of a game object tree, as Instantiate makes it.</summary>
	static class Cloner
	{
		public static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			bool asset = Engine.BuildingAsset;
			GameObject root = CopyTree(original, null, map, asset);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Value is Component c && !(c is Transform))
				{
					Remap(c, map);
				}
			}
			if (!asset)
			{
				Engine.OnActivated(root);
			}
			return root;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, bool asset)
		{
			GameObject copy = new GameObject(parent == null ? src.name + "(Clone)" : src.name, asset);
			copy.tag = src.tag;
			copy.layer = src.layer;
			copy.activeSelf = src.activeSelf;
			map[src] = copy;
			foreach (Component c in src.components)
			{
				if (c.destroyed)
				{
					continue;
				}
				Component cc = c.CloneFor(copy);
				copy.components.Add(cc);
				map[c] = cc;
			}
			Transform t = copy.transform;
			t.parentTransform = null;
			if (parent != null)
			{
				t.parentTransform = parent;
				parent.children.Add(t);
			}
			foreach (Transform child in src.transform.children)
			{
				CopyTree(child.gameObject, t, map, asset);
			}
			return copy;
		}

		static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

		static List<FieldInfo> Fields(Type type)
		{
			if (!fieldCache.TryGetValue(type, out List<FieldInfo> list))
			{
				list = new List<FieldInfo>();
				for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
				{
					list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
				}
				fieldCache[type] = list;
			}
			return list;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields(c.GetType()))
			{
				if (f.Name.Contains("<gameObject>") || f.IsInitOnly)
				{
					continue;
				}
				object value = f.GetValue(c);
				if (value is Object o)
				{
					if (map.TryGetValue(o, out Object mapped))
					{
						f.SetValue(c, mapped);
					}
				}
				else if (value is Array array && !array.GetType().GetElementType().IsPrimitive)
				{
					Array copy = (Array)array.Clone();
					for (int i = 0; i < copy.Length; i++)
					{
						if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m))
						{
							copy.SetValue(m, i);
						}
					}
					f.SetValue(c, copy);
				}
				else if (value is Array primitives)
				{
					f.SetValue(c, primitives.Clone());
				}
				else if (value is IList list && value.GetType().IsGenericType)
				{
					IList copy = (IList)Activator.CreateInstance(value.GetType());
					foreach (object e in list)
					{
						copy.Add(e is Object eo && map.TryGetValue(eo, out Object m) ? m : e);
					}
					f.SetValue(c, copy);
				}
			}
		}
	}
}
