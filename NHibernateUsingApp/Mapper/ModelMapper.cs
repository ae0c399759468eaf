/*
 * Converts books, authors and genres between the web models and the DataServices business models
 * in both directions. Each public method copies the scalar fields and fills the related
 * collections one level deep. It does this with private helpers that copy scalar fields only and
 * leave their own collections null, so a book's author never lists its books again and the mutual
 * references cannot recurse without end. A null source collection becomes an empty set, not null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NHibernateUsingApp.Models;
using NhibernateUsingApp.DataServices.Models;

namespace NHibernateUsingApp.Mapper
{
    public static class ModelMapper
    {
        /// <summary>
        /// For example, a business book with two authors and one genre gives a BookModel whose
        /// Authors holds two AuthorModels with Books null and whose Ganres holds one GanreModel
        /// with Books null.
        /// </summary>
        public static BookModel ToBookModel(this BookBisnessModel from)
        {
            // AuthorModel and GanreModel do not override Equals, so these sets compare by
            // reference and keep every newly created item; two authors with the same id are not
            // merged.
            var authors = new HashSet<AuthorModel>();
            var ganres = new HashSet<GanreModel>();

            if (from.Authors != null)
            {
                foreach (var author in from.Authors)
                {
                    authors.Add(author.ToAuthorModelIgnore());
                }
            }

            if (from.Ganres != null)
            {
                foreach (var ganre in from.Ganres)
                {
                    ganres.Add(ganre.ToGanreModelIgnore());
                }
            }

            return new BookModel() { BookId = from.BookId,
                                     Title = from.Title,
                                     Count = from.Count,
                                     Price = from.Price,
                                     Authors = authors,
                                     Ganres = ganres,
                                   };
        }

        /// <summary>
        /// Mirrors ToBookModel in the direction of the service: nested authors and genres lose
        /// their Books.
        /// </summary>
        public static BookBisnessModel ToBookBuisnessModel(this BookModel from)
        {
            var authors = new HashSet<AuthorBuisnessModel>();
            var ganres = new HashSet<GanreBuisnessModel>();

            if (from.Authors != null)
            {
                foreach (var author in from.Authors)
                {
                    authors.Add(author.ToAuthoBuisnessModelIgnore());
                }
            }

            if (from.Ganres != null)
            {
                foreach (var ganre in from.Ganres)
                {
                    ganres.Add(ganre.ToGanreBuisnessModelIgnore());
                }
            }

            return new BookBisnessModel
            {
                BookId = from.BookId,
                Title = from.Title,
                Count = from.Count,
                Price = from.Price,
                Authors = authors,
                Ganres = ganres,
            };
        }


        /// <summary>
        /// A null DateOfBirth stays null: an unknown birth date is not made up.
        /// </summary>
        public static AuthorModel ToAuthorModel(this AuthorBuisnessModel from)
        {
            // Each book is reduced to BookId, Title, Price and Count, so nested books have null
            // Authors and Ganres.
            var books = new HashSet<BookModel>();
            
            if (from.Books != null)
            {
                foreach(var book in from.Books)
                {
                    books.Add(book.ToBookModelIgnore());
                }
            }

            return new AuthorModel
            {
                AuthorId = from.AuthorId,
                AuthorName = from.AuthorName,
                DateOfBirth = from.DateOfBirth,
                Books = books
            };
        }

        /// <summary>
        /// Same DateOfBirth rule as ToAuthorModel: null reaches the service as null.
        /// </summary>
        public static AuthorBuisnessModel ToAuthorBuisnessModel(this AuthorModel from)
        {
            // A request body may carry books on an author; they are copied with scalar fields
            // only, and their own authors and genres are dropped.
            var books = new HashSet<BookBisnessModel>();

            if (from.Books != null)
            {
                foreach (var book in from.Books)
                {
                    books.Add(book.ToBookBuisnessModelIgnore());
                }
            }

            return new AuthorBuisnessModel
            {
                AuthorId = from.AuthorId,
                AuthorName = from.AuthorName,
                DateOfBirth = from.DateOfBirth,
                Books = books
            };
        }


        public static GanreModel ToGanreModel(this GanreBuisnessModel from)
        {
            // Same one-level rule as for authors: a genre's books come with null Authors and
            // Ganres.
            var books = new HashSet<BookModel>();

            if (from.Books != null)
            {
                foreach (var book in from.Books)
                {
                    books.Add(book.ToBookModelIgnore());
                }
            }

            return new GanreModel
            {
                GanreId = from.GanreId,
                Ganre = from.Ganre,
                Books = books
            };
        }

        public static GanreBuisnessModel ToGanreBuisnessModel(this GanreModel from)
        {
            // Books sent with a genre body keep only BookId, Title, Price and Count.
            var books = new HashSet<BookBisnessModel>();

            if (from.Books != null)
            {
                foreach (var book in from.Books)
                {
                    books.Add(book.ToBookBuisnessModelIgnore());
                }
            }

            return new GanreBuisnessModel
            {
                GanreId = from.GanreId,
                Ganre = from.Ganre,
                Books = books
            };
        }



        // ToModel helper methods to ignore circular references to one other
        // AuthorModel Ignore helpers
        private static AuthorModel ToAuthorModelIgnore(this AuthorBuisnessModel from)
        {
            // Books is left null, not empty, which is what stops the walk back to books.
            return new AuthorModel
            {
                AuthorId = from.AuthorId,
                AuthorName = from.AuthorName,
                DateOfBirth = from.DateOfBirth,
            };
        }

        /// <summary>
        /// Used only by ToBookBuisnessModel, for authors nested in a book body.
        /// </summary>
        private static AuthorBuisnessModel ToAuthoBuisnessModelIgnore(this AuthorModel from)
        {
            // A null DateOfBirth stays null here too.
            return new AuthorBuisnessModel
            {
                AuthorId = from.AuthorId,
                AuthorName = from.AuthorName,
                DateOfBirth = from.DateOfBirth,
            };
        }


        // GanreModel Ignore helpers
        private static GanreBuisnessModel ToGanreBuisnessModelIgnore(this GanreModel from)
        {
            // Books is left null; only ToBookBuisnessModel calls this.
            return new GanreBuisnessModel
            {
                GanreId = from.GanreId,
                Ganre = from.Ganre,
            };
        }

        private static GanreModel ToGanreModelIgnore(this GanreBuisnessModel from)
        {
            // Only ToBookModel calls this, and Books stays null.
            return new GanreModel
            {
                GanreId = from.GanreId,
                Ganre = from.Ganre,
            };
        }


        // BookModel Ignore helpers
        private static BookModel ToBookModelIgnore(this BookBisnessModel from)
        {
            // Called for books nested in outgoing authors and genres; Authors and Ganres stay
            // null.
            return new BookModel
            {
                BookId = from.BookId,
                Title = from.Title,
                Price = from.Price,
                Count = from.Count,
            };
        }

        private static BookBisnessModel ToBookBuisnessModelIgnore(this BookModel from)
        {
            // Called for books nested in incoming author and genre bodies, whose Authors and
            // Ganres are dropped.
            return new BookBisnessModel
            {
                BookId = from.BookId,
                Title = from.Title,
                Price = from.Price,
                Count = from.Count,
            };
        }
    }
}
