/*
 * Describes a location keyed by a byte code, with an optional manager code.
 */
namespace SharedKernel.Global.Entities
{
    public class Location
    {
        public byte LocationCode { get; set; }
        public int? ManagerCode { get; set; }
    }
}
