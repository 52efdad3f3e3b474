// Stand-in for the Unity engine: AudioClip and AudioSource (plays are recorded in EngineHost.SoundsPlayed).
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }

		// A looping source plays until stopped; the blank placeholder clips end at once otherwise.
		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (clip == null) return;
			EngineHost.SoundsPlayed.Add(clip.name);
			isPlaying = loop;
		}

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null) EngineHost.SoundsPlayed.Add(clip.name);
		}
	}
}
