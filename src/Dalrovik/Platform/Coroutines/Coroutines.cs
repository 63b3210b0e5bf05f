/*
 * Unity component that hosts a Routines collection and steps it once per frame. It runs in
 * FixedUpdate, Update or LateUpdate, whichever the chosen Phase names, with Update as the default.
 * Add, kill and exception-handler calls are forwarded to that collection, and destroying the
 * component kills every routine it owns.
 */
using UnityEngine;
using System;

namespace Dalrovik.Platform.Coroutines
{
	public class TypeMismatchException : Exception
	{
		public TypeMismatchException(string message) : base(message) {}
	}
	
	public class BadYieldException : Exception
	{
		public BadYieldException(string message) : base(message) {}
	}

	
	public class Coroutines : MonoBehaviour
	{
		
		public enum Phase {
			FixedUpdate,
			Update,
			LateUpdate
		}

		private Phase phase = Phase.Update;
		private Routines routines = new Routines();

		public Action<Exception> ExceptionHandler
		{
			get { return routines.ExceptionHandler; }
			set { routines.ExceptionHandler = value; }
		}

		public void OnDestroy()
		{
			KillAll();
		}

		/// <summary>
		/// The change applies from the next Unity callback, so switching from Update to LateUpdate
		/// during Update steps the routines twice in that frame.
		/// </summary>
		public void SetPhase(Phase phase)
		{
			this.phase = phase;
		}

		public IRoutine Add(object value)
		{
			return routines.Add(value);	
		}
		
		public IRoutine AddWithMarker(object value, object marker)
		{
			return routines.AddWithMarker(value, marker);	
		}
		
		public void Kill (IRoutine routine)
		{
			routines.Kill(routine);
		}
		
		public void KillByMarker(object marker)
		{
			routines.KillByMarker(marker);
		}
		
		public void KillAll()
		{
			routines.KillAll();
		}
		
		public void FixedUpdate()
		{
			if (phase == Phase.FixedUpdate)	routines.Update();
		}
		
		public void Update()
		{
			if (phase == Phase.Update) routines.Update();
		}
		
		public void LateUpdate()
		{
			if (phase == Phase.LateUpdate) routines.Update();
		}
	}
}
