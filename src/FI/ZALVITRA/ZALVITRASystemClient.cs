/*
 * Client for the IFICSystem service. Its two operations, server information and a connection test,
 * go through Invoke_ with no arguments. Like the other clients, it reports the interface's full
 * name through ServiceTypeClassName.
 */
using Foresight.ServiceModel;
using Foresight.Arithmetics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Foresight.Net;
using Foresight.Service;
using FI.ZALVITRA.Contracts;
using FI.ZALVITRA.Contracts.DataObjects;
using Foresight.Data;
using FI.ZALVITRA.Contracts.Service;

namespace FI.ZALVITRA
{
    public sealed class ZALVITRASystemClient : ZALVITRAHttpClientBase, IFICSystem
    {
        /// <summary>
        /// Computed once from the IFICSystem interface's FullName.
        /// </summary>
        static readonly string SVC_TYPE = typeof(IFICSystem).FullName;

        public ZALVITRASystemClient()
        {
        }

        public ZALVITRASystemClient(string serviceaddress)
            : base(serviceaddress)
        {
        }


        public override string ServiceTypeClassName
        {
            get { return SVC_TYPE; }
        }

        #region IFICSystem Members

        public ZALVITRAServerInfo GetServerInformation()
        {
            return base.Invoke_<ZALVITRAServerInfo>("GetServerInformation");
        }

        public bool TestConnection()
        {
            return base.Invoke_<bool>("TestConnection");
        }

        #endregion
    }
}
