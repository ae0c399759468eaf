using System.Collections.Generic;

namespace NHibernateUsingApp.DataAccess.Entities.Entities
{
    /// <summary>
    /// Stored genre; its books are the other side of the book's links.
    /// </summary>
    public class GanreEntity
    {
        public virtual int GanreId { get; set; }
        public virtual string Ganre { get; set; }
        public virtual ISet<BookEntity> Books { get; set; }
    }
}
