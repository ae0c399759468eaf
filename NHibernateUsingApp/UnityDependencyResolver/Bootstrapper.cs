/*
 * Builds the PostgreSQL NHibernate configuration and one session factory from it, registers the
 * factory, repositories and services in a Unity container, and hands the same resolver to MVC and
 * Web API. It must run once before any controller is resolved.
 */
using System.Configuration;
using System.Web.Http;
using System.Web.Mvc;
using NHibernate.Cfg;
using NHibernate.Dialect;
using NHibernate.Driver;
using NhibernateUsingApp.DataServices.Interfaces;
using NhibernateUsingApp.DataServices.Services;
using NHibernateUsingApp.DataAccess.Entities.Entities;
using NHibernateUsingApp.DataAccess.Repositories;
using NHibernateUsingApp.DataAccess.Repositories.Interfaces;
using Unity;

namespace NhibernateUsingApp.UnityDependencyResolver
{
    /// <summary>
    /// Wires services and repositories in one Unity container and makes it the resolver for MVC and
    /// Web API controllers.
    /// </summary>
    public static class Bootstrapper
    {
        public static void Initialise()
        {
            var configuration = new NHibernate.Cfg.Configuration();
            configuration.DataBaseIntegration(db =>
            {
                // The indexer returns null for a missing Library entry, and reading
                // ConnectionString would then throw.
                db.ConnectionString = ConfigurationManager.ConnectionStrings["Library"].ConnectionString;
                db.Dialect<PostgreSQL83Dialect>();
                db.Driver<NpgsqlDriver>();
            });
            // Mappings come from the entity assembly and must be added before the factory is
            // built.
            configuration.AddAssembly(typeof(BookEntity).Assembly);

            var container = new UnityContainer();
            // Registered as an instance, so every resolution gets this one factory.
            container.RegisterInstance(configuration.BuildSessionFactory());
            // Open generic mapping: any closed ILibraryRepository<,> resolves to LibraryRepository
            // with the same type arguments.
            container.RegisterType(typeof(ILibraryRepository<,>), typeof(LibraryRepository<,>));
            container.RegisterType<IBookService, BookService>();
            container.RegisterType<IAuthorService, AuthorService>();
            container.RegisterType<IGanreService, GanreService>();

            var resolver = new UnityResolver(container);
            DependencyResolver.SetResolver(resolver);
            GlobalConfiguration.Configuration.DependencyResolver = resolver;
        }
    }
}
