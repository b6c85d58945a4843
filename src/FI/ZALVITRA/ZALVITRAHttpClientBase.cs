/*
 * Base for the service clients. It registers the contract types once per process, copies the
 * shared settings from ZALVITRAClientContent when an instance is built, and supplies a compressing
 * HTTP channel for each call.
 */
using Foresight.ServiceModel;
using Foresight.Arithmetics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Foresight.Net;
using System.Threading;
using Foresight.Service;
using FI.ZALVITRA.Contracts;

namespace FI.ZALVITRA
{
    public abstract class ZALVITRAHttpClientBase : ServiceClientBase
    {
        /// <summary>
        /// Runs once, before the first instance of any derived client is created or a static member
        /// is used, so type registration always precedes the first request.
        /// </summary>
        static ZALVITRAHttpClientBase()
        {
            FI.ZALVITRA.Contracts.DataContractTypes.RegisterKnownTypes();
        }

        /// <summary>
        /// Builds a new channel on every call and replaces the channel's built-in timeout of 20
        /// with this client's Timeout.
        /// </summary>
        protected override INetChannel GetNetChannel()
        {
            ZALVITRANetChannel channel = new ZALVITRANetChannel(this.ServiceAddress);
            channel.Timeout = this.Timeout;
            return channel;
        }

        public ZALVITRAHttpClientBase()
        {
            DataFormat = DataTransFormat.Binary;
            this.LanguageID = ZALVITRAClientContent.LanguageID;
            this.ClientType = ZALVITRAClientContent.ClientType;
            this.CurrentUserIID = ZALVITRAClientContent.CurrentUserIID;
            this.LoginSessionID = ZALVITRAClientContent.LoginSessionID;
            this.ServiceAddress = ZALVITRAClientContent.ServiceAddress;
            this.AppName = ZALVITRAClientContent.AppName;
        }

        /// <summary>
        /// Same as the parameterless constructor, except that the address comes from the argument
        /// instead of the shared ServiceAddress.
        /// </summary>
        public ZALVITRAHttpClientBase(string serviceaddress)
        {
            DataFormat = DataTransFormat.Binary;
            this.LanguageID = ZALVITRAClientContent.LanguageID;
            this.ClientType = ZALVITRAClientContent.ClientType;
            this.CurrentUserIID = ZALVITRAClientContent.CurrentUserIID;
            this.LoginSessionID = ZALVITRAClientContent.LoginSessionID;
            this.ServiceAddress = serviceaddress;
            this.AppName = ZALVITRAClientContent.AppName;
        }
    }
}
