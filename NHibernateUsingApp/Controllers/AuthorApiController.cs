/*
 * Web API endpoints for authors that pass each call to the injected IAuthorService and convert
 * between AuthorModel and the service's business models through the ModelMapper extensions. Reads
 * return mapped sequences. Writes map the body in, call the service, and map its result back.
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
    public class AuthorApiController: ApiController
    {
        private IAuthorService _authorService;

        public AuthorApiController(IAuthorService authorService)
        {
            _authorService = authorService;
        }

        [HttpGet]
        public IEnumerable<AuthorBuisnessModel> GetByBookId(int bookId)
        {
            // Unlike GetAllAuthors, this returns the service's AuthorBuisnessModel objects as they
            // are, without mapping them to AuthorModel.
            return this._authorService.GetByBookId(bookId);
        }


        [HttpGet]
        public IEnumerable<AuthorModel> GetAllAuthors()
        {
            return this._authorService.GetAllEntities().Select(author => author.ToAuthorModel());
        }


        [HttpPost]
        public AuthorModel Post(AuthorModel author)
        {
            return this._authorService.Create(author.ToAuthorBuisnessModel()).ToAuthorModel();
        }

        [HttpPut]
        public AuthorModel Put(AuthorModel author)
        {
            return this._authorService.Update(author.ToAuthorBuisnessModel()).ToAuthorModel();
        }

        [HttpDelete]
        public void Delete(AuthorModel author)
        {
            // Only AuthorId is read from the body.
            this._authorService.Delete(author.AuthorId);
        }
    }
}
