/*
 * Holds process-wide client settings in mutable static fields and builds service clients that
 * start from them. A new client first receives these values in the ZALVITRAHttpClientBase
 * constructor. The factory methods then assign the same values again, and the overload taking an
 * address replaces ServiceAddress after construction.
 */
using System;
using Foresight.ServiceModel;
using Foresight.Service;
using FI.ZALVITRA.Contracts;
using FI.ZALVITRA.Contracts.DataObjects;

namespace FI.ZALVITRA
{    
    public static class ZALVITRAClientContent
    {
        public static string LanguageID = "en-us";

        public static StyleInfo CurrentStyle = null;

        public static ClientTypes ClientType = ClientTypes.Silverlight;

        public static string CurrentUserIID = string.Empty;
        
        public static string LoginSessionID = string.Empty;

        public static string ServiceAddress = string.Empty;
       
        public static string AppName = "ZALVITRA Mobile";

        public static string WorkingCompanyID = string.Empty;

        /// <summary>
        /// The factory methods and the base constructor do not copy ServerTimeOffset,
        /// WorkingCompanyID or CurrentStyle into clients.
        /// </summary>
        public static Int32 ServerTimeOffset = 0;

        /// <summary>
        /// Repeats the copies done by the ZALVITRAHttpClientBase constructor, so values set here win if
        /// the statics change between construction steps.
        /// </summary>
        public static T CreateServiceClient<T>() where T :ZALVITRAHttpClientBase, new()
        {
            T t = new T();
            t.LanguageID = LanguageID;
            t.ClientType = ClientType;
            t.LoginSessionID = LoginSessionID;
            t.ServiceAddress = ServiceAddress;
            t.AppName = AppName;
            t.CurrentUserIID = CurrentUserIID;
            return t;
        }

        /// <summary>
        /// The new() constraint only allows the parameterless constructor, so the given address is
        /// applied by property assignment after the base constructor has already set the static
        /// ServiceAddress.
        /// </summary>
        public static T CreateServiceClient<T>(string serviceaddress) where T : ZALVITRAHttpClientBase, new()
        {
            T t = new T();
            t.LanguageID = LanguageID;
            t.ClientType = ClientType;
            t.LoginSessionID = LoginSessionID;
            t.ServiceAddress = serviceaddress;
            t.AppName = AppName;
            t.CurrentUserIID = CurrentUserIID;
            return t;
        }


        public static ZALVITRAQueryClient CreateZALVITRAQueryClient()
        {
            return CreateServiceClient<ZALVITRAQueryClient>();
        }

        public static ZALVITRAMobileQueryClient CreateZALVITRAMobileQueryClient()
        {
            return CreateServiceClient<ZALVITRAMobileQueryClient>();
        }
    }
}
