// Stand-in for Unity's AudioSource: holds clip/volume/mute/loop; plays nowhere (isPlaying only reflects Play/Stop).
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool mute;
		public bool playOnAwake = true;
		bool m_Playing;

		public bool isPlaying { get { return m_Playing && clip != null; } }

		public void Play()
		{
			m_Playing = true;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}

		public void Stop()
		{
			m_Playing = false;
		}
	}
}
