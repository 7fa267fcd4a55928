using System.Web;
using System.Web.Http;

namespace BRARENEX.Workflow.Apis
{
    /// <summary>
    /// The site (Global.asax): configures Web API when the application starts.
    /// </summary>
    public class WebApiApplication : HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(WebApiConfig.Register);
        }
    }
}
