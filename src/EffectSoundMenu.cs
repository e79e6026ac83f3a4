/*
 * Plays a button click or buy sound on the required AudioSource, but only when
 * StaticLOLDefends.isSound is true. Start loads both clips once and publishes the static instance.
 */
using UnityEngine;


//
// Manager all effect sound form user press button
//
[RequireComponent(typeof(AudioSource))]
public class EffectSoundMenu : MonoBehaviour {
	public static EffectSoundMenu instance;
	AudioSource audioSource;
	AudioClip audioClipClick,audioClipBuy;

	void Start () 
	{
		instance = this;
		audioClipClick=Resources.Load<AudioClip>("Sounds/Button/Click");
		audioClipBuy=Resources.Load<AudioClip>("Sounds/Button/buy");
		audioSource=gameObject.GetComponent<AudioSource>();
	}

	public void PlayMusic(int idSound)
	{
		if(StaticLOLDefends.isSound)
		{
			if(idSound==(int)SoundMenu.BUTTON_CLICK)
			{
				audioSource.clip=audioClipClick;
			}
			else if(idSound==(int)SoundMenu.BUTTON_BUY)
			{
				audioSource.clip=audioClipBuy;
			}

			// An id matching neither value replays whatever clip was last assigned.
			audioSource.Play();
		}
	}
}
