/*
 * One recipient's state for a notification: the user code, the read, opened and action-taken
 * flags, and a nullable ReadingDate.
 */
using System;

namespace DAL.PMS.Entities
{
    public class NotificationUser
    {
        public int NotificationUserCode { get; set; }
        public int NotificationCode { get; set; }
        public int UserCode { get; set; }
        public bool IsReaded { get; set; }
        public bool IsOpened { get; set; }
        public bool ActionTaken { get; set; }
        public DateTime? ReadingDate { get; set; }

        #region Relations
        public virtual Notification Notification { get; set; }
        #endregion
    }
}
