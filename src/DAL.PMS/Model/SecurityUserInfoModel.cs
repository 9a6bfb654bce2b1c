/*
 * Security user with a user name and department and position display names.
 */
namespace DAL.PMS.Model
{
    public class SecurityUserInfoModel
    {
        public int SecurityUserCode { get; set; }
        public string UserName { get; set; }

        public string DepartmentName { get; set; }
        public string PositionName { get; set; }
    }
}
