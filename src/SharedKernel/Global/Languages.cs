/*
 * Defines Arabic as 1 and English as 2; no member is 0, so default(Languages) matches neither
 * language.
 */
namespace SharedKernel.Global
{
    public enum Languages
    {
        Arabic = 1,
        English = 2
    }
}
