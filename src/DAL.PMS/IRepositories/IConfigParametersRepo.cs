/*
 * Contract that reads one configuration value, as a string, by its key.
 */
using System;

namespace DAL.PMS.IRepositories
{
    public interface IConfigParametersRepo : IDisposable
    {
        string GetConfigParameterValueByKey(string key);
    }
}
