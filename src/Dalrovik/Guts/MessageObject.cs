/*
 * Plain C# counterpart of MessageBehaviour for objects that are not Unity components. Transform
 * must be assigned before Setup, which injects from it, throws on a null checked property, then
 * registers on the bus. With no OnDestroy, unregistration happens in the finalizer. Coroutines
 * started here carry no marker, so nothing stops them automatically.
 */
namespace Dalrovik.Guts
{
    using System;
    using System.Collections;
    using System.Reflection;
    using UnityEngine;
    using Dalrovik.Guts.Messages;
    using Dalrovik.Guts.Larva;
    using Dalrovik.Guts.Loading;
    using Dalrovik.Platform.Coroutines;

    //========================================================================
    public class MessageObject : ILoadable
    //------------------------------------------------------------------------
    {
        [Inject,Verify]
        public MessageBus Messages { get; set; }

        [Inject, Verify]
        public Coroutines Coroutines { get; set; }

        public LoadableFlags LoadableStatus { get; set; }

        /// <summary>
        /// Source that Setup passes to the injector; must be set before Setup is called.
        /// </summary>
        public Transform Transform { get; set; }

        //--------------------------------------------------------------------
        public virtual void Setup()
        //--------------------------------------------------------------------
        {
            // Injection precedes the check, and bus registration is reached only if the check does
            // not throw.
            Injector.Inject(this, this.Transform);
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
        ~MessageObject()
        //--------------------------------------------------------------------
        {
            // Runs when the garbage collector finalizes the object, at no fixed point in the game
            // loop.
            if (this.Messages != null)
            {
                this.Messages.Remove(this);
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
        public virtual IRoutine RunCoroutine( IEnumerator enumerator )
        //--------------------------------------------------------------------
        {
            // Null when no runner is injected; the routine gets no marker, so only an explicit
            // kill stops it.
            return this.Coroutines == null ? null : this.Coroutines.Add(enumerator);
        }

        //--------------------------------------------------------------------
        public virtual IRoutine RunCoroutine(IRoutine routine)
        //--------------------------------------------------------------------
        {
            // Hands an existing routine to the runner, again without a marker.
            return this.Coroutines == null ? null : this.Coroutines.Add(routine);
        }

        //--------------------------------------------------------------------
        public virtual void KillCoroutine( ref IRoutine routine )
        //--------------------------------------------------------------------
        {
            if (routine != null)
            {
                routine.Kill();
                // Clearing the caller's variable makes a repeated kill a no-op.
                routine = null;
            }
        }

        //--------------------------------------------------------------------
        public void ProcessVerifyAttributes()
        //--------------------------------------------------------------------
        {
            Type type = this.GetType();
            CachedClass cachedClass = Reflector.Instance.GetClass(type);
            // The first null property throws with its name and the type name; unlike the
            // MonoBehaviour version, nothing is destroyed.
            foreach (PropertyInfo prop in cachedClass.VerifyProperties)
            {
                object property = prop.GetValue(this, null);
                if (property == null)
                {
                    throw new ApplicationException("A " + prop.Name + " property was found to be null during the verification step, on " +
                        type.Name);
                }
            }
        }
    }
}
