/*
 * Renders the book list page: Index loads every book from the book service, converts each into a
 * BookModel with mapped authors and genres, and passes the list to the default view.
 */
using NhibernateUsingApp.DataServices.Models;
using NhibernateUsingApp.DataServices.Interfaces;
using NHibernateUsingApp.Models;
using NHibernateUsingApp.Mapper;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Web.Mvc;
using System;

namespace NHibernateUsingApp.Controllers
{
    public class BookController : Controller
    {
        private IBookService _bookService;

        public BookController(IBookService bookService)
        {
            _bookService = bookService;
        }

        /// <summary>
        /// Builds the list models inline rather than through ToBookModel.
        /// </summary>
        public ActionResult Index()
        {
            var books = _bookService.GetAllEntities();
            var bookModelList = new List<BookModel>();

            foreach(var book in books)
            {
                // Authors and Ganres are lazy Select projections that run when the view enumerates
                // them; a null Ganres stays null here, unlike in ToBookModel, which gives an empty
                // set. Through ToAuthorModel, each author keeps its books one level deep.
                bookModelList.Add(new BookModel() {
                                                    BookId = book.BookId,
                                                    Authors = book.Authors.Select(author => author.ToAuthorModel()),
                                                    Ganres = book.Ganres?.Select(ganre => ganre.ToGanreModel()),
                                                    Count = book.Count,
                                                    Price = book.Price,
                                                    Title = book.Title
                                                  });
            }

            return View(bookModelList);
        }
    }
}
