// Stand-in for Unity's AndroidJavaClass (payment plug-in bridge): does nothing, so the plug-in never pays.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
