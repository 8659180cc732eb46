// Stand-in for UnityEngine.ParticleSystem and the legacy ParticleEmitter (engine not available): no particles
// exist; playing, stopping and emitting do nothing, settings are kept.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public bool loop = true;

		public void Play()
		{
		}

		public void Stop()
		{
		}

		public void Stop(bool withChildren)
		{
		}

		public void Clear()
		{
		}
	}

	public class ParticleEmitter : Component
	{
		public float minSize;
		public float maxSize;

		public void Emit()
		{
		}

		public void ClearParticles()
		{
		}
	}
}
