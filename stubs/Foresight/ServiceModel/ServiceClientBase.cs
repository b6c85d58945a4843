// Stand-in for the maker's framework (Foresight.ServiceModel), which cannot be had here; written from
// its callers in src/: a remote call is a request envelope sent through the client's channel as UTF-8
// XML, answered by a reply envelope.
using System;
using System.Text;
using System.Xml.Linq;
using Foresight.Net;

namespace Foresight.ServiceModel
{
    public abstract class ServiceClientBase
    {
        public abstract string ServiceTypeClassName { get; }

        public DataTransFormat DataFormat { get; set; }
        public string LanguageID { get; set; }
        public ClientTypes ClientType { get; set; }
        public string CurrentUserIID { get; set; }
        public string LoginSessionID { get; set; }
        public string ServiceAddress { get; set; }
        public string AppName { get; set; }

        /// <summary>
        /// Seconds.
        /// </summary>
        public int Timeout { get; set; } = 60;

        protected abstract INetChannel GetNetChannel();

        /// <summary>
        /// Calls <paramref name="method"/> of the service with the arguments in order; an error reply
        /// throws with its message.
        /// </summary>
        protected T Invoke_<T>(string method, params object[] args)
        {
            NetRequestObject request = new NetRequestObject
            {
                LoginIID = CurrentUserIID,
                SessionID = LoginSessionID,
                LanguageID = LanguageID,
                AppName = AppName,
                ServiceType = ServiceTypeClassName,
                MethodName = method,
                Parameters = args
            };
            byte[] reply = GetNetChannel().Invoke(Encoding.UTF8.GetBytes(request.ToXml().ToString(SaveOptions.DisableFormatting)));
            NetResponseObject response = new NetResponseObject();
            response.FillFromXml(XDocument.Parse(Encoding.UTF8.GetString(reply)).Root);
            if (response.ErrorCode != 0)
            {
                throw new InvalidOperationException(response.ErrorMessage);
            }
            return response.Result == null ? default(T) : (T)response.Result;
        }

        protected void Invoke_(string method, params object[] args)
        {
            Invoke_<object>(method, args);
        }
    }

    /// <summary>
    /// The request envelope, written with the elements that the service reads.
    /// </summary>
    public class NetRequestObject : DataTransferObject2
    {
        public string LoginIID, SessionID, LanguageID, AppName, ServiceType, MethodName;
        public object[] Parameters;

        protected override void OnXmlSerialize(XElement node)
        {
            WriteString(node, "LoginIID", LoginIID);
            WriteString(node, "SessionID", SessionID);
            WriteString(node, "LanguageID", LanguageID);
            WriteString(node, "AppName", AppName);
            WriteString(node, "ServiceType", ServiceType);
            WriteString(node, "MethodName", MethodName);
            XElement parameters = new XElement("Parameters");
            node.Add(parameters);
            foreach (object item in Parameters ?? new object[0])
            {
                SerializeObject(parameters, "object", item);
            }
        }
    }

    /// <summary>
    /// The reply envelope, read from the elements that the service writes.
    /// </summary>
    public class NetResponseObject : DataTransferObject2
    {
        public uint ErrorCode;
        public string ErrorMessage;
        public object Result;

        protected override void OnXmlDeserialize(XElement node)
        {
            foreach (XElement child in node.Elements())
            {
                string name = child.Name.ToString();
                if (IsEqual(name, "ErrorCode"))
                    ErrorCode = Convert.ToUInt32(child.Value);
                else if (IsEqual(name, "ErrorMessage"))
                    ErrorMessage = child.Value;
                else if (IsEqual(name, "Result"))
                    Result = DeserializeObject(child);
            }
        }
    }
}
