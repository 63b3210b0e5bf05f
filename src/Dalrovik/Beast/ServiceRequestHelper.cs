/*
 * Maps service id strings to factories. Each service's static Install adds its Create method
 * through InstallService, and CreateService later looks up the id and calls that factory with a
 * worker and an environment. An id must be installed exactly once before it is created; a repeat
 * install or an unknown id throws ServiceRegistryException.
 */
using Dalrovik.Platform.Coroutines;
using Dalrovik.Beast.Internal;
using Thrift;
using System.Collections.Generic;
using Thrift.Protocol;
using Dalrovik.Beast.Core;
using UnityEngine;

namespace Dalrovik.Beast
{
    public sealed class ServiceRegistryException : BeastException
    {
        public ServiceRegistryException(string msg) : base(msg)
        {
        }
    }

    public sealed class ServiceRegistry
    {
        public delegate Service ServiceFactory(IRequestWorker worker, IEnvironment environ);

        private Dictionary<string, ServiceFactory> services =
            new Dictionary<string, ServiceFactory>();

        public ServiceRegistry()
        {
        }

        /// <summary>
        /// The platform service for interface T (see Dalrovik.Platform.Core.ServiceRegistry), for
        /// the code of this namespace, where this class's name hides the platform one.
        /// </summary>
        public static T GetService<T>() where T : class
        {
            return Dalrovik.Platform.Core.ServiceRegistry.GetService<T>();
        }

        public Service CreateService(
            string id, IRequestWorker worker, IEnvironment environ)
        {
            if (!services.ContainsKey(id))
            {
                throw new ServiceRegistryException(
                    string.Format("no service installed for {0}", id));
            }

            // The factory runs on every call, so AccountsServiceImpl.Create, for example, returns
            // a new instance each time.
            return services[id](worker, environ);
        }

        public void InstallService(string id, ServiceFactory factory)
        {
            if (services.ContainsKey(id))
            {
                throw new ServiceRegistryException(
                    string.Format("service already installed for {0}", id));
            }

            services[id] = factory;
        }
    }
}
