/*
 * Describes a level keyed only by a byte code, so codes range from 0 to 255.
 */
namespace SharedKernel.Global.Entities
{
    public class Level
    {
        public byte LevelCode { get; set; }
    }
}
