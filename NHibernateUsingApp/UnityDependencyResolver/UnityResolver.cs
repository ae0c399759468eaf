using System;
using System.Collections.Generic;
using System.Web.Http.Dependencies;
using Unity;

namespace NhibernateUsingApp.UnityDependencyResolver
{
    /// <summary>
    /// Resolves controllers and their services from the Unity container for both MVC and Web API;
    /// what the container cannot build is left to the frameworks' own defaults.
    /// </summary>
    public class UnityResolver : System.Web.Mvc.IDependencyResolver, IDependencyResolver
    {
        private readonly IUnityContainer _container;

        public UnityResolver(IUnityContainer container)
        {
            _container = container;
        }

        public object GetService(Type serviceType)
        {
            try
            {
                return _container.Resolve(serviceType);
            }
            catch (ResolutionFailedException)
            {
                return null;
            }
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            try
            {
                return _container.ResolveAll(serviceType);
            }
            catch (ResolutionFailedException)
            {
                return new List<object>();
            }
        }

        /// <summary>
        /// The container lives as long as the application, so a request's scope is the resolver itself.
        /// </summary>
        public IDependencyScope BeginScope()
        {
            return this;
        }

        public void Dispose()
        {
        }
    }
}
