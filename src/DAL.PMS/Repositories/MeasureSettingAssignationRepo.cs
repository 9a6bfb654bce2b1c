/*
 * Exposes the MeasureSettingRepo implementation as the assignation repository for
 * MeasureSettingAssignation, without adding any members of its own.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities;
using DAL.PMS.IRepositories;

namespace DAL.PMS.Repositories
{
    public class MeasureSettingAssignationRepo : MeasureSettingRepo, IMeasureSettingAssignationRepo<MeasureSettingAssignation>
    {
        public MeasureSettingAssignationRepo(PMSContext context) : base(context)
        {
        }
    }
}
