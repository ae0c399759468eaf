/*
 * Book data passed across the service layer; Authors and Ganres stay null until set, and both
 * mapper directions treat null as empty.
 */
using System.Collections.Generic;

namespace NhibernateUsingApp.DataServices.Models
{
    public class BookBisnessModel
    {
        public int BookId { get; set; }
        public string Title { get; set; }
        public decimal Price { get; set; }
        public double Count { get; set; }
        public IEnumerable<AuthorBuisnessModel> Authors { get; set; }
        public IEnumerable<GanreBuisnessModel> Ganres { get; set; }    
    }
}
