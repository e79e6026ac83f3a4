/*
 * Singleton registered in Start that loads eight clips, "Sounds/SelectChamp/0" to "7", and plays
 * one by index when sound is on. Calls before Start, or with an index outside 0 to 7, fail.
 */
using UnityEngine;

public class SoundSelectCharacter : MonoBehaviour
{
	public static SoundSelectCharacter instance;
	AudioSource audioSource;
	AudioClip[] audioClip;
	AudioClip audioClipBuy;
	void Start ()
	{
		instance = this;
		audioClip = new AudioClip[8];
		for (int i = 0; i < 8; i++) {
			audioClip [i] = Resources.Load<AudioClip> ("Sounds/SelectChamp/" + i);
		}
		audioSource = gameObject.GetComponent<AudioSource>();
	}

	public void PlayMusic (int idSound)
	{
		if (StaticLOLDefends.isSound) {
			// Assigning a new clip and calling Play cuts off any clip already playing on this
			// source.
			audioSource.clip = audioClip [idSound];
			audioSource.Play ();
		}
	}
}
