/*
 * Polls the EventWaitHandle each Step without blocking and completes once it is signaled; an
 * exception from the wait is stored and kills the routine.
 */
using System;
using System.Threading;

namespace Dalrovik.Platform.Coroutines
{
	public class EventWaitHandleRoutine : BasicRoutine
	{
		public EventWaitHandleRoutine(EventWaitHandle eventWaitHandle)
		{
			if ( eventWaitHandle == null )
			{
				Throw( new ArgumentNullException( "EventWaitHandleRoutine: Value 'eventWaitHandle' is null!" ) );
				return;
			}
			this.eventWaitHandle = eventWaitHandle;
		}
		
		public override void Step()
		{
			if (Done) return;

			try
			{
				// A timeout of 0 makes WaitOne return immediately; a successful poll resets an
				// auto-reset handle.
				if (eventWaitHandle.WaitOne(0, false))
				{
					state = RoutineState.Completed;
				}
			}
			catch (Exception e)
			{
				Throw(e);
			}
		}
		
		EventWaitHandle eventWaitHandle;
	}

}
