/*
 * Turns a query into one page plus the total row count, running two queries; PageNumber is
 * 1-based, so page 3 of size 10 skips 20 rows.
 */
using System.Linq;

namespace DALTATO.ExtensionMethods.Paging
{
    public static class PagingExtensions
    {
        public static PagingResult<T> ToPagingResult<T>(this IQueryable<T> query, PagingRequest request)
        {
            return new PagingResult<T>
            {
                TotalCount = query.Count(),
                Items = query.Skip((request.PageNumber - 1) * request.PageSize).Take(request.PageSize).ToList()
            };
        }
    }
}
