/*
 * Handles books by mapping models to entities, delegating each call to the injected repository,
 * and mapping the results back. Authors and genres are attached one level deep in both directions.
 */
using NhibernateUsingApp.DataServices.Interfaces;
using NhibernateUsingApp.DataServices.Mapper;
using NhibernateUsingApp.DataServices.Models;
using NHibernateUsingApp.DataAccess.Entities.Entities;
using NHibernateUsingApp.DataAccess.Repositories.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace NhibernateUsingApp.DataServices.Services
{
    public class BookService : IBookService
    {
        private ILibraryRepository<BookEntity, BookBisnessModel> _bookRepository;

        public BookService(ILibraryRepository<BookEntity, BookBisnessModel> bookRepository)
        {
            _bookRepository = bookRepository;
        }

        public BookBisnessModel Create(BookBisnessModel entity)
        {
            // The repository receives an entity whose authors and genres carry ids and scalar
            // fields only, not their own book lists.
            return Mapper.BuisnessModelMapper.ToBookBuisnessModel(_bookRepository.Create(entity.ToBookEntity()));
        }
        public BookBisnessModel Update(BookBisnessModel entity)
        {
           return _bookRepository.Update(entity.ToBookEntity()).ToBookBuisnessModel();
        }
        public void Delete(int id)
        {
            _bookRepository.Delete(id);
        }
        public BookBisnessModel GetEntityById(int id)
        {
           return _bookRepository.GetEntityById(id).ToBookBuisnessModel();
        }
        public IEnumerable<BookBisnessModel> GetAllEntities()
        {
           // ToList maps every book once before returning, so enumerating the result again does
           // not repeat the mapping.
           return _bookRepository.GetAllEntities().Select(entity=>entity.ToBookBuisnessModel()).ToList();
        }
    }
}
