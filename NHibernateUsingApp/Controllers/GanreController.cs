/*
 * Serves Ganre pages: each action asks the injected ganre service for entities, maps each one
 * through ModelMapper to a view model, and passes the sequence to its default view.
 */
using System.Linq;
using System.Web.Mvc;
using NhibernateUsingApp.DataServices.Interfaces;
using NhibernateUsingApp.DataServices.Models;
using NHibernateUsingApp.Mapper;
using NHibernateUsingApp.Models;

namespace NHibernateUsingApp.Controllers
{
    public class GanreController : Controller
    {

        private IGanreService _ganreService;

        public GanreController(IGanreService ganreService)
        {
            _ganreService = ganreService;
        }
        
        public ActionResult GetAllBooks(int ganreId)
        {
            // Select is deferred, so mapping runs only when the view enumerates the books.
            var books = _ganreService.GetAllBooks(ganreId).Select(book=>ModelMapper.ToBookModel(book));
            return View(books);
        }
        public ActionResult Index()
        {
            var ganres = _ganreService.GetAllEntities().Select(ganre=> ModelMapper.ToGanreModel(ganre));
            return View(ganres);
        }
    }
}
