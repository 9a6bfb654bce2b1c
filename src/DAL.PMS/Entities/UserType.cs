/*
 * User type record with optional names, a HaveEmployee flag and an organization category code,
 * plus a required IsVisible flag.
 */
namespace DAL.PMS.Entities
{
    public class UserType
    {
        public int UserTypeCode { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public bool? HaveEmployee { get; set; }
        public int? OrganizationCategoryCode { get; set; }
        public bool IsVisible { get; set; }
    }
}
