/*
 * Completes once Unity's frame count is delay frames past the frame of its first Step; for
 * example, with delay 1 and a first Step in frame 50, it completes when stepped in frame 51.
 */
using UnityEngine;

namespace Dalrovik.Platform.Coroutines
{
	public class FramesRoutine : BasicRoutine
	{
		public FramesRoutine(int delay)
		{
			m_delay = delay;
		}
		
		public override void Step()
		{
			if (Done)
				return;

			int currentFrame = UnityEngine.Time.frameCount;

			if (!m_steppedOnce)
			{
				m_firstStepFrame = currentFrame;
				m_steppedOnce = true;
			}
			
			if (currentFrame - m_firstStepFrame >= m_delay)
			{
				state = RoutineState.Completed;
			}
		}
	
		#region Private Members
		private int m_delay;
		private int m_firstStepFrame = 0;
		private bool m_steppedOnce = false;
		#endregion
	}
}
