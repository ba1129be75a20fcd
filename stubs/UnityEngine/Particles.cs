// Stand-in of the Unity engine, for running the game's scripts without Unity.
// No particles exist; a system only knows how long it stays alive.

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public float duration = 1f;
		float startTime = Time.time;

		// Alive until duration of scaled time has passed since it was made or played.
		public bool IsAlive(bool withChildren) { return Time.time - startTime < duration; }

		public void Play() { startTime = Time.time; }
	}

	public class ParticleEmitter : Component
	{
		public float minEmission;
		public float maxEmission;
		public bool emit = true;
		public float emitterVelocityScale;
	}
}
