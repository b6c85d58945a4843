/*
 * Layout docking sides: left, top, right and bottom, numbered 0 to 3.
 */
namespace FI.ZALVITRA.Contracts.DataObjects.Enumeration
{
    /// <summary>
    /// 布局时用的枚举
    /// </summary>
    public enum Dock
    {
        Left    = 0,

        Top     = 1,

        Right   = 2,

        Bottom  = 3
    }
}
