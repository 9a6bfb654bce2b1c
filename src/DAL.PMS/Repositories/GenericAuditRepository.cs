/*
 * Edits audited entities so that an update never changes who created a row or when it was created.
 * Edit loads the stored entity and its Audit, copies the stored creation fields onto the incoming
 * entity, and then copies all values onto the tracked entity and its Audit. A row with the same
 * key must already exist, and the incoming entity must carry an Audit object.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.IRepositories;
using SharedKernel.Global.Entities;

namespace DAL.PMS.Repositories
{
    public class GenericAuditRepository<T> : GenericRepository<T>, IGenericAuditRepository<T> where T : class, IAudit
    {
        public GenericAuditRepository(PMSContext context) : base(context)
        {
        }

        public override void Edit(T entity)
        {
            var old = GetStored(entity);
            // Loading the reference explicitly makes old.Audit available for the reads below even
            // when the stored entity was found without its Audit.
            _context.Entry(old).Reference(p => p.Audit).Load();
            entity.Audit.CreationDate = old.Audit.CreationDate;
            entity.Audit.CreatedBy = old.Audit.CreatedBy;

            _context.Entry(old).CurrentValues.SetValues(entity);
            _context.Entry(old.Audit).CurrentValues.SetValues(entity.Audit);
        }
    }
}
