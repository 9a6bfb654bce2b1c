/*
 * Describes a position keyed by a string code, with two optional names.
 */
namespace SharedKernel.Global.Entities
{
    public class Position
    {
        public string PositionCode { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
    }
}
