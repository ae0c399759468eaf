/*
 * Web-facing book shape used by the book API and views. ModelMapper fills Authors and Ganres as
 * sets one level deep.
 */
using System.Collections.Generic;

namespace NHibernateUsingApp.Models
{
    public class BookModel
    {
        public int BookId { get; set; }
        public string Title { get; set; }
        public decimal Price { get; set; }
        public double Count { get; set; }
        public IEnumerable<AuthorModel> Authors { get; set; }
        public IEnumerable<GanreModel> Ganres { get; set; }
    }
}
