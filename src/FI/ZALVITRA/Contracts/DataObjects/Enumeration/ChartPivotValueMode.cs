namespace FI.ZALVITRA.Contracts.DataObjects.Enumeration
{
    /// <summary>
    /// 图形的ATT  用来标识取值方式
    /// </summary>
    public enum ChartPivotValueMode
    {
        //从数据表中获取
        FromField       = 0,
        //从用户输入框中获取
        FromInput       = 1,
        //从表达式中获取
        FromCondition   = 2
    };
}
