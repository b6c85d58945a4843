/*
 * Sort direction for a layout: none, ascending or descending, numbered 0 to 2.
 */
namespace FI.ZALVITRA.Contracts.DataObjects.Enumeration
{
    public enum EMLayoutSort
    {
        None = 0,

        Asc = 1,

        Desc = 2
    }
}
