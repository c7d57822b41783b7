/*
 * Numbers laser product types 0 to 5; Gen4, at zero, is the default.
 */
namespace SelraTo.Laser
{
    // Laser product types
    public enum LaserType
    {
        Gen4 = 0,
        Gen5 = 1,
        Gen6 = 2,
        Gen0681 = 3,
        Gen5b = 4,
        NotSupported = 5
    }
}
