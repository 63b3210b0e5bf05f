/*
 * Helpers for routines that own children: a child is claimed only if it has no owner yet, and only
 * its owner steps or kills it.
 */
using System;
using UnityEngine;

namespace Dalrovik.Platform.Coroutines
{
	public abstract class ContainerRoutine : BasicRoutine
	{
		protected void SetOwner(IRoutine routine)
		{
			if (routine != null && routine.Owner == null)
			{
				routine.Owner = this;
			}
		}
		
		protected void KillRoutine(IRoutine routine)
		{
			if (routine != null && routine.Owner == this && !routine.Done)
			{
				routine.Kill();
			}
		}
		
		protected void StepRoutine(IRoutine routine, bool throws=true)
		{
			if ( routine != null )
			{
				if ( routine.Owner == this && !routine.Done )
				{
					routine.Step();
				}
				// A child's exception is passed up even when another container owns that child;
				// throws=false leaves the handling to the caller.
				if ( throws && routine.Exception != null )
				{
					Throw( routine.Exception );
				}	
			}
		}
	}
}
