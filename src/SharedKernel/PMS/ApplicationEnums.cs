/*
 * Groups two enums with explicit int values, one for user types and one for competency approval
 * outcomes.
 */
namespace SharedKernel.PMS
{
    public static class ApplicationEnums
    {
        /// <summary>
        /// The values are explicit and not contiguous (1 to 20, 30 to 37, 41, 42 and 50), so stored
        /// numbers must be matched by value, never by position.
        /// </summary>
        public enum UsersType
        {
            Manager = 1,
            MGR_OTHER = 2,
            Employees = 3,
            emp_EndService = 4,
            Local_TR = 5,
            Hall_Trip = 6,
            Pending = 7,
            Section_SecondManger = 8,
            Department_SecondManger = 9,
            Division_SecondManger = 10,
            Division_Personal_Manager = 11,
            Human_Resources_Executive = 12,
            Chief_Accountant = 13,
            FinancialControler = 14,
            General_Manager = 15,
            Department_Manager = 16,
            Division_Manager = 17,
            Location_Manager = 18,
            Government_Relations_Officer = 19,
            Director_of_Human_Resources = 20,
            Org4 = 30,
            Org5 = 31,
            Org6 = 32,
            Org7 = 33,
            Org8 = 34,
            Org9 = 35,
            Employees_GeneralType = 36,
            Project = 37,
            Location_SecondManger = 41,
            MGR_OTHER2 = 42,
            Date_br = 50
        }

        /// <summary>
        /// Approved is 1 and Rejected is 2; no member is 0, so a default value is neither.
        /// </summary>
        public enum CompetencyApprovalType
        {
            Approved = 1,
            Rejected = 2
        }
    }
}
