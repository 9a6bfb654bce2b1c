/*
 * Carries a page number and a page size as plain settable ints, with no range checks.
 */
namespace DALTATO.ExtensionMethods.Paging
{
    public class PagingRequest
    {
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
