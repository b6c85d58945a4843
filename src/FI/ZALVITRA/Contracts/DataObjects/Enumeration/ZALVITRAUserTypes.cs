/*
 * User types from read-only at 0 up to super administrator at 3.
 */
namespace FI.ZALVITRA.Contracts.DataObjects.Enumeration
{
    /// <summary>
    /// FIC用户类型
    /// </summary>
    public enum ZALVITRAUserTypes
    {
        Readonly    = 0,
        Common      = 1,
        Admin       = 2,
        SuperAdmin  = 3
    }
}
