/*
 * Builds audit records from EF Core change-tracker entries and writes them to an AuditData table
 * with Dapper. GetLogEntries has to run while the entries still show their pending state, because
 * it captures the action and the old and new values at that moment. Log runs later and reads the
 * primary key, and for added rows the new values, from the same entries again. CopyObject
 * separately copies same-named public members between two objects by reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using Dapper;
using DALTATO.Dapper;
using LoggingDB.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace LoggingDB
{
    public class AuditingDataRepository
    {
        private readonly string _connectionString;

        public AuditingDataRepository(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// For each public instance member of TTarget, looks for a source field or property with
        /// the same name; members with no match and read-only target properties are skipped. Values
        /// are assigned without conversion, so matched members need compatible types.
        /// </summary>
        public void CopyObject<TSource, TTarget>(TSource source, ref TTarget target)
        {
            foreach (MemberInfo member in typeof(TTarget).GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                MemberInfo from = typeof(TSource).GetMember(member.Name, MemberTypes.Field | MemberTypes.Property, BindingFlags.Public | BindingFlags.Instance).FirstOrDefault();
                if (from == null)
                    continue;
                object value = from is FieldInfo field ? field.GetValue(source) : ((PropertyInfo)from).GetValue(source);
                if (member is FieldInfo targetField)
                    targetField.SetValue(target, value);
                else if (member is PropertyInfo targetProperty && targetProperty.CanWrite)
                    targetProperty.SetValue(target, value);
            }
        }

        public List<AuditDataModel> GetLogEntries(List<EntityEntry> entries, LogDataModel logData)
        {
            // ActionDate is local time, read once per entry; OldValues is null for added entries
            // and NewValues is null for deleted ones, so an insert records no before-image and a
            // delete records no after-image.
            return entries.Select(entry => new AuditDataModel
            {
                Entry = entry,
                TableName = entry.Metadata.GetTableName(),
                Action = entry.State.ToString(),
                OldValues = entry.State == EntityState.Added ? null : Values(entry, p => p.OriginalValue),
                NewValues = entry.State == EntityState.Deleted ? null : Values(entry, p => p.CurrentValue),
                ActionDate = DateTime.Now,
                IPAddress = logData.IPAddress,
                UserCode = logData.UserCode,
                UserNameWin = logData.UserNameWin,
                UserDescription = logData.UserDescription,
                UserDescriptionAr = logData.UserDescriptionAr,
                MenuCode = logData.MenuCode,
                MenuDescription = logData.MenuDescription,
                MenuDescriptionAr = logData.MenuDescriptionAr
            }).ToList();
        }

        /// <summary>
        /// Compares the saved Action text rather than entry.State, because the state may have
        /// changed since GetLogEntries ran; for added rows NewValues is rebuilt so that values set
        /// in between, such as keys assigned on save, are included.
        /// </summary>
        public void Log(List<AuditDataModel> entries)
        {
            foreach (AuditDataModel entry in entries)
            {
                // Joins the primary key values with commas, so a key of (3, 7) gives 3,7.
                entry.KeyValues = string.Join(",", entry.Entry.Properties.Where(p => p.Metadata.IsPrimaryKey()).Select(p => p.CurrentValue));
                if (entry.Action == EntityState.Added.ToString())
                    entry.NewValues = Values(entry.Entry, p => p.CurrentValue);
            }

            using (IDbConnection connection = DapperDataLayer.ConnectionFactory(_connectionString))
            {
                // Dapper runs the insert once per list element and binds each named parameter to
                // the model property with the same name.
                connection.Execute("INSERT INTO AuditData (TableName, Action, KeyValues, OldValues, NewValues, ActionDate, IPAddress, UserCode, UserNameWin, UserDescription, UserDescriptionAr, MenuCode, MenuDescription, MenuDescriptionAr) " +
                    "VALUES (@TableName, @Action, @KeyValues, @OldValues, @NewValues, @ActionDate, @IPAddress, @UserCode, @UserNameWin, @UserDescription, @UserDescriptionAr, @MenuCode, @MenuDescription, @MenuDescriptionAr)", entries);
            }
        }

        /// <summary>
        /// Serializes every property of the entry as a JSON object of name to value, such as
        /// {"Id":5,"Name":"A"}, using the original or current value as the caller chooses.
        /// </summary>
        private static string Values(EntityEntry entry, Func<PropertyEntry, object> value)
        {
            return JsonSerializer.Serialize(entry.Properties.ToDictionary(p => p.Metadata.Name, value));
        }
    }
}
