/*
 * Wraps the outcome of a service call (error code, message, detail and a result object of any
 * type) for JSON or XML transport. The XML writer adds a "VER" element holding format version 0,
 * which the reader skips like any other unmatched name. Result is written only when present and is
 * read back through the base class's object deserializer.
 */
using System;
using System.Xml.Linq;
using Foresight.ServiceModel;
using Newtonsoft.Json;


namespace FI.ZALVITRA.Contracts
{
    [JsonObject]
    public class ZALVITRANetResponseObject : DataTransferObject2
    {
        private const byte VER = 0;

        [JsonProperty]
        public uint ErrorCode;
        [JsonProperty]
        public String ErrorMessage = string.Empty;
        [JsonProperty]
        public String ErrorDetail = string.Empty;
        [JsonProperty]
        public Object Result;

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement childNode in node.Elements())
            {
                string elementName = childNode.Name.ToString();
                if (IsEqual(elementName, "ErrorCode"))
                {
                    // Convert.ToUInt32 throws OverflowException on a negative value or one above
                    // uint.MaxValue, and FormatException on text that is not numeric.
                    ErrorCode = Convert.ToUInt32(childNode.Value);
                }
                else if (IsEqual(elementName, "ErrorMessage"))
                {
                    ErrorMessage = childNode.Value;
                }
                else if (IsEqual(elementName, "ErrorDetail"))
                {
                    ErrorDetail = childNode.Value;
                }
                else if (IsEqual(elementName, "Result"))
                {
                    Result = DeserializeObject(childNode);
                }
            }
        }
        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());
            WriteInteger(node, "ErrorCode", ErrorCode);
            WriteString(node, "ErrorMessage", ErrorMessage);
            WriteString(node, "ErrorDetail", ErrorDetail);
            // Without a Result element, the reader leaves Result null.
            if (Result != null)
            {
                SerializeObject(node, "Result", Result);
            }
        }
    }
}
