using UnityEngine;

/// <summary>
/// Plays the effect sounds and the looping background music. Effect sounds play only while
/// bSound is on and music only while bMusic is on; Setup_Ctrl restarts the screen's music when
/// music is turned back on.
/// </summary>
public class Sound_Manager : MonoBehaviour {

	[Header("Instance")]
	public static Sound_Manager instance;

	private AudioSource m_audioSound;
	private AudioSource m_audioMusic;

	public void Initialize()
	{
		if(instance == null)
			instance = this;

		m_audioSound = gameObject.AddComponent<AudioSource>();
		m_audioMusic = gameObject.AddComponent<AudioSource>();
		m_audioMusic.loop = true;
	}

	public void Req_Play_Sound(Enum.SOUND nSound)
	{
		if(!DataManager.Setup_Data.bSound)
			return;

		m_audioSound.PlayOneShot(Resources.Load<AudioClip>("Sound/" + nSound));
	}

	public void Req_Play_Music(Enum.MUSIC nMusic)
	{
		if(!DataManager.Setup_Data.bMusic)
			return;

		m_audioMusic.clip = Resources.Load<AudioClip>("Music/" + nMusic);
		m_audioMusic.Play();
	}

	public void Req_Stop_Music()
	{
		m_audioMusic.Stop();
	}
}
