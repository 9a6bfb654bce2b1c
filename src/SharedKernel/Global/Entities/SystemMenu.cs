/*
 * Describes a menu entry keyed by an int code, with optional names.
 */
namespace SharedKernel.Global.Entities
{
    public class SystemMenu
    {
        public int SystemMenuCode { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
    }
}
