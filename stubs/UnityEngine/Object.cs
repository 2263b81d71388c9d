// Stand-in for Unity's Object: name, instance id, Unity's "fake null" (a destroyed object equals null),
// Destroy at the end of the frame, Instantiate (deep copy of a GameObject hierarchy).
using System;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextID = 1;
		int m_InstanceID;
		string m_Name = "";
		internal bool m_Destroyed;

		public Object()
		{
			lock (typeof(Object))
				m_InstanceID = s_NextID++;
		}

		// A copy of an asset (texture, material, ...) with its own instance id.
		internal Object ShallowCopy()
		{
			Object copy = (Object)MemberwiseClone();
			lock (typeof(Object))
				copy.m_InstanceID = s_NextID++;
			copy.m_Destroyed = false;
			return copy;
		}

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public int GetInstanceID()
		{
			return m_InstanceID;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public override bool Equals(object o)
		{
			if (o != null && !(o is Object))
				return false;
			return this == (o as Object);
		}

		public override int GetHashCode()
		{
			return m_InstanceID;
		}

		static bool IsNull(Object o)
		{
			return (object)o == null || o.m_Destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
				return an && bn;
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

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj))
				return;
			Engine.QueueDestroy(obj, Time.time + t);
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void DestroyObject(Object obj, float t)
		{
			Destroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj))
				return;
			Engine.DestroyNow(obj);
		}

		// Every live component of that type on an active object, in creation order.
		public static Object[] FindObjectsOfType(Type type)
		{
			System.Collections.Generic.List<Object> found = new System.Collections.Generic.List<Object>();
			foreach (GameObject go in Engine.s_Objects)
				if (go.activeInHierarchy)
					found.AddRange(go.m_Components.FindAll(c => type.IsInstanceOfType(c) && !c.m_Destroyed));
			return found.ToArray();
		}

		public static Object Instantiate(Object original)
		{
			return Engine.Clone(original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, position, rotation);
		}
	}
}
