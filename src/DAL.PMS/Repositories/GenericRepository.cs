/*
 * Adds writes to the read repository. Add and Remove mark entities in the change tracker, and Edit
 * finds the stored entity by its primary key and copies the incoming scalar values onto it;
 * nothing reaches the database until the context saves.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.IRepositories;
using System.Linq;

namespace DAL.PMS.Repositories
{
    public class GenericRepository<T> : GenericReadRepository<T>, IGenericRepository<T> where T : class
    {
        /// <summary>
        /// Protected copy of the context for subclasses, separate from the base class's private
        /// field.
        /// </summary>
        protected PMSContext _context;
        public GenericRepository(PMSContext context) : base(context)
        {
            _context = context;
        }

        public void Add(T entity)
        {
            _context.Set<T>().Add(entity);
        }

        public virtual void Edit(T entity)
        {
            _context.Entry(GetStored(entity)).CurrentValues.SetValues(entity);
        }

        public void Remove(T entity)
        {
            _context.Set<T>().Remove(entity);
        }

        /// <summary>
        /// Reads each primary key property from the entity, in key order, and passes the values to
        /// Find; for a key (OrderId, Line) with values (3, 7) it calls Find(3, 7).
        /// </summary>
        protected T GetStored(T entity)
        {
            var key = _context.Model.FindEntityType(typeof(T)).FindPrimaryKey().Properties.Select(p => p.PropertyInfo.GetValue(entity)).ToArray();
            return _context.Set<T>().Find(key);
        }
    }
}
