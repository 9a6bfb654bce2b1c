/*
 * Gives read access to one entity set of the PMS context. GetAll loads every row into a list, and
 * GetById uses Find, which checks entities the context already tracks before it queries and
 * returns null when no row has that key.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.IRepositories;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories
{
    public class GenericReadRepository<T> : IGenericReadRepository<T> where T : class
    {
        private readonly PMSContext _context;
        public GenericReadRepository(PMSContext context)
        {
            _context = context;
        }

        public IEnumerable<T> GetAll()
        {
            return _context.Set<T>().ToList();
        }

        public T GetById(object id)
        {
            return _context.Set<T>().Find(id);
        }
    }
}
