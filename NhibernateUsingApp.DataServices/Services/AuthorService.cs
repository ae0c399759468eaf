/*
 * Handles authors by mapping the incoming model to an entity, handing it to the injected
 * repository, and mapping the repository's result back to a model. The mapper builds new objects,
 * so later changes to a returned model do not touch the entity it came from.
 */
using NhibernateUsingApp.DataServices.Interfaces;
using NhibernateUsingApp.DataServices.Mapper;
using NhibernateUsingApp.DataServices.Models;
using NHibernateUsingApp.DataAccess.Repositories.Interfaces;
using NHibernateUsingApp.DataAccess.Entities.Entities;
using System.Collections.Generic;
using System.Linq;

namespace NhibernateUsingApp.DataServices.Services
{
    public class AuthorService:IAuthorService
    {
        private ILibraryRepository<AuthorEntity,AuthorBuisnessModel> _authorRepository;
        public AuthorService(ILibraryRepository<AuthorEntity, AuthorBuisnessModel> authorRepository)
        {
            _authorRepository = authorRepository;
        }

        public AuthorBuisnessModel Create(AuthorBuisnessModel entity)
        {
            return Mapper.BuisnessModelMapper.ToAuthorBuisnessModel(_authorRepository.Create(entity.ToAuthorEntity()));
        }
        public AuthorBuisnessModel Update(AuthorBuisnessModel entity)
        {
            return _authorRepository.Update(entity.ToAuthorEntity()).ToAuthorBuisnessModel();
        }
        public void Delete(int id)
        {
            _authorRepository.Delete(id);
        }
        public AuthorBuisnessModel GetEntityById(int id)
        {
            return _authorRepository.GetEntityById(id).ToAuthorBuisnessModel();
        }
        public IEnumerable<AuthorBuisnessModel> GetAllEntities()
        {
            // Not materialized: each author is mapped only when the caller enumerates the result,
            // and mapped again on every further enumeration.
            return _authorRepository.GetAllEntities().Select(entity=>entity.ToAuthorBuisnessModel());
        }
        /// <summary>
        /// Authors linked to the book; empty when the book has none or does not exist.
        /// </summary>
        public IEnumerable<AuthorBuisnessModel> GetByBookId(int bookId)
        {
            // Checks every author the repository returns for any linked book with this id. ToList
            // maps each match once before returning.
            return _authorRepository.GetAllEntities().Where(entity=>entity.Books.Any(book=>book.BookId == bookId)).Select(entity=>entity.ToAuthorBuisnessModel()).ToList();
        }

        public IEnumerable<BookBisnessModel> GetAllBooks(int id)
        {
            // The books go through the full book mapping, so each one carries its authors and
            // genres one level deep, with scalars only.
            return _authorRepository.GetEntityById(id).Books.Select(book=>book.ToBookBuisnessModel()).ToList();
        }
    }
}
