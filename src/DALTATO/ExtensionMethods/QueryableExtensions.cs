/*
 * Adds WhereIf, which applies the predicate only when the condition is true; for example,
 * WhereIf(code > 0, e => e.Code == code) leaves the query unfiltered when code is 0.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace DALTATO.ExtensionMethods
{
    public static class QueryableExtensions
    {
        public static IQueryable<T> WhereIf<T>(this IQueryable<T> query, bool condition, Expression<Func<T, bool>> predicate)
        {
            return condition ? query.Where(predicate) : query;
        }
    }
}
