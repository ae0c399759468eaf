using System;
using System.Collections.Generic;

namespace NHibernateUsingApp.DataAccess.Entities.Entities
{
    /// <summary>
    /// Stored author; its books are the other side of the book's links.
    /// </summary>
    public class AuthorEntity
    {
        public virtual int AuthorId { get; set; }
        public virtual string AuthorName { get; set; }
        public virtual DateTime? DateOfBirth { get; set; }
        public virtual ISet<BookEntity> Books { get; set; }
    }
}
