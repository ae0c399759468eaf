/*
 * Registers the MVC route table, which maps URLs to a controller, an action and an optional id,
 * with Book/Index as the default page.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace NHibernateUsingApp
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            // Keeps requests for .axd handlers out of MVC routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Book", action = "Index", id = UrlParameter.Optional },
                namespaces: new[] { "NHibernateUsingApp.NHibernateUsingApp.Controllers" }
            );
        }
    }
}
