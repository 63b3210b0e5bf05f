/*
 * Completes once Unity's Time.time is delay seconds past the time seen on its first Step, so time
 * scaling applies; for example, with delay 0.5 and a first Step at 3.0, it completes on a Step at
 * 3.5 or later.
 */
using UnityEngine;

namespace Dalrovik.Platform.Coroutines
{
	public class TimeRoutine : BasicRoutine
	{
		public TimeRoutine(float delay)
		{
			m_delay = delay;
		}
		
		public override void Step()
		{
			if (Done)
				return;
			
			float currentTime = UnityEngine.Time.time;

			if (!m_steppedOnce)
			{
				m_firstStepTime = currentTime;
				m_steppedOnce = true;
			}
			
			if (currentTime - m_firstStepTime >= m_delay)
			{
				state = RoutineState.Completed;
			}
		}
	
		#region Private Members
		private float m_delay;
		private float m_firstStepTime = 0.0f;
		private bool m_steppedOnce = false;
		#endregion
	}
}
