/*
 * Contract for the assignation rows of one measure setting. It loads them or just their codes,
 * saves a list, and removes one by id.
 */
using System;
using System.Collections.Generic;

namespace DAL.PMS.IRepositories
{
    public interface IMeasureSettingAssignationRepo<T> : IDisposable
    {
        IEnumerable<T> GetMeasureSettingAssignation(int measureSettingCode);
        void SaveMeasureSettingAssignation(List<T> entityList);
        void RemoveMeasureSettingAssignation(int id);
        List<int> GetMeasureSettingAssignationCodes(int measureSettingCode);
    }
}
