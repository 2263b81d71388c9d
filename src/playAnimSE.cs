/*
 * Plays named sound effects through AudioSource components added on demand to this GameObject, one
 * per name, with clips loaded from the audio Resources folder on first use. OnDisable destroys
 * them all, so clips are loaded again after re-enabling.
 */
using UnityEngine;
using System.Collections.Generic;

public class playAnimSE : MonoBehaviour {
	private Dictionary<string, AudioSource> audios = new Dictionary<string, AudioSource>();


	public void play(string soundName)
	{
		AudioSource audioSource = null;
		AudioClip audioClip = null;

		audios.TryGetValue (soundName, out audioSource);
		if (audioSource == null)
		{
			audioSource = gameObject.AddComponent<AudioSource> ();
			audioClip = Resources.Load("audio/" + soundName) as AudioClip;
			audioSource.clip = audioClip;
			audioSource.playOnAwake = false;
			audios.Add(soundName, audioSource);
		}
		else audioClip = audioSource.clip;
		
		// Copied on every call, so later changes to the global sound source apply to the next
		// play.
		audioSource.mute = Main.soundSource.mute;
		audioSource.volume = Main.soundSource.volume;
		
		audioSource.PlayOneShot (audioClip);
	}


	private void OnDisable()
	{
		foreach(KeyValuePair<string, AudioSource> pair in audios)
		{
			Destroy(pair.Value);
		}
		// Clearing after destruction keeps the cache from holding destroyed components.
		audios.Clear();
	}
}
