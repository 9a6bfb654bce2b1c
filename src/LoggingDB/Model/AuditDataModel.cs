/*
 * Holds one audit row: the columns that Log inserts into AuditData, plus the EF Core entry the row
 * was built from.
 */
using System;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace LoggingDB.Model
{
    public class AuditDataModel
    {
        public string TableName { get; set; }
        public string Action { get; set; }
        public string KeyValues { get; set; }
        public string OldValues { get; set; }
        public string NewValues { get; set; }
        public DateTime ActionDate { get; set; }
        public string IPAddress { get; set; }
        public int UserCode { get; set; }
        public string UserNameWin { get; set; }
        public string UserDescription { get; set; }
        public string UserDescriptionAr { get; set; }
        public int MenuCode { get; set; }
        public string MenuDescription { get; set; }
        public string MenuDescriptionAr { get; set; }
        /// <summary>
        /// Internal, so only LoggingDB sets it; Log reads key values and current values from it
        /// after GetLogEntries, and it has no column in the insert.
        /// </summary>
        internal EntityEntry Entry { get; set; }
    }
}
