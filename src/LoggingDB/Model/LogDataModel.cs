/*
 * Carries the values one log entry records: IP address, user and menu codes, Windows user name,
 * and user and menu descriptions each with an Ar variant.
 */
namespace LoggingDB.Model
{
    public class LogDataModel
    {
        public string IPAddress { get; set; }
        public int UserCode { get; set; }
        public int MenuCode { get; set; }
        public string UserNameWin { get; set; }
        public string UserDescription { get; set; }
        public string UserDescriptionAr { get; set; }
        public string MenuDescription { get; set; }
        public string MenuDescriptionAr { get; set; }
    }
}
