// Stand-in for the Unity engine: ParticleSystem (no particles; duration, lifetime and emission rate are kept).
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		float m_RateOverTime = 10f;

		public float duration { get; internal set; } = 5f;
		public float startLifetime { get; set; } = 5f;
		public EmissionModule emission { get { return new EmissionModule(this); } }

		public struct EmissionModule
		{
			readonly ParticleSystem m_System;

			internal EmissionModule(ParticleSystem system) { m_System = system; }

			public MinMaxCurve rateOverTime
			{
				get { return m_System.m_RateOverTime; }
				// Only the constant is kept here; Unity's MinMaxCurve also carries a mode and
				// curves, which this stub drops.
				set { m_System.m_RateOverTime = value.m_Constant; }
			}
		}

		public struct MinMaxCurve
		{
			internal float m_Constant;

			public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve { m_Constant = constant }; }
		}
	}
}
