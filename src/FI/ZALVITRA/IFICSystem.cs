/*
 * Interface with two calls: a connection test that returns a bool, and a query that returns
 * ZALVITRAServerInfo.
 */
using System.Windows;
using FI.ZALVITRA.Contracts;
using Foresight.ServiceModel;
using FI.ZALVITRA.Contracts.DataObjects.Chart;
using Foresight;

namespace FI.ZALVITRA
{
    /// <summary>
    /// FIC对象系统信息
    /// </summary>
    public interface IFICSystem
    {
        bool TestConnection();

        ZALVITRAServerInfo GetServerInformation();
    }
}
