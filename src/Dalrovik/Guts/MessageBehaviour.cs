/*
 * Base component that connects a MonoBehaviour to the message bus and the coroutine runner. Setup
 * injects dependencies from the object's transform, checks them, then registers the component on
 * the bus; Begin is an empty hook for subclasses. Coroutines started through RunCoroutine carry
 * this component as their marker by default, and OnDestroy kills those and unregisters from the
 * bus. Each bus or runner call is skipped when its property is null, as it can be before Setup has
 * run.
 */
namespace Dalrovik.Guts
{
	using UnityEngine;
    using Dalrovik.Guts.Loading;
    using Messages;
	using Larva;
    using Dalrovik.Platform.Coroutines;

	//========================================================================
	public class MessageBehaviour : MonoBehaviour, ILoadable
	//------------------------------------------------------------------------
	{
        [Inject, Verify]
        public MessageBus Messages { get; set; }

        [Inject, Verify]
        public Coroutines Coroutines { get; set; }

        /// <summary>
        /// Bit flags; the two properties below each test one bit, so the Setup and Begin states are
        /// read independently of any other bits.
        /// </summary>
        public LoadableFlags LoadableStatus { get; set; }
        public bool HasBeenSetup
        {
            get { return (this.LoadableStatus & LoadableFlags.Setup) == LoadableFlags.Setup; }
        }
        public bool HasBegun
        {
            get { return (this.LoadableStatus & LoadableFlags.Begin) == LoadableFlags.Begin; }
        }

        //--------------------------------------------------------------------
        public virtual void Setup()
        //--------------------------------------------------------------------
        {
			// Order matters: injection must fill the properties before the check reads them. Bus
			// registration comes last, so a component that fails the check is never added.
			Injector.Inject(this, this.transform);
			this.ProcessVerifyAttributes();

            if (this.Messages != null)
            {
                this.Messages.Add(this);
            }
        }

        //--------------------------------------------------------------------
        public virtual void Begin()
        //--------------------------------------------------------------------
        {}

		//--------------------------------------------------------------------
		public virtual void OnDestroy()
        //--------------------------------------------------------------------
		{
            // Only coroutines started with track set to true carry this marker; untracked ones
            // keep running after the component is gone.
            if (this.Coroutines != null)
            {
                this.Coroutines.KillByMarker(this);
            }

            if (this.Messages != null)
            {
                this.Messages.Remove(this);
            }
        }

        //--------------------------------------------------------------------
        public virtual void SendMessage( GameObjectMessage message )
        //--------------------------------------------------------------------
        {
            // With no bus injected, the message is dropped without error.
            if (this.Messages != null)
            {
                this.Messages.SendMessage(message);
            }
        }

        //--------------------------------------------------------------------
        public virtual void SendMessage( Message message )
        //--------------------------------------------------------------------
        {
            if (this.Messages != null)
            {
                this.Messages.SendMessage(message);
            }
        }

        //--------------------------------------------------------------------
        public virtual IRoutine RunCoroutine( object value, bool track = true )
        //--------------------------------------------------------------------
        {
            // Stays null when no runner is injected, so callers must handle a null routine.
            IRoutine routine = null;
            if (this.Coroutines != null)
            {
                if (track)
                {
                    // Passing this component as marker ties the coroutine's lifetime to OnDestroy.
                    routine = this.Coroutines.AddWithMarker(value, this);    
                }
                else
                {
                    routine = this.Coroutines.Add(value);
                }
            }

            return routine;
        }

        //--------------------------------------------------------------------
        public virtual void KillCoroutine( ref IRoutine routine )
        //--------------------------------------------------------------------
        {
            if (routine != null)
            {
                routine.Kill();
                // Clearing the caller's variable makes a second kill through it a no-op.
                routine = null;
            }
        }

        //--------------------------------------------------------------------
        public virtual void KillCoroutine<T>( ref IReturnRoutine<T> routine )
        //--------------------------------------------------------------------
        {
            if (routine != null)
            {
                // Same rule for routines that return a value of type T.
                routine.Kill();
                routine = null;
            }
        }
	}
}
