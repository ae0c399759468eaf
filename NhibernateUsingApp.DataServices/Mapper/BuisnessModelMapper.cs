/*
 * Converts books, authors and genres between service models and data-access entities, in both
 * directions, as extension methods that the services call on each side of a repository call. Each
 * public method copies the scalar fields and then maps every related item with a private helper
 * that copies only that item's own scalar fields. The graph therefore stops one level deep, and
 * the book→author→book loop is never followed. A null related collection becomes an empty set, so
 * the public methods always return objects whose relation collections are non-null.
 */
using NhibernateUsingApp.DataServices.Models;
using NHibernateUsingApp.DataAccess.Entities.Entities;
using System.Collections.Generic;

namespace NhibernateUsingApp.DataServices.Mapper
{
    public static class BuisnessModelMapper
    {
        #region Book 
        /// <summary>
        /// Example: a book model with two authors and null Ganres yields an entity with two author
        /// entities, each holding only id, name and birth date, plus an empty genre set.
        /// </summary>
        public static BookEntity ToBookEntity(this BookBisnessModel from)
        {
            var authors = new HashSet<AuthorEntity>();
            var ganres = new HashSet<GanreEntity>();
            if (from.Authors != null)
                foreach (var author in from.Authors)
                    authors.Add(author.ToAuthorEntityIgnore());
            if (from.Ganres != null)
                foreach (var ganre in from.Ganres)
                    ganres.Add(ganre.ToGanreEntityIgnore());
            return new BookEntity
            {
                BookId = from.BookId,
                Title = from.Title,
                Count = from.Count,
                Price = from.Price,
                Authors = authors,
                Ganres = ganres
            };
        }
        /// <summary>
        /// The related authors and genres in the result have no Books set, so a caller cannot walk
        /// from them back to this book or to its other relations.
        /// </summary>
        public static BookBisnessModel ToBookBuisnessModel(this BookEntity from)
        {
            var authors = new HashSet<AuthorBuisnessModel>();
            var ganres = new HashSet<GanreBuisnessModel>();
            if (from.Authors != null)
                foreach (var author in from.Authors)
                    authors.Add(author.ToAuthoBuisnessModelIgnore());
            if (from.Ganres != null)
                foreach (var ganre in from.Ganres)
                    ganres.Add(ganre.ToGanreBuisnessModelIgnore());
            return new BookBisnessModel()
            {
                BookId = from.BookId,
                Title = from.Title,
                Count = from.Count,
                Price = from.Price,
                Authors = authors,
                Ganres = ganres
            };
        }
        #endregion
        #region Author
        /// <summary>
        /// Each linked book is cut down to id, title, price and count; that book's own authors and
        /// genres are not carried into the entity.
        /// </summary>
        public static AuthorEntity ToAuthorEntity(this AuthorBuisnessModel from)
        {
            var books = new HashSet<BookEntity>();
            if (from.Books != null)
                foreach (var book in from.Books)
                    books.Add(book.ToBookEntityIgnore());
            return new AuthorEntity()
            {
                AuthorId = from.AuthorId,
                AuthorName = from.AuthorName,
                DateOfBirth = from.DateOfBirth,
                Books = books
            };
        }
        /// <summary>
        /// Used by every author read, so each returned author's books carry scalar fields only and
        /// expose no authors or genres of their own.
        /// </summary>
        public static AuthorBuisnessModel ToAuthorBuisnessModel(this AuthorEntity from)
        {
            var books = new HashSet<BookBisnessModel>();
            if (from.Books != null)
                foreach (var book in from.Books)
                    books.Add(book.ToBookBuisnessModelIgnore());
            return new AuthorBuisnessModel()
            {
                AuthorId = from.AuthorId,
                AuthorName = from.AuthorName,
                DateOfBirth = from.DateOfBirth,
                Books = books
            };
        }
        #endregion
        #region Ganre
        /// <summary>
        /// Same one-level rule as the author mapping: the linked book entities hold scalars, and
        /// their Authors and Ganres are left unset.
        /// </summary>
        public static GanreEntity ToGanreEntity(this GanreBuisnessModel from)
        {
            var books = new HashSet<BookEntity>();
            if (from.Books != null)
                foreach (var book in from.Books)
                    books.Add(book.ToBookEntityIgnore());
            return new GanreEntity
            {
                GanreId = from.GanreId,
                Ganre = from.Ganre,
                Books = books
            };
        }
        public static GanreBuisnessModel ToGanreBuisnessModel(this GanreEntity from)
        {
            var books = new HashSet<BookBisnessModel>();
            if (from.Books != null)
                foreach (var book in from.Books)
                    books.Add(book.ToBookBuisnessModelIgnore());
            return new GanreBuisnessModel()
            {
                GanreId = from.GanreId,
                Ganre = from.Ganre,
                Books = books
            };
        }
        #endregion
        #region Help Methods
        /// <summary>
        /// The helpers below are where the mapping stops: they copy scalars only and never set
        /// relation collections. If one of them called a public mapper instead, book and author
        /// mapping would call each other without end.
        /// </summary>
        private static AuthorEntity ToAuthorEntityIgnore(this AuthorBuisnessModel from) =>
             new AuthorEntity()
            {
                AuthorId = from.AuthorId,
                AuthorName = from.AuthorName,
                DateOfBirth = from.DateOfBirth
            };
        private static AuthorBuisnessModel ToAuthoBuisnessModelIgnore(this AuthorEntity from) =>
             new AuthorBuisnessModel()
            {
                AuthorId = from.AuthorId,
                AuthorName = from.AuthorName,
                DateOfBirth = from.DateOfBirth
            };
        private static GanreBuisnessModel ToGanreBuisnessModelIgnore(this GanreEntity from) =>
             new GanreBuisnessModel()
            {
                GanreId = from.GanreId,
                Ganre = from.Ganre
            };
        private static GanreEntity ToGanreEntityIgnore(this GanreBuisnessModel from) =>
             new GanreEntity
            {
                GanreId = from.GanreId,
                Ganre = from.Ganre
            };
        private static BookEntity ToBookEntityIgnore(this BookBisnessModel from) =>
             new BookEntity
            {
                BookId = from.BookId,
                Title = from.Title,
                Price = from.Price,
                Count = from.Count
            };   

        private static BookBisnessModel ToBookBuisnessModelIgnore(this BookEntity from) =>
             new BookBisnessModel()
            {
                BookId = from.BookId,
                Title = from.Title,
                Price = from.Price,
                Count = from.Count
            };       
          #endregion
    }
}
