/*
 * Adapts an Autofac lifetime scope to Web API's resolver: the root instance wraps the container,
 * and BeginScope wraps a child scope so that per-request services are disposed along with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http.Dependencies;
using Autofac;

namespace BRARENEX.Workflow.Apis
{
    /// <summary>
    /// Web API's view of the Autofac container: each request gets its own lifetime scope.
    /// </summary>
    public class AutofacDependencyResolver : IDependencyResolver
    {
        private readonly ILifetimeScope _scope;

        public AutofacDependencyResolver(ILifetimeScope scope)
        {
            _scope = scope;
        }

        public IDependencyScope BeginScope() => new AutofacDependencyResolver(_scope.BeginLifetimeScope());

        public object GetService(Type serviceType) => _scope.ResolveOptional(serviceType);

        /// <summary>
        /// Resolves IEnumerable of the type to get every registration; an unregistered type yields
        /// an empty sequence rather than throwing.
        /// </summary>
        public IEnumerable<object> GetServices(Type serviceType) =>
            _scope.IsRegistered(serviceType) ? ((IEnumerable<object>)_scope.Resolve(typeof(IEnumerable<>).MakeGenericType(serviceType))).ToList() : Enumerable.Empty<object>();

        public void Dispose() => _scope.Dispose();
    }
}
