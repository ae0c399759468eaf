using NHibernate;
using NHibernateUsingApp.DataAccess.Repositories.Interfaces;
using System.Collections.Generic;

namespace NHibernateUsingApp.DataAccess.Repositories
{
    /// <summary>
    /// NHibernate repository; every call runs in a session and transaction of its own, so the
    /// entities it returns are detached, with their collections already loaded.
    /// </summary>
    public class LibraryRepository<TEntity, TModel> : ILibraryRepository<TEntity, TModel> where TEntity : class
    {
        private readonly ISessionFactory _sessionFactory;

        public LibraryRepository(ISessionFactory sessionFactory)
        {
            _sessionFactory = sessionFactory;
        }

        public TEntity Create(TEntity entity)
        {
            using (var session = _sessionFactory.OpenSession())
            using (var transaction = session.BeginTransaction())
            {
                session.Save(entity);
                transaction.Commit();
                return entity;
            }
        }

        /// <summary>
        /// Merges the detached entity; linked entities are not cascaded, only the links change.
        /// </summary>
        public TEntity Update(TEntity entity)
        {
            using (var session = _sessionFactory.OpenSession())
            using (var transaction = session.BeginTransaction())
            {
                var merged = session.Merge(entity);
                transaction.Commit();
                return merged;
            }
        }

        public void Delete(int id)
        {
            using (var session = _sessionFactory.OpenSession())
            using (var transaction = session.BeginTransaction())
            {
                session.Delete(session.Get<TEntity>(id));
                transaction.Commit();
            }
        }

        public TEntity GetEntityById(int id)
        {
            using (var session = _sessionFactory.OpenSession())
            {
                return session.Get<TEntity>(id);
            }
        }

        public IEnumerable<TEntity> GetAllEntities()
        {
            using (var session = _sessionFactory.OpenSession())
            {
                return session.QueryOver<TEntity>().List();
            }
        }
    }
}
