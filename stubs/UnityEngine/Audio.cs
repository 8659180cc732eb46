// Stand-in for UnityEngine.AudioSource and AudioClip (engine not available): no sound is made; a source counts as
// playing from Play until Stop or Pause, or until its clip's length has passed when it does not loop.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		float startTime;

		public AudioClip clip;
		public float volume = 1f;
		public bool loop;

		public bool isPlaying
		{
			get
			{
				if (playing && !loop && (clip == null || Time.realtimeSinceStartup - startTime >= clip.length))
					playing = false;
				return playing;
			}
		}

		public void Play()
		{
			playing = clip != null;
			startTime = Time.realtimeSinceStartup;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}

		public void Stop()
		{
			playing = false;
		}

		public void Pause()
		{
			playing = false;
		}
	}
}
