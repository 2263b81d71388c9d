// Stand-in for Unity's RuntimePlatform; the stand-in runs as LinuxPlayer unless Engine.SetPlatform changes it.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}
}
