/*
 * Genre data passed across the service layer; Books stays null until it is set.
 */
using System.Collections.Generic;

namespace NhibernateUsingApp.DataServices.Models
{
    public class GanreBuisnessModel
    {
        public int GanreId { get; set; }
        public string Ganre { get; set; }
        public IEnumerable<BookBisnessModel> Books { get; set; }
    }
}
