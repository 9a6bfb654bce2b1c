/*
 * A notification with a subject, body, creator, creation date, an optional entity code, a URL and
 * a closed flag. Each recipient is a NotificationUser row in NotificationUsers.
 */
using System.Collections.Generic;
using System;

namespace DAL.PMS.Entities
{
    public class Notification
    {
        /// <summary>
        /// Starts NotificationUsers as an empty list, so recipients can be added to a new
        /// notification without a null check.
        /// </summary>
        public Notification()
        {
            NotificationUsers = new List<NotificationUser>();
        }

        public int NotificationCode { get; set; }
        public int NotificationTypeCode { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public int? EntityCode { get; set; }
        public string NotificationUrl { get; set; }
        public bool IsClosed { get; set; }

        #region Relations
        public virtual List<NotificationUser> NotificationUsers { get; set; }
        #endregion
    }
}
