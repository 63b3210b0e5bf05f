/*
 * Context subclass that joins binding and loading and uses the same bus and coroutine wiring as
 * MessageBehaviour. InstallBindings and Begin are empty hooks for subclasses. Setup injects,
 * checks and registers in that order. OnDestroy stops the coroutines tracked with this context as
 * marker and unregisters from the bus.
 */
namespace Dalrovik.Guts
{
    using Larva;
    using Loading;
    using Messages;
    using Platform;
    using Platform.Coroutines;

    //========================================================================
    public class MessageContext : Context, IBindable, ILoadable
    //------------------------------------------------------------------------
    {
        [Inject,Verify]
        public MessageBus Messages { get; set; }

        [Inject,Verify]
        public Coroutines Coroutines { get; set; }

        /// <summary>
        /// Binding state, kept apart from the loading flags below.
        /// </summary>
        public BindableFlags BindableStatus { get; set; }
        public LoadableFlags LoadableStatus { get; set; }
        public bool HasBeenSetup
        {
            // True only when the Setup bit is set, whatever other bits are set.
            get { return (this.LoadableStatus & LoadableFlags.Setup) == LoadableFlags.Setup; }
        }
        public bool HasBegun
        {
            get { return (this.LoadableStatus & LoadableFlags.Begin) == LoadableFlags.Begin; }
        }

        //--------------------------------------------------------------------
        public virtual void InstallBindings()
        //--------------------------------------------------------------------
        {
            // OVERRIDE ME!
        }

        //--------------------------------------------------------------------
        public virtual void Setup()
        //--------------------------------------------------------------------
        {
            // Inject must fill the properties before ProcessVerifyAttributes reads them; a null
            // one throws there, so Messages.Add is never reached.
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
        {
            // OVERRIDE ME!
        }

        //--------------------------------------------------------------------
        public virtual void OnDestroy()
        //--------------------------------------------------------------------
        {
            if (this.Coroutines != null)
            {
                // Stops only coroutines started with track set to true, which carry this context
                // as marker.
                this.Coroutines.KillByMarker(this);
            }

            if (this.Messages != null)
            {
                this.Messages.Remove(this);
            }
        }

        //--------------------------------------------------------------------
        public virtual void SendMessage(Message message)
        //--------------------------------------------------------------------
        {
            if (this.Messages != null)
            {
                // Messages sent while no bus is injected are dropped without error.
                this.Messages.SendMessage(message);
            }
        }

        //--------------------------------------------------------------------
        public virtual IRoutine RunCoroutine(object value, bool track = true)
        //--------------------------------------------------------------------
        {
            // Stays null when no runner is injected.
            IRoutine routine = null;
            if (this.Coroutines != null)
            {
                if (track)
                {
                    // This context is the marker, so OnDestroy will kill the coroutine.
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
        public virtual void KillCoroutine(ref IRoutine routine)
        //--------------------------------------------------------------------
        {
            if (routine != null)
            {
                routine.Kill();
                // Nulls the caller's variable so the same routine is not killed twice through it.
                routine = null;
            }
        }
    }
}
