using System.Collections.Generic;

namespace NHibernateUsingApp.DataAccess.Entities.Entities
{
    /// <summary>
    /// Stored book; it owns the links to its authors and genres.
    /// </summary>
    public class BookEntity
    {
        public virtual int BookId { get; set; }
        public virtual string Title { get; set; }
        public virtual decimal Price { get; set; }
        public virtual double Count { get; set; }
        public virtual ISet<AuthorEntity> Authors { get; set; }
        public virtual ISet<GanreEntity> Ganres { get; set; }
    }
}
