/*
 * Handles genres by converting models to entities for the injected repository and mapping what it
 * returns back into models. Each returned genre lists its books with scalar fields only.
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
    public class GanreService:IGanreService
    {
        private ILibraryRepository<GanreEntity, GanreBuisnessModel> _ganreRepository;
        public GanreService(ILibraryRepository<GanreEntity, GanreBuisnessModel> ganreRepository)
        {
            _ganreRepository = ganreRepository;
        }
        public GanreBuisnessModel Create(GanreBuisnessModel entity)
        {
            return _ganreRepository.Create(entity.ToGanreEntity()).ToGanreBuisnessModel();
        }
        public GanreBuisnessModel Update(GanreBuisnessModel entity)
        {
            // Same call as Create, written in static form; the entity's linked books carry only
            // id, title, price and count.
            return Mapper.BuisnessModelMapper.ToGanreBuisnessModel(_ganreRepository.Update(entity.ToGanreEntity()));
        }
        public void Delete(int id)
        {
            _ganreRepository.Delete(id);
        }
        public GanreBuisnessModel GetEntityById(int id)
        {
            return _ganreRepository.GetEntityById(id).ToGanreBuisnessModel();
        }

        public IEnumerable<GanreBuisnessModel> GetAllEntities()
        {
            // Deferred: the mapping runs when the caller enumerates the result and runs again on
            // each further enumeration.
            return _ganreRepository.GetAllEntities().Select(entity=>entity.ToGanreBuisnessModel());
        }
        public IEnumerable<BookBisnessModel> GetAllBooks(int id)
        {
            // Also deferred, unlike the author version. Each book is fully mapped, so it lists its
            // authors and genres with scalar fields only.
            return _ganreRepository.GetEntityById(id).Books.Select(book=>book.ToBookBuisnessModel());
        }
    }
}
