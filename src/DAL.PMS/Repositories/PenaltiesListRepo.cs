/*
 * Read repository for penalties that adds a display list whose names embed each penalty's code,
 * and disposes the context it receives.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities;
using DAL.PMS.Repositories;
using DAL.PMS.IRepositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories
{
    public class PenaltiesListRepo : GenericReadRepository<PenaltiesList>, IPenaltiesListRepo
    {
        private PMSContext _context;
        public PenaltiesListRepo(PMSContext context) : base(context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            if (_context == null)
                return;

            _context.Dispose();
            _context = null;
        }

        /// <summary>
        /// Projects each penalty into a new PenaltiesList holding only the code and both names.
        /// Each name is built as an open parenthesis, the code, an underscore, the name, a space
        /// and a closing parenthesis, so code 3 named Warning gives "(3_Warning )".
        /// </summary>
        public List<PenaltiesList> GetPenalitiesList()
        {
            return _context.PenaltiesList.Select(s => new PenaltiesList()
            {
                PenaltyCode = s.PenaltyCode,
                Name = "(" + s.PenaltyCode + "_" + s.Name + " )",
                Arabic_Name = "(" + s.PenaltyCode + "_" + s.Arabic_Name + " )",
            }).ToList();
        }
    }
}
