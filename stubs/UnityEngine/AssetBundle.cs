// Stand-in for Unity's AssetBundle: named assets held in memory.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		internal readonly Dictionary<string, Object> m_Assets = new Dictionary<string, Object>();

		public bool Contains(string name)
		{
			return m_Assets.ContainsKey(name);
		}

		public Object Load(string name)
		{
			Object o;
			return m_Assets.TryGetValue(name, out o) ? o : null;
		}
	}
}
