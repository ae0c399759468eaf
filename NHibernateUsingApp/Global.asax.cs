/*
 * Configures Web API and MVC routing at application start, then runs Bootstrapper.Initialise.
 */
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;
using NhibernateUsingApp.UnityDependencyResolver;

namespace NHibernateUsingApp
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();
            GlobalConfiguration.Configure(WebApiConfig.Register);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
            // The controllers here have only constructors that take services, so parameterless
            // activation cannot create them.
            Bootstrapper.Initialise();
        }
    }
}
