/*
 * Holds a list of items together with a separate int total count.
 */
using System.Collections.Generic;

namespace DALTATO.ExtensionMethods.Paging
{
    public class PagingResult<T>
    {
        public List<T> Items { get; set; }
        public int TotalCount { get; set; }
    }
}
