/*
 * Extends the read contract with add, edit and remove of single entities.
 */
namespace DAL.PMS.IRepositories
{
    public interface IGenericRepository<T> : IGenericReadRepository<T> where T : class
    {
        void Add(T entity);
        void Edit(T entity);
        void Remove(T entity);
    }
}
