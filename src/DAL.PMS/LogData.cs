/*
 * Carries audit details for one user action. The factory copies the caller's identity and menu
 * fields only when auditing is enabled.
 */
namespace DAL.PMS;

public class LogData
{
    public string IPAddress;
    public int UserCode;
    public int MenuCode;
    public string UserNameWin;
    public string UserDescription;
    public string UserDescriptionAr;
    public string MenuDescription;
    public string MenuDescriptionAr;
    public string Remarks;
    public string RemarksAr;
    public bool IsAuditingDataEnabled;
    public static LogData CreateLogData(string iPAddress, int userCode, int menuCode, string userNameWin, bool IsAuditingDataEnabled)
    {
        if (IsAuditingDataEnabled)
        {
            return new LogData { IPAddress = iPAddress, UserCode = userCode, MenuCode = menuCode, UserNameWin = userNameWin, IsAuditingDataEnabled = IsAuditingDataEnabled };
        }
        // With auditing off, every other field keeps its default: strings are null and the user
        // and menu codes are zero.
        return new LogData { IsAuditingDataEnabled = IsAuditingDataEnabled };
    }
}
