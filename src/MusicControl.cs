/*
 * Cross-fades background music on one shared AudioSource, starting on the normal track and
 * registering itself in Main.gMusicControl. Each Play method queues a target clip and arms the
 * fade, and Update then fades the current clip out, swaps in the target once and fades it in.
 */
using UnityEngine;

public class MusicControl : MonoBehaviour {
	public AudioSource musicSource;

	public AudioClip normalBGM;
	public AudioClip battleBGM;
	public AudioClip bossBGM;

	bool isFading = false;

	float MAX_MUSIC_VOLUMN = 1f;

	AudioClip track0;
	AudioClip track1;
	AudioClip track2;
	
	float track1Volumn = 1f;
	float track2Volumn;
	bool track2Playing = false;

	// Use this for initialization
	void Start () {
		Main.gMusicControl = this;

		musicSource.clip = normalBGM;
		musicSource.volume = MAX_MUSIC_VOLUMN;
		musicSource.mute = Main.IsMusicMute ();
		musicSource.Play ();

		track0 = normalBGM;
		track1 = null;
		track2 = null;
	}
	
	// Update is called once per frame
	void Update () {
		// With MAX_MUSIC_VOLUMN 1 the rate is 2 per second, so fading out to 0.1 takes about 0.45
		// s and fading in takes about 0.5 s.
		if(!isFading) return;

		fadeOut();

		if (track1Volumn <= 0.1f)
		{
			if (!track2Playing)
			{
				// The flag makes the clip swap and restart happen on one frame only; later frames
				// only raise the volume.
				track2Playing = true;
				musicSource.clip = track2;
				musicSource.Play();
				track0 = track2;
			}
			fadeIn();
		}
	}

	public void PlayBattleBGM()
	{
		// track0 already holds the target if a fade was past its swap, so a new request fades out
		// from that clip.
		track1 = track0;
		track2 = battleBGM;
		startFade ();
	}

	public void PlayNormalBGM()
	{
		track1 = track0;
		track2 = normalBGM;
		startFade ();
	}
	
	public void PlayBossBGM()
	{
		track1 = track0;
		track2 = bossBGM;
		startFade ();
	}



	#region Music Fade Control
	void startFade()
	{
		isFading = true;
		// Restarts the volumes even mid-fade, so a second request begins a fresh fade-out at full
		// volume.
		track1Volumn = MAX_MUSIC_VOLUMN;
		track2Volumn = 0f;
		track2Playing = false;
	}

	void fadeIn()
	{
		if (track2Volumn < MAX_MUSIC_VOLUMN) {
			track2Volumn += (MAX_MUSIC_VOLUMN * Time.deltaTime * 2f);
			musicSource.volume = Mathf.Min (MAX_MUSIC_VOLUMN, track2Volumn);
		}
		else isFading = false;
	}
	
	void fadeOut()
	{
		if (track1Volumn > 0.1f) {
			track1Volumn -= (MAX_MUSIC_VOLUMN * Time.deltaTime * 2f);
			musicSource.volume = Mathf.Max (0f, track1Volumn);
		}
	}
	#endregion
}
