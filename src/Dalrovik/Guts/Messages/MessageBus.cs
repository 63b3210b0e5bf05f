namespace Dalrovik.Guts.Messages
{
    using System;
    using System.Collections.Generic;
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
    /// Hands each message to every registered object that has an OnMessage method taking the
    /// message's type (or a base of it).
    /// </summary>
    public class MessageBus
    //------------------------------------------------------------------------
    {
        private readonly List<object> receivers = new List<object>();

        public void Add(object receiver)
        {
            lock (receivers)
            {
                if (!receivers.Contains(receiver))
                {
                    receivers.Add(receiver);
                }
            }
        }

        public void Remove(object receiver)
        {
            lock (receivers)
            {
                receivers.Remove(receiver);
            }
        }

        public void SendMessage(Message message)
        {
            object[] current;
            lock (receivers)
            {
                current = receivers.ToArray();
            }

            object[] args = { message };
            foreach (object receiver in current)
            {
                foreach (MethodInfo method in receiver.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    if (method.Name == "OnMessage" && parameters.Length == 1 && parameters[0].ParameterType.IsInstanceOfType(message))
                    {
                        method.Invoke(receiver, args);
                    }
                }
            }
        }
    }
}
