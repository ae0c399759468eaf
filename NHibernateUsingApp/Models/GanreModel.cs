/*
 * Web-facing genre shape; ModelMapper copies the Ganre string unchanged in both directions.
 */
using System.Collections.Generic;

namespace NHibernateUsingApp.Models
{
    public class GanreModel
    {
        public int GanreId { get; set; }
        public string Ganre { get; set; }
        public IEnumerable<BookModel> Books { get; set; }
    }
}
