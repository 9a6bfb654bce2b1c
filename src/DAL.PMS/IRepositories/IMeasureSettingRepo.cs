/*
 * Contract for a disposable measure-setting repository over T: single-row CRUD by int code, reads
 * as IQueryable or IEnumerable, an IEnumerable read taking optional measure type and category
 * codes, and a paged search from SearchMeasureSettingDto returning PagingResult. It also reads a
 * setting's employees and manages its MeasureSettingAssignation rows: read them, save a list,
 * remove one by id, and list their codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.PMS.Entities;
using DAL.PMS.Model;
using DALTATO.ExtensionMethods.Paging;

namespace DAL.PMS.IRepositories
{
    public interface IMeasureSettingRepo<T> : IDisposable
    {
        void Add(T entity);
        void Edit(T entity);
        IQueryable<T> GetAllQueryable();
        IEnumerable<T> GetAll();
        IEnumerable<T> GetAll(int? measureTypeCode, int? measureCategoryCode);
        PagingResult<T> GetAllSearch(SearchMeasureSettingDto search);
        T GetById(int code);
        IEnumerable<MeasureSettingEmployee> GetMeasureSettingEmployees(int id);
        void Remove(T entity);
        IEnumerable<MeasureSettingAssignation> GetMeasureSettingAssignation(int measureSettingCode);
        void SaveMeasureSettingAssignation(List<MeasureSettingAssignation> entityList);
        void RemoveMeasureSettingAssignation(int id);
        List<int> GetMeasureSettingAssignationCodes(int measureSettingCode);
    }
}
