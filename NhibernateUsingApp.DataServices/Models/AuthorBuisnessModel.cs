/*
 * Author data passed across the service layer; Books is null unless a mapper or caller sets it.
 */
using System;
using System.Collections.Generic;

namespace NhibernateUsingApp.DataServices.Models
{
    public class AuthorBuisnessModel
    {
        public int AuthorId { get; set; }
        public string AuthorName { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public IEnumerable<BookBisnessModel> Books { get; set; }
    }
}
