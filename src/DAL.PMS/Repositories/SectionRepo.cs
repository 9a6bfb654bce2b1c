/*
 * Read repository for sections that adds a filtered list of open sections for display and disposes
 * the context it receives.
 */
using DAL.PMS.ApplicationContext;
using SharedKernel.Global.Entities;
using DAL.PMS.IRepositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories
{
    public class SectionRepo : GenericReadRepository<Section>, ISectionRepo
    {
        private PMSContext _context;
        public SectionRepo(PMSContext context) : base(context)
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
        /// Keeps sections that are not closed and whose division has no mandatory location or
        /// requires locationCode. When departmentCode is non-empty, only that department's sections
        /// remain. Each result carries only the code and both names prefixed with the code, so code
        /// S1 named Sales becomes "S1 - Sales".
        /// </summary>
        public List<Section> GetSections(byte locationCode, string departmentCode = null)
        {
            return _context.Sections.Where(p => p.Closed == false)
                    .Where(p => !p.Department.Division.MandatoryLocation.HasValue || p.Department.Division.MandatoryLocation == locationCode)
                    .Where(p => string.IsNullOrEmpty(departmentCode) || p.DepartmentCode == departmentCode)
                  .Select(s => new Section()
                  {
                      SectionCode = s.SectionCode,
                      Name = s.SectionCode + " - " + s.Name,
                      Arabic_Name = s.SectionCode + " - " + s.Arabic_Name,
                  }).ToList();
        }

    }
}
