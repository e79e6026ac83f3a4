/*
 * Plays a clip chosen by idAudio whenever the object is enabled, then returns the object to
 * SoundPool after the clip's length in seconds.
 */
using UnityEngine;

public class AudioSourceController : MonoBehaviour {
	
	public int idAudio;
	AudioSource thisAudioSource;
	AudioClip audioClip;	

	void Awake()
	{
		// Ids 16 and 17 load button sounds; every other id names a CharacterAttack clip.
		if(idAudio == 16)
		{
			audioClip=Resources.Load<AudioClip>("Sounds/Button/Click");
		}
		else if(idAudio == 17)
		{
			audioClip=Resources.Load<AudioClip>("Sounds/Button/buy");
		}
		else
		{
			audioClip=Resources.Load<AudioClip>("Sounds/CharacterAttack/"+idAudio);
		}
	}

	void OnEnable()
	{
		Play ();
	}

	public void Play()
	{

		thisAudioSource=gameObject.GetComponent<AudioSource>();
		thisAudioSource.clip=audioClip;
		thisAudioSource.Play();

		Invoke("returnPool",audioClip.length);
	}

	void returnPool()
	{
		SoundPool.instance.PoolObject (gameObject);

	}
}
