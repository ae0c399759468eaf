/*
 * Web API endpoints for genres, built like the author API: each call goes to IGanreService, and
 * ModelMapper converts GanreModel to and from the service's business model.
 */
using NhibernateUsingApp.DataServices.Interfaces;
using NhibernateUsingApp.DataServices.Models;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using NHibernateUsingApp.Models;
using NHibernateUsingApp.Mapper;

namespace NHibernateUsingApp.Controllers
{
    public class GanreApiController: ApiController
    {
        private IGanreService _ganreService;

        public GanreApiController(IGanreService ganreService)
        {
            _ganreService = ganreService;
        }

        /// <summary>
        /// Genres linked to the book; empty when the book has none or does not exist.
        /// </summary>
        [HttpGet]
        public IEnumerable<GanreModel> GetByBookId(int bookId)
        {
            // Loads every genre through GetAllEntities and keeps each one whose Books contains the
            // id, so bookId 7 returns every genre that lists book 7. Each result is mapped with
            // ToGanreModel, so its Books carry scalar fields only.
            return this._ganreService.GetAllEntities().Where(ganre => ganre.Books.Any(book => book.BookId == bookId)).Select(ganre => ganre.ToGanreModel());
        }

        [HttpGet]
        public IEnumerable<GanreModel> GetAllGanres()
        {
            return this._ganreService.GetAllEntities().Select(ganre => ganre.ToGanreModel());
        }

        [HttpPost]
        public GanreModel Post(GanreModel ganre)
        {
            return this._ganreService.Create(ganre.ToGanreBuisnessModel()).ToGanreModel();
        }

        [HttpPut]
        public GanreModel Put(GanreModel ganre)
        {
            return this._ganreService.Update(ganre.ToGanreBuisnessModel()).ToGanreModel();
        }

        [HttpDelete]
        public void Delete(GanreModel ganre)
        {
            this._ganreService.Delete(ganre.GanreId);
        }
    }
}
