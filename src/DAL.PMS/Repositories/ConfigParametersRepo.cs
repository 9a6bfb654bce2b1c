/*
 * Reads one configuration value by key with a Dapper query on the EF Core context's connection
 * string, and disposes the context it was given when it is disposed.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.IRepositories;
using DALTATO.Dapper;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

namespace DAL.PMS.Repositories
{
    public class ConfigParametersRepo : IConfigParametersRepo
    {
        private PMSContext _context;
        public ConfigParametersRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only the explicit Dispose path releases the context; clearing the field makes any later
        /// Dispose return early.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            if (_context == null)
                return;

            _context.Dispose();
            _context = null;
        }

        /// <summary>
        /// Formats the key into the ConfigParametersKeys query template and returns the first
        /// value, or null when no row comes back; the query runs on a new connection, not on the
        /// context's.
        /// </summary>
        public string GetConfigParameterValueByKey(string key)
        {
            return DapperDataLayer.Query<string>(_context.Database.GetConnectionString(), string.Format(ConfigParametersKeys.QueryGetConfigParameterValueByKey, key)).FirstOrDefault();
        }
    }
}
