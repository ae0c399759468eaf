/*
 * Integration tests that drive the library's Web API and MVC controllers through the resolvers
 * Bootstrapper installs, so each controller gets the same services, repositories and session
 * factory the running site uses. Helpers create authors, ganres and books through the API
 * controllers. Each check then reads the data back through a list call, GetByBookId or a page's
 * view model, rather than trusting the returned object alone. Names carry a new Guid and lookups
 * go by generated id, so rows left by other tests or earlier runs never get in the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Web.Mvc;
using NHibernateUsingApp.Controllers;
using NHibernateUsingApp.Models;
using NhibernateUsingApp.UnityDependencyResolver;
using Xunit;

namespace NHibernateUsingApp.Tests
{
    /// <summary>
    /// The API and the pages, with the controllers resolved as the running program resolves them,
    /// over the PostgreSQL that db.sh starts. Each test makes its own rows.
    /// </summary>
    public class LibraryTests
    {
        /// <summary>
        /// The static constructor runs once, before the first test touches the class, so the
        /// container and session factory are built once and shared by every test here.
        /// </summary>
        static LibraryTests()
        {
            Bootstrapper.Initialise();
        }

        /// <summary>
        /// Resolves through the Web API resolver that Initialise installed; the cast throws if the
        /// resolver hands back another type.
        /// </summary>
        private static T Api<T>() => (T)GlobalConfiguration.Configuration.DependencyResolver.GetService(typeof(T));

        /// <summary>
        /// The same container, reached through the MVC resolver, which is how page controllers are
        /// built.
        /// </summary>
        private static T Page<T>() => (T)DependencyResolver.Current.GetService(typeof(T));

        /// <summary>
        /// Unwraps a page's view model; throws InvalidCastException if the action returned
        /// something other than a ViewResult or its model is not a sequence of T.
        /// </summary>
        private static IEnumerable<T> ModelOf<T>(ActionResult result) => (IEnumerable<T>)((ViewResult)result).Model;

        /// <summary>
        /// The fixed birth date lets the Index check compare a non-null DateOfBirth, and the Guid
        /// keeps names distinct across tests.
        /// </summary>
        private static AuthorModel NewAuthor() => Api<AuthorApiController>().Post(
            new AuthorModel { AuthorName = "Author " + Guid.NewGuid(), DateOfBirth = new DateTime(1828, 9, 9) });

        private static GanreModel NewGanre() => Api<GanreApiController>().Post(new GanreModel { Ganre = "Ganre " + Guid.NewGuid() });

        /// <summary>
        /// Links are given by id only, with their names left unset, so any names the API returns
        /// must come from stored rows. With bookId 0 this describes a new book; with a real id it
        /// is the full replacement a Put sends.
        /// </summary>
        private static BookModel Book(int bookId, string title, AuthorModel author, GanreModel ganre) => new BookModel
        {
            BookId = bookId,
            Title = title,
            Price = 12.5m,
            Count = 3,
            Authors = new[] { new AuthorModel { AuthorId = author.AuthorId } },
            Ganres = new[] { new GanreModel { GanreId = ganre.GanreId } }
        };

        private static BookModel NewBook(AuthorModel author, GanreModel ganre) =>
            Api<BookApiController>().Post(Book(0, "Book " + Guid.NewGuid(), author, ganre));

        /// <summary>
        /// Reads every author and picks one by id: null when the id is gone, an exception if two
        /// rows share it.
        /// </summary>
        private static AuthorModel StoredAuthor(int id) => Api<AuthorApiController>().GetAllAuthors().SingleOrDefault(author => author.AuthorId == id);

        private static GanreModel StoredGanre(int id) => Api<GanreApiController>().GetAllGanres().SingleOrDefault(ganre => ganre.GanreId == id);

        [Fact]
        public void AuthorApi_Get_ListsAuthorsWithTheirBooks()
        {
            var author = NewAuthor();
            var book = NewBook(author, NewGanre());

            // The title is read from the author list, so GetAllAuthors must load each author's
            // books, not just the author row.
            Assert.Equal(book.Title, StoredAuthor(author.AuthorId).Books.Single().Title);
        }

        [Fact]
        public void AuthorApi_Post_ReturnsAuthorWithNewId()
        {
            var author = NewAuthor();

            Assert.True(author.AuthorId > 0);
            Assert.Equal(author.AuthorName, StoredAuthor(author.AuthorId).AuthorName);

            // Second case: with no DateOfBirth, the null must survive both the returned model and
            // the round trip to the database.
            var undated = Api<AuthorApiController>().Post(new AuthorModel { AuthorName = "Author " + Guid.NewGuid() });
            Assert.Null(undated.DateOfBirth);
            Assert.Null(StoredAuthor(undated.AuthorId).DateOfBirth);
        }

        [Fact]
        public void AuthorApi_Put_ChangesNameAndDateAndKeepsBooks()
        {
            var author = NewAuthor();
            var book = NewBook(author, NewGanre());

            Api<AuthorApiController>().Put(new AuthorModel { AuthorId = author.AuthorId, AuthorName = "Renamed", DateOfBirth = new DateTime(1900, 1, 2) });

            var stored = StoredAuthor(author.AuthorId);
            Assert.Equal("Renamed", stored.AuthorName);
            Assert.Equal(new DateTime(1900, 1, 2), stored.DateOfBirth);
            // The author Put sends no Books, yet the existing link must remain.
            Assert.Equal(book.BookId, stored.Books.Single().BookId);
        }

        [Fact]
        public void AuthorApi_Delete_RemovesLinkedAuthorAndKeepsBook()
        {
            var author = NewAuthor();
            var ganre = NewGanre();
            var book = NewBook(author, ganre);

            Api<AuthorApiController>().Delete(new AuthorModel { AuthorId = author.AuthorId });

            Assert.Null(StoredAuthor(author.AuthorId));
            // The author is gone, so the book's survival is checked through its ganre instead.
            Assert.Equal(book.BookId, StoredGanre(ganre.GanreId).Books.Single().BookId);
        }

        [Fact]
        public void GanreApi_Get_ListsGanresWithTheirBooks()
        {
            var ganre = NewGanre();
            var book = NewBook(NewAuthor(), ganre);

            Assert.Equal(book.Title, StoredGanre(ganre.GanreId).Books.Single().Title);
        }

        [Fact]
        public void GanreApi_Post_ReturnsGanreWithNewId()
        {
            var ganre = NewGanre();

            Assert.True(ganre.GanreId > 0);
            Assert.Equal(ganre.Ganre, StoredGanre(ganre.GanreId).Ganre);
        }

        [Fact]
        public void GanreApi_Put_ChangesNameAndKeepsBooks()
        {
            var ganre = NewGanre();
            var book = NewBook(NewAuthor(), ganre);

            Api<GanreApiController>().Put(new GanreModel { GanreId = ganre.GanreId, Ganre = "Renamed" });

            var stored = StoredGanre(ganre.GanreId);
            Assert.Equal("Renamed", stored.Ganre);
            Assert.Equal(book.BookId, stored.Books.Single().BookId);
        }

        [Fact]
        public void GanreApi_Delete_RemovesLinkedGanreAndKeepsBook()
        {
            var author = NewAuthor();
            var ganre = NewGanre();
            var book = NewBook(author, ganre);

            Api<GanreApiController>().Delete(new GanreModel { GanreId = ganre.GanreId });

            Assert.Null(StoredGanre(ganre.GanreId));
            // With the ganre deleted, the book is found again through its author.
            Assert.Equal(book.BookId, StoredAuthor(author.AuthorId).Books.Single().BookId);
        }

        [Fact]
        public void BookApi_Post_LinksAuthorAndGanre()
        {
            var author = NewAuthor();
            var ganre = NewGanre();

            var book = NewBook(author, ganre);

            Assert.True(book.BookId > 0);
            // The book was posted with author and ganre ids only, so matching names show Post
            // returns the linked rows filled in from storage.
            Assert.Equal(author.AuthorName, book.Authors.Single().AuthorName);
            Assert.Equal(ganre.Ganre, book.Ganres.Single().Ganre);
            Assert.Equal(book.BookId, StoredGanre(ganre.GanreId).Books.Single().BookId);
        }

        [Fact]
        public void BookApi_Put_ReplacesFieldsAuthorAndGanre()
        {
            var oldAuthor = NewAuthor();
            var book = NewBook(oldAuthor, NewGanre());
            var author = NewAuthor();
            var ganre = NewGanre();

            // The whole book is replaced: a new title plus a different author and ganre.
            Api<BookApiController>().Put(Book(book.BookId, "Retitled", author, ganre));

            var stored = StoredAuthor(author.AuthorId).Books.Single();
            Assert.Equal("Retitled", stored.Title);
            // The old link is removed, but the old author row itself must still exist with its
            // name.
            Assert.Empty(StoredAuthor(oldAuthor.AuthorId).Books);
            Assert.Equal(book.BookId, StoredGanre(ganre.GanreId).Books.Single().BookId);
            Assert.Equal(oldAuthor.AuthorName, StoredAuthor(oldAuthor.AuthorId).AuthorName);
        }

        [Fact]
        public void BookApi_Delete_RemovesBookAndLinks()
        {
            var author = NewAuthor();
            var book = NewBook(author, NewGanre());

            Api<BookApiController>().Delete(new BookModel { BookId = book.BookId });

            // The author must still exist after the book delete; only its link is gone.
            Assert.Empty(StoredAuthor(author.AuthorId).Books);
        }

        [Fact]
        public void AuthorApi_GetByBookId_ListsTheBooksAuthors()
        {
            var author = NewAuthor();
            var book = NewBook(author, NewGanre());

            Assert.Equal(author.AuthorId, Api<AuthorApiController>().GetByBookId(book.BookId).Single().AuthorId);
            // -1 matches no book, since created ids are positive, and must give an empty list
            // rather than null or an error.
            Assert.Empty(Api<AuthorApiController>().GetByBookId(-1));
        }

        [Fact]
        public void GanreApi_GetByBookId_ListsTheBooksGanres()
        {
            var ganre = NewGanre();
            var book = NewBook(NewAuthor(), ganre);

            Assert.Equal(ganre.GanreId, Api<GanreApiController>().GetByBookId(book.BookId).Single().GanreId);
            Assert.Empty(Api<GanreApiController>().GetByBookId(-1));
        }

        [Fact]
        public void BookIndex_ShowsBooksWithAuthorsAndGanres()
        {
            var author = NewAuthor();
            var ganre = NewGanre();
            var book = NewBook(author, ganre);

            // Index lists every book in the shared database, so the test picks out its own by id.
            var shown = ModelOf<BookModel>(Page<BookController>().Index()).Single(model => model.BookId == book.BookId);

            Assert.Equal(author.AuthorName, shown.Authors.Single().AuthorName);
            Assert.Equal(ganre.Ganre, shown.Ganres.Single().Ganre);
        }

        [Fact]
        public void AuthorIndex_ShowsAuthors()
        {
            var author = NewAuthor();

            var shown = ModelOf<AuthorModel>(Page<AuthorController>().Index()).Single(model => model.AuthorId == author.AuthorId);

            Assert.Equal(author.AuthorName, shown.AuthorName);
            Assert.Equal(author.DateOfBirth, shown.DateOfBirth);
        }

        [Fact]
        public void AuthorGetAllBooks_ShowsTheAuthorsBooksOrNone()
        {
            var author = NewAuthor();
            var book = NewBook(author, NewGanre());

            var shown = ModelOf<BookModel>(Page<AuthorController>().GetAllBooks(author.AuthorId)).Single();

            Assert.Equal(book.BookId, shown.BookId);
            Assert.Equal(author.AuthorName, shown.Authors.Single().AuthorName);
            // A fresh author with no books must give an empty model, not null.
            Assert.Empty(ModelOf<BookModel>(Page<AuthorController>().GetAllBooks(NewAuthor().AuthorId)));
        }

        [Fact]
        public void GanreIndex_ShowsGanres()
        {
            var ganre = NewGanre();

            // Contains tolerates other tests' ganres in the list; both id and name must match.
            Assert.Contains(ModelOf<GanreModel>(Page<GanreController>().Index()), model => model.GanreId == ganre.GanreId && model.Ganre == ganre.Ganre);
        }

        [Fact]
        public void GanreGetAllBooks_ShowsTheGanresBooksOrNone()
        {
            var ganre = NewGanre();
            var book = NewBook(NewAuthor(), ganre);

            var shown = ModelOf<BookModel>(Page<GanreController>().GetAllBooks(ganre.GanreId)).Single();

            Assert.Equal(book.BookId, shown.BookId);
            Assert.Equal(ganre.Ganre, shown.Ganres.Single().Ganre);
            Assert.Empty(ModelOf<BookModel>(Page<GanreController>().GetAllBooks(NewGanre().GanreId)));
        }
    }
}
