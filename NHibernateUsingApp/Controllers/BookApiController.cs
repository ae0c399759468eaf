/*
 * Web API endpoints that create, update and delete books. Post and Put take the first author id
 * and first genre id from the body and fetch those entities through IAuthorService and
 * IGanreService. They then pass IBookService a newly built BookBisnessModel that holds exactly one
 * author and one genre. The service's result is mapped back to a BookModel with one level of
 * authors and genres filled in.
 */
using NhibernateUsingApp.DataServices.Models;
using NhibernateUsingApp.DataServices.Interfaces;
using NHibernateUsingApp.Models;
using NHibernateUsingApp.Mapper;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;

namespace NHibernateUsingApp.Controllers
{
    public class BookApiController : ApiController
    {
        /// <summary>
        /// The author and genre services are used only to resolve the ids sent in a book body.
        /// </summary>
        private readonly IBookService _bookService;
        private readonly IAuthorService _authorService;
        private readonly IGanreService _ganreService;

        public BookApiController(IBookService bookService,
                                 IAuthorService authorService,
                                 IGanreService ganreService)
        {
            _bookService = bookService;
            _authorService = authorService;
            _ganreService = ganreService;
        }

        [HttpPost]
        public BookModel Post(BookModel book)
        {
            // Only the first author and first genre are used, and only their ids; extra entries
            // and their other fields are ignored. An empty or missing list is refused as a bad request.
            if (book.Authors?.FirstOrDefault() == null || book.Ganres?.FirstOrDefault() == null)
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            var author = _authorService.GetEntityById(book.Authors.FirstOrDefault().AuthorId);
            var ganre = _ganreService.GetEntityById(book.Ganres.FirstOrDefault().GanreId);

            // The business model is built here rather than mapped from the body with
            // ToBookBuisnessModel, so BookId keeps its default and the book links to exactly one
            // author and one genre.
            var createdBook = _bookService.Create(new BookBisnessModel {
                                                                            Title = book.Title,
                                                                            Price = book.Price,
                                                                            Count = book.Count,
                                                                            Authors = new List<AuthorBuisnessModel>() { author },
                                                                            Ganres = new List<GanreBuisnessModel>() { ganre }
                                                                        });

            return createdBook.ToBookModel();
        }

        [HttpPut]
        public BookModel Put(BookModel book)
        {
            // Post applies the same check: a body whose Authors or Ganres is null or empty gets a
            // 400 before any service call.
            if (book.Authors?.FirstOrDefault() == null || book.Ganres?.FirstOrDefault() == null)
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            var author = _authorService.GetEntityById(book.Authors.FirstOrDefault().AuthorId);
            var ganre = _ganreService.GetEntityById(book.Ganres.FirstOrDefault().GanreId);

            // Unlike Post, BookId is copied from the body so the service knows which book to
            // update, and the body's author and genre lists are replaced by the single fetched
            // entries.
            var updatedBook = _bookService.Update(new BookBisnessModel
            {
                BookId = book.BookId,
                Title = book.Title,
                Price = book.Price,
                Count = book.Count,
                Authors = new List<AuthorBuisnessModel>() { author },
                Ganres = new List<GanreBuisnessModel>() { ganre }
            });

            return updatedBook.ToBookModel();
        }

        [HttpDelete]
        public void Delete(BookModel book)
        {
            // Only the body's BookId is used.
            this._bookService.Delete(book.BookId);
        }
	}
}
