/*
 * Security user with a user name, department code, position code and position name.
 */
namespace DAL.PMS.Model
{
    public class SecurityUserCustomModel
    {
        public int SecurityUserCode { get; set; }
        public string UserName { get; set; }

        public string DepartmentCode { get; set; }
        public string PositionCode { get; set; }
        public string PositionName { get; set; }
    }
}
