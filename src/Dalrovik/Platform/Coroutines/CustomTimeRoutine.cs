/*
 * Waits until the caller-supplied clock has moved forward by delay since the first Step, then
 * completes.
 */
using UnityEngine;
using System;

namespace Dalrovik.Platform.Coroutines
{
	public class CustomTimeRoutine : BasicRoutine
	{
		public CustomTimeRoutine(double delay, Func<double> getCurrentTime)
		{
			if (getCurrentTime == null)
			{
				Throw(new ArgumentNullException("CustomTimeRoutine: Value 'getDeltaTime' is null!"));
				return;
			}

			m_delay = delay;
			m_getCurrentTime = getCurrentTime;
		}
		
		public override void Step()
		{
			if (Done)
				return;

			double currentTime = m_getCurrentTime();

			// Timing starts at the first Step, not at construction. For example, with delay 2 and
			// a first Step at 10.0, it completes on the first Step reading 12.0 or later. A delay
			// of zero or less completes on the first Step.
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
		private double m_delay;
		private Func<double> m_getCurrentTime;
		private double m_firstStepTime = 0.0;
		private bool m_steppedOnce = false;
		#endregion
	}
}
