/*
 * Web-facing author shape that ModelMapper fills and turns into AuthorBuisnessModel. It has no
 * Equals override, so sets compare its instances by reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;

namespace NHibernateUsingApp.Models
{
    public class AuthorModel
    {
        public int AuthorId { get; set; }
        public string AuthorName { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public IEnumerable<BookModel> Books { get; set; }
    }
}
