namespace Dalrovik.Guts.Messages
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// A message sent on the MessageBus.
    /// </summary>
    public class Message
    {
    }

    /// <summary>
    /// A message about a GameObject.
    /// </summary>
    public class GameObjectMessage : Message
    {
    }

    //========================================================================
    /// <summary>
    /// Hands each message to every registered object that has an OnMessage method, declared on its
    /// type or a base type, taking the message's type (or a base of it). Receivers are held weakly,
    /// so an object the game lets go of is collected and its finalizer can take it off the bus.
    /// </summary>
    public class MessageBus
    //------------------------------------------------------------------------
    {
        private readonly List<WeakReference> receivers = new List<WeakReference>();

        public void Add(object receiver)
        {
            lock (receivers)
            {
                if (!receivers.Exists(r => r.Target == receiver))
                {
                    receivers.Add(new WeakReference(receiver));
                }
            }
        }

        public void Remove(object receiver)
        {
            lock (receivers)
            {
                // A finalizer's own entry is already cleared when it runs; dead entries go too.
                receivers.RemoveAll(r => r.Target == receiver || !r.IsAlive);
            }
        }

        public void SendMessage(Message message)
        {
            object[] current;
            lock (receivers)
            {
                current = receivers.Select(r => r.Target).Where(r => r != null).ToArray();
            }

            object[] args = { message };
            foreach (object receiver in current)
            {
                for (Type type = receiver.GetType(); type != null; type = type.BaseType)
                {
                    // An override is skipped: its base declaration, invoked virtually, reaches it.
                    foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        ParameterInfo[] parameters = method.GetParameters();
                        if (method.Name == "OnMessage" && parameters.Length == 1 && parameters[0].ParameterType.IsInstanceOfType(message) && method.GetBaseDefinition().DeclaringType == type)
                        {
                            method.Invoke(receiver, args);
                        }
                    }
                }
            }
        }
    }
}
