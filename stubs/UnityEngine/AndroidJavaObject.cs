// Stand-in for Unity's AndroidJavaObject, the bridge to the Android payment plug-in. There is no Java side:
// calls do nothing and report nothing, so the plug-in never pays (it never answers a purchase).
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args)
		{
		}

		public void Call(string methodName, params object[] args)
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			return Inert<T>(fieldName);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return Inert<T>(methodName);
		}

		// A Java object result is another inert object (so calls on it do nothing), anything else the default.
		static T Inert<T>(string name)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject(name);
			return default(T);
		}

		public void Dispose()
		{
		}
	}
}
