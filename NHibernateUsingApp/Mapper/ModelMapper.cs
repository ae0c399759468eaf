using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NHibernateUsingApp.Models;
using NhibernateUsingApp.DataServices.Models;

namespace NHibernateUsingApp.Mapper
{
    /// <summary>
    /// Converts between web models and business models. Nested collections are copied one level
    /// deep: a book's authors carry no books, an author's books carry no authors, so cycles between
    /// them end.
    /// </summary>
    public static class ModelMapper
    {
        public static BookModel ToBookModel(this BookBisnessModel from)
        {
            // HashSet with default reference equality; two separately created models with the same
            // id are both kept.
            var authors = new HashSet<AuthorModel>();
            var ganres = new HashSet<GanreModel>();

            // A null source collection becomes an empty set, never null.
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

            BookModel model = new BookModel() { BookId = from.BookId,
                                                Title = from.Title,
                                                Count = from.Count,
                                                Price = from.Price,
                                                Authors = authors,
                                                Ganres = ganres,
                                              };

            return model;
        }

        /// <summary>
        /// Inverse of ToBookModel with the same one-level rule.
        /// </summary>
        public static BookBisnessModel ToBookBuisnessModel(this BookModel from)
        {
            var authorsSerivce = new HashSet<AuthorBuisnessModel>();
            var ganresService = new HashSet<GanreBuisnessModel>();

            if (from.Authors != null)
            {
                foreach (var author in from.Authors)
                {
                    authorsSerivce.Add(author.ToAuthoBuisnessModelIgnore());
                }
            }

            if (from.Ganres != null)
            {
                foreach (var ganre in from.Ganres)
                {
                    ganresService.Add(ganre.ToGanreBuisnessModelIgnore());
                }
            }

            BookBisnessModel bookService = new BookBisnessModel
            {
                BookId = from.BookId,
                Title = from.Title,
                Count = from.Count,
                Price = from.Price,
                Authors = authorsSerivce,
                Ganres = ganresService,
            };

            return bookService;
        }


        /// <summary>
        /// A null DateOfBirth stays null: an unknown birth date is not made up.
        /// </summary>
        public static AuthorModel ToAuthorModel(this AuthorBuisnessModel from)
        {
            var books = new HashSet<BookModel>();
            
            if (from.Books != null)
            {
                foreach(var book in from.Books)
                {
                    books.Add(book.ToBookModelIgnore());
                }
            }

            AuthorModel model = new AuthorModel
            {
                AuthorId = from.AuthorId,
                AuthorName = from.AuthorName,
                DateOfBirth = from.DateOfBirth,
                Books = books
            };

            return model;
        }

        /// <summary>
        /// Same DateOfBirth rule as ToAuthorModel: null reaches the service as null.
        /// </summary>
        public static AuthorBuisnessModel ToAuthorBuisnessModel(this AuthorModel from)
        {
            var books = new HashSet<BookBisnessModel>();

            if (from.Books != null)
            {
                foreach (var book in from.Books)
                {
                    books.Add(book.ToBookBuisnessModelIgnore());
                }
            }

            AuthorBuisnessModel model = new AuthorBuisnessModel
            {
                AuthorId = from.AuthorId,
                AuthorName = from.AuthorName,
                DateOfBirth = from.DateOfBirth,
                Books = books
            };

            return model;
        }


        /// <summary>
        /// Books of the genre are copied without their authors or genres.
        /// </summary>
        public static GanreModel ToGanreModel(this GanreBuisnessModel from)
        {
            var books = new HashSet<BookModel>();

            if (from.Books != null)
            {
                foreach (var book in from.Books)
                {
                    books.Add(book.ToBookModelIgnore());
                }
            }

            GanreModel model = new GanreModel
            {
                GanreId = from.GanreId,
                Ganre = from.Ganre,
                Books = books
            };

            return model;
        }

        public static GanreBuisnessModel ToGanreBuisnessModel(this GanreModel from)
        {
            var books = new HashSet<BookBisnessModel>();

            if (from.Books != null)
            {
                foreach (var book in from.Books)
                {
                    books.Add(book.ToBookBuisnessModelIgnore());
                }
            }

            GanreBuisnessModel model = new GanreBuisnessModel
            {
                GanreId = from.GanreId,
                Ganre = from.Ganre,
                Books = books
            };

            return model;
        }



        // ToModel helper methods to ignore circular references to one other
        // AuthorModel Ignore helpers
        private static AuthorModel ToAuthorModelIgnore(this AuthorBuisnessModel from)
        {
            AuthorModel model = new AuthorModel
            {
                AuthorId = from.AuthorId,
                AuthorName = from.AuthorName,
                DateOfBirth = from.DateOfBirth,
            };

            return model;
        }

        private static AuthorBuisnessModel ToAuthoBuisnessModelIgnore(this AuthorModel from)
        {
            // A null DateOfBirth stays null here too.
            AuthorBuisnessModel model = new AuthorBuisnessModel
            {
                AuthorId = from.AuthorId,
                AuthorName = from.AuthorName,
                DateOfBirth = from.DateOfBirth,
            };

            return model;
        }


        // GanreModel Ignore helpers
        private static GanreBuisnessModel ToGanreBuisnessModelIgnore(this GanreModel from)
        {
            GanreBuisnessModel model = new GanreBuisnessModel
            {
                GanreId = from.GanreId,
                Ganre = from.Ganre,
            };

            return model;
        }

        private static GanreModel ToGanreModelIgnore(this GanreBuisnessModel from)
        {
            GanreModel model = new GanreModel
            {
                GanreId = from.GanreId,
                Ganre = from.Ganre,
            };

            return model;
        }


        // BookModel Ignore helpers
        private static BookModel ToBookModelIgnore(this BookBisnessModel from)
        {
            // Authors and Ganres stay null on these nested books.
            BookModel model = new BookModel
            {
                BookId = from.BookId,
                Title = from.Title,
                Price = from.Price,
                Count = from.Count,
            };

            return model;
        }

        private static BookBisnessModel ToBookBuisnessModelIgnore(this BookModel from)
        {
            BookBisnessModel model = new BookBisnessModel
            {
                BookId = from.BookId,
                Title = from.Title,
                Price = from.Price,
                Count = from.Count,
            };

            return model;
        }
    }
}
