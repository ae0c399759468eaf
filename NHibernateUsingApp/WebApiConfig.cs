/*
 * Registers the Web API routes used by the ApiController classes.
 */
using System.Web.Http;

namespace NHibernateUsingApp
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API configuration and services
            config.MapHttpAttributeRoutes();

            // The template has no {action} segment, so the HTTP verb and the parameters choose the
            // method: GET api/AuthorApi?bookId=3 calls GetByBookId, and GET api/AuthorApi calls
            // GetAllAuthors.
            config.Routes.MapHttpRoute(
                name: "API",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
