/*
 * Stores and reads competency approvals and their signatures through a shared PMSContext, and
 * resolves which employee code acts as approver for a given user type. Add, Edit and
 * SaveCompetencyApprovalSignature only stage changes on the context and never save them, so the
 * caller must save on that same context afterwards. Edit and SaveCompetencyApprovalSignature both
 * load the approval's Audit reference before writing to it. SaveCompetencyApprovalSignature moves
 * an approval one step forward or back along its signatures, which are ordered by StepNumber.
 * Disposing the repository also disposes the context it was given.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.IRepositories.PerformanceSystem;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global.Entities;
using SharedKernel.PMS;
using System;
using System.Linq;
namespace DAL.PMS.Repositories.PerformanceSystem
{
    /// <summary>
    /// Repository for CompetencyApproval rows and their CompetencyApprovalSignature steps, with the
    /// approver lookup used to fill those steps.
    /// </summary>
    public class CompetencyApprovalRepo : ICompetencyApprovalRepo<CompetencyApproval>, IDisposable
    {

        #region Constructor

        /// <summary>
        /// The repository owns this context: Dispose disposes it and sets the field to null, so no
        /// method may be called after Dispose.
        /// </summary>
        private PMSContext _context;
        public CompetencyApprovalRepo(PMSContext context)
        {
            _context = context;
        }
        #endregion 

        #region Dispose
        public void Dispose()
        {
            // Call the protected virtual method to do the actual cleanup
            Dispose(true);
            // Since we have done the cleanup already there is nothing left
            // for the Finalizer to do. So, we tell the GC not to call it later.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// With disposing false nothing is released; the null check makes a second Dispose call
        /// return without touching the context again.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;
            if (_context == null)
                return;
            _context.Dispose();
            _context = null;
        }
        #endregion

        /// <summary>
        /// Only marks the entity as Added; the insert runs when the caller saves the context.
        /// </summary>
        public void Add(CompetencyApproval entity)
        {
            _context.CompetencyApprovals.Add(entity);
        }


        /// <summary>
        /// Returns an unexecuted query, so callers can add filters and paging that run in the
        /// database.
        /// </summary>
        public IQueryable<CompetencyApproval> GetAllQueryable()
        {
            return _context.CompetencyApprovals.AsQueryable();
        }

        /// <summary>
        /// Returns null when no approval has this code.
        /// </summary>
        public CompetencyApproval GetById(int competencyApprovalCode)
        {
            return _context.CompetencyApprovals.FirstOrDefault(x => x.CompetencyApprovalCode == competencyApprovalCode);
        }

        public void Edit(CompetencyApproval entity)
        {
            // A row with the incoming code must exist; otherwise original is null and the Entry
            // call below throws.
            var original = _context.CompetencyApprovals.SingleOrDefault(c => c.CompetencyApprovalCode == entity.CompetencyApprovalCode);
            // Audit is a separate reference, so it has to be loaded explicitly before its creation
            // fields can be read.
            _context.Entry(original).Reference(p => p.Audit).Load();

            // Copying the stored creation date and author into the incoming Audit keeps the
            // SetValues call below from replacing them with whatever the caller sent.
            entity.Audit.CreationDate = original.Audit.CreationDate;
            entity.Audit.CreatedBy = original.Audit.CreatedBy;
            // SetValues copies scalar properties only, so the related Audit row needs its own
            // SetValues call on the next line.
            _context.Entry(original).CurrentValues.SetValues(entity);
            _context.Entry(original.Audit).CurrentValues.SetValues(entity.Audit);
        }

        #region Approval signature

        /// <summary>
        /// Unexecuted query over all signature rows for callers to filter.
        /// </summary>
        public IQueryable<CompetencyApprovalSignature> GetApprovalSignatureQueryable()
        {
            return _context.CompetencyApprovalSignatures.AsQueryable();
        }

        /// <summary>
        /// Records one signature step and moves the approval's workflow. With isInverse false,
        /// signing the last step marks the approval Approved, and signing an earlier step sets Turn
        /// to 0 on the step numbered one higher. With isInverse true, the step numbered one lower
        /// gets Turn 0 and Approved 0 and this step gets Turn 1; if no lower step exists, the
        /// approval is Rejected. Example with steps 1 to 3: forward on step 3 approves, forward on
        /// step 2 updates step 3, inverse on step 2 updates step 1, inverse on step 1 rejects.
        /// </summary>
        public void SaveCompetencyApprovalSignature(CompetencyApprovalSignature entity, bool isInverse)
        {
            // Looked up by the signature's own code; later lines dereference it, so a stored
            // signature with this code must exist.
            CompetencyApprovalSignature dbCompetencyApprovalSignature = _context.CompetencyApprovalSignatures.SingleOrDefault(c => c.CompetencyApprovalSignCode == entity.CompetencyApprovalSignCode);

            // The parent approval must exist as well, because its Audit is loaded and written
            // unconditionally.
            CompetencyApproval CompetencyApproval = _context.CompetencyApprovals.SingleOrDefault(c => c.CompetencyApprovalCode == entity.CompetencyApprovalCode);
            _context.Entry(CompetencyApproval).Reference(p => p.Audit).Load();
            // Every signature save, forward or inverse, stamps the approval's modification date
            // and user from the signature.
            CompetencyApproval.Audit.ModificationDate = entity.SignatureDate;
            CompetencyApproval.Audit.ModifiedBy = entity.UserCode;



            if (isInverse)
            {
                // The step before this one, found by StepNumber minus 1 within the same approval.
                CompetencyApprovalSignature NextStep = _context.CompetencyApprovalSignatures.Where(c => c.CompetencyApprovalCode == dbCompetencyApprovalSignature.CompetencyApprovalCode).Where(p => p.StepNumber == dbCompetencyApprovalSignature.StepNumber - 1).FirstOrDefault();

                if (NextStep != null)
                {
                    NextStep.Turn = 0;
                    NextStep.Approved = 0;
                    dbCompetencyApprovalSignature.Turn = 1;
                    // Setting State to Modified flags every column of that row for update, not
                    // only the two changed above.
                    _context.Entry(NextStep).State = EntityState.Modified;
                }
                else
                {
                    //StepNumber 1 Cancel the Competency
                    CompetencyApproval.Status = (int)ApplicationEnums.CompetencyApprovalType.Rejected;
                    // Reached only when no lower step exists, so an inverse signature on the first
                    // step rejects the whole approval.
                    _context.Entry(CompetencyApproval).State = EntityState.Modified;

                }
            }

            else
            if (CompetencyApproval.CompetencyApprovalSignatures.Select(p => p.StepNumber).Max() == dbCompetencyApprovalSignature.StepNumber)
            {
                CompetencyApproval.Status = (int)ApplicationEnums.CompetencyApprovalType.Approved;
                _context.Entry(CompetencyApproval).State = EntityState.Modified;
            }
            else
            {

                // The following step, found by StepNumber plus 1; when none exists, nothing else
                // changes here.
                CompetencyApprovalSignature NextStep = _context.CompetencyApprovalSignatures.Where(c => c.CompetencyApprovalCode == dbCompetencyApprovalSignature.CompetencyApprovalCode).Where(p => p.StepNumber == dbCompetencyApprovalSignature.StepNumber + 1).FirstOrDefault();

                if (NextStep != null)
                {
                    NextStep.Turn = 0;
                    _context.Entry(NextStep).State = EntityState.Modified;
                }

            }
            // Runs after the step logic and copies the incoming signature's scalar values onto the
            // stored row.
            _context.Entry(dbCompetencyApprovalSignature).CurrentValues.SetValues(entity);
        }

        #endregion

        #region hirarchy
        /// <summary>
        /// Returns the employee code that acts as approver for the given user type. Most cases
        /// start from the employee and follow a navigation chain to a ManagerCode. The
        /// division-level roles use hirarchyCode as a DivisionCode when it is non-empty. The
        /// second-manager section cases use otherSectionCode and ignore employeeId. When a query
        /// matches no row, FirstOrDefault yields the projected value's default. Example:
        /// Department_Manager reads employee, then Section, then Department, then ManagerCode.
        /// </summary>
        public int? GetEmployeeMangerCode(int employeeId, int userType, string hirarchyCode = "", string otherSectionCode = "")
        {
            // Starts at 0, but every branch of the switch below assigns a value, so this initial
            // value is never returned.
            int? ManagerCode = 0;
            switch (userType)
            {
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Employees:
                    // For this type the employee is the approver, so the input code is returned
                    // unchanged.
                    ManagerCode = employeeId;
                    break;
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Manager:
                    // Manager of the employee's section.
                    ManagerCode = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.Section.ManagerCode).FirstOrDefault();
                    break;
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.MGR_OTHER:
                    // Manager stored on the employee's extended record rather than on the
                    // organisation structure.
                    ManagerCode = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.EmployeesExtend.ManagerCode).FirstOrDefault();
                    break;
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.emp_EndService:
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Local_TR:
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Hall_Trip:
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Pending:
                    // These types ignore employeeId and take the first security user whose
                    // UserTypeCode equals userType, with no ordering applied.
                    ManagerCode = _context.SecurityUser.Where(w => w.UserTypeCode == userType).Select(a => a.EmployeeCode).FirstOrDefault();
                    break;
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Department_Manager:
                    ManagerCode = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.Section.Department.ManagerCode).FirstOrDefault();
                    break;
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Division_Manager:
                    ManagerCode = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.Section.Department.Division.ManagerCode).FirstOrDefault();
                    break;
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Location_Manager:
                    ManagerCode = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.Location.ManagerCode).FirstOrDefault();
                    break;
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Section_SecondManger:
                    // Uses otherSectionCode rather than the employee, so the caller chooses which
                    // section's manager is returned.
                    ManagerCode = _context.Sections.Where(w => w.SectionCode == otherSectionCode).Select(e => e.ManagerCode).FirstOrDefault();
                    break;
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Department_SecondManger:
                    ManagerCode = _context.Sections.Where(w => w.SectionCode == otherSectionCode).Select(e => e.Department.ManagerCode).FirstOrDefault();
                    break;
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Division_SecondManger:
                    ManagerCode = _context.Sections.Where(w => w.SectionCode == otherSectionCode).Select(e => e.Department.Division.ManagerCode).FirstOrDefault();
                    break;
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Division_Personal_Manager:
                    // A non-empty hirarchyCode selects the division directly; an empty or null one
                    // falls back to the employee's own division through section and department.
                    // The same pattern repeats for each division role below.
                    if (!string.IsNullOrEmpty(hirarchyCode))
                        ManagerCode = _context.Divisions.Where(w => w.DivisionCode == hirarchyCode).Select(e => e.PersonalManagerCode).FirstOrDefault();
                    else
                        ManagerCode = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.Section.Department.Division.PersonalManagerCode).FirstOrDefault();
                    break;
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Human_Resources_Executive:

                    if (!string.IsNullOrEmpty(hirarchyCode))
                        ManagerCode = _context.Divisions.Where(w => w.DivisionCode == hirarchyCode).Select(e => e.HRManagerCode).FirstOrDefault();
                    else
                        ManagerCode = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.Section.Department.Division.HRManagerCode).FirstOrDefault();
                    break;
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Chief_Accountant:

                    if (!string.IsNullOrEmpty(hirarchyCode))
                        ManagerCode = _context.Divisions.Where(w => w.DivisionCode == hirarchyCode).Select(e => e.ChiefAccountantCode).FirstOrDefault();
                    else
                        ManagerCode = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.Section.Department.Division.ChiefAccountantCode).FirstOrDefault();
                    break;
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.FinancialControler:

                    if (!string.IsNullOrEmpty(hirarchyCode))
                        ManagerCode = _context.Divisions.Where(w => w.DivisionCode == hirarchyCode).Select(e => e.FinancialControlerCode).FirstOrDefault();
                    else
                        ManagerCode = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.Section.Department.Division.FinancialControlerCode).FirstOrDefault();
                    break;
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.General_Manager:

                    if (!string.IsNullOrEmpty(hirarchyCode))
                        ManagerCode = _context.Divisions.Where(w => w.DivisionCode == hirarchyCode).Select(e => e.GeneralManagerCode).FirstOrDefault();
                    else
                        ManagerCode = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.Section.Department.Division.GeneralManagerCode).FirstOrDefault();
                    break;
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Government_Relations_Officer:

                    if (!string.IsNullOrEmpty(hirarchyCode))
                        ManagerCode = _context.Divisions.Where(w => w.DivisionCode == hirarchyCode).Select(e => e.GovernmentRelationsOfficer).FirstOrDefault();
                    else
                        ManagerCode = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.Section.Department.Division.GovernmentRelationsOfficer).FirstOrDefault();
                    break;
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Director_of_Human_Resources:

                    if (!string.IsNullOrEmpty(hirarchyCode))
                        ManagerCode = _context.Divisions.Where(w => w.DivisionCode == hirarchyCode).Select(e => e.DirectorOfHumanResourcesCode).FirstOrDefault();
                    else
                        ManagerCode = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.Section.Department.Division.DirectorOfHumanResourcesCode).FirstOrDefault();
                    break;

                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Org4:
                    // Two queries: first the employee's Org4Code, then that unit's manager. If the
                    // employee is not found, the second query searches for the default code. Org5
                    // to Org9, general type and project follow the same pattern.
                    var org4Code = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.Org4Code).FirstOrDefault();
                    ManagerCode = _context.Org4.Where(w => w.Org4Code == org4Code).Select(e => e.ManagerCode).FirstOrDefault();
                    break;
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Org5:
                    var org5Code = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.Org5Code).FirstOrDefault();
                    ManagerCode = _context.Org5.Where(w => w.Org5Code == org5Code).Select(e => e.ManagerCode).FirstOrDefault();
                    break;
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Org6:
                    var org6Code = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.Org6Code).FirstOrDefault();
                    ManagerCode = _context.Org6.Where(w => w.Org6Code == org6Code).Select(e => e.ManagerCode).FirstOrDefault();
                    break;

                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Org7:
                    var org7Code = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.Org7Code).FirstOrDefault();
                    ManagerCode = _context.Org7.Where(w => w.Org7Code == org7Code).Select(e => e.ManagerCode).FirstOrDefault();
                    break;

                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Org8:
                    var org8Code = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.Org8Code).FirstOrDefault();
                    ManagerCode = _context.Org8.Where(w => w.Org8Code == org8Code).Select(e => e.ManagerCode).FirstOrDefault();
                    break;

                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Org9:
                    var org9Code = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.Org9Code).FirstOrDefault();
                    ManagerCode = _context.Org9.Where(w => w.Org9Code == org9Code).Select(e => e.ManagerCode).FirstOrDefault();
                    break;
                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Employees_GeneralType:
                    var generalTypeCode = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.GeneralTypeCode).FirstOrDefault();
                    ManagerCode = _context.GeneralTypes.Where(w => w.GeneralTypeCode == generalTypeCode).Select(e => e.ManagerCode).FirstOrDefault();
                    break;

                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Project:
                    var projectCode = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.ProjectCode).FirstOrDefault();
                    ManagerCode = _context.Projects.Where(w => w.ProjectCode == projectCode).Select(e => e.ManagerCode).FirstOrDefault();
                    break;

                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.Location_SecondManger:
                    // Reads ManagerCode2 from the employee's section.
                    ManagerCode = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.Section.ManagerCode2).FirstOrDefault();
                    break;

                case (int)SharedKernel.PMS.ApplicationEnums.UsersType.MGR_OTHER2:
                    // Second manager field on the employee's extended record.
                    ManagerCode = _context.Employees.Where(w => w.EmployeeCode == employeeId).Select(e => e.EmployeesExtend.ManagerCode2).FirstOrDefault();
                    break;
                default:
                    // Unlisted types above Date_br are treated like the security-user cases above;
                    // any other unlisted value returns employeeId itself.
                    if (userType > (int)SharedKernel.PMS.ApplicationEnums.UsersType.Date_br)
                    {

                        ManagerCode = _context.SecurityUser.Where(w => w.UserTypeCode == userType).Select(a => a.EmployeeCode).FirstOrDefault();
                    }
                    else
                        ManagerCode = employeeId;
                    break;
            }

            return ManagerCode;
        }
        #endregion
    }
}
