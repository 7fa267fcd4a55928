using System.Web.Http;
using AutoMapper;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Transactions.Profiles;
using Newtonsoft.Json;

namespace BRARENEX.Workflow.Apis
{
    /// <summary>
    /// The site's Web API set-up: the attribute routes of the controllers, the answer formats, the
    /// filter that turns refusals into answers, the container, and the object maps.
    /// </summary>
    public static class WebApiConfig
    {
        private static readonly object MapsLock = new object();
        private static bool _mapsAdded;

        /// <summary>The container of the site last configured (for the helpers the code calls statically).</summary>
        public static System.Web.Http.Dependencies.IDependencyResolver Resolver { get; private set; }

        public static void Register(HttpConfiguration config)
        {
            config.MapHttpAttributeRoutes();

            config.Formatters.JsonFormatter.SerializerSettings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
            config.Filters.Add(new ApiExceptionFilterAttribute());
            config.DependencyResolver = Resolver = new AutofacDependencyResolver(ContainerConfig.Build());

            lock (MapsLock)
            {
                if (_mapsAdded)
                    return;
                Mapper.AddProfile<UserProfile>();
                Mapper.AddProfile<ServiceCatalogProfile>();
                _mapsAdded = true;
            }
        }
    }
}
