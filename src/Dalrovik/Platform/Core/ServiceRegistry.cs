using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrovik.Platform.Core
{
	/// <summary>
	/// The platform services, one instance per interface. The start-up ritual is done on first
	/// use: the implementation of an interface is the class of this library that implements it,
	/// made once through its (private) constructor. An interface with no implementation gives null.
	/// </summary>
	public static class ServiceRegistry
	{
		private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

		public static T GetService<T>() where T : class
		{
			lock (services)
			{
				object service;
				if (!services.TryGetValue(typeof(T), out service))
				{
					Type implementation = typeof(ServiceRegistry).Assembly.GetTypes()
						.FirstOrDefault(t => typeof(T).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract);
					service = implementation == null ? null : Activator.CreateInstance(implementation, true);
					services[typeof(T)] = service;
				}
				return service as T;
			}
		}
	}
}
