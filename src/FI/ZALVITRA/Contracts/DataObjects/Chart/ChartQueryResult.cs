/*
 * Returns the outcome of a chart query: a numeric error code, an error message and a payload of
 * any type. These are written as XML children and read back by name. The payload goes through the
 * base class's SerializeObject and DeserializeObject rather than being written as plain text.
 */
using Foresight.ServiceModel;
using System;
using Foresight.Data;
using System.Xml.Linq;
using Foresight.Serialization;
using Foresight;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    [JsonObject]
    public sealed class ChartQueryResult : DataTransferObject2
    {
        private const byte VER = 1;

        [JsonProperty]
        public uint ErrorCode;

        [JsonProperty]
        public string ErrorMessage;


        [JsonProperty]
        public object Data;
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement item in node.Elements())
            {
                string itemName = item.Name.ToString();
                if (IsEqual(itemName, "ErrorCode"))
                {
                    // Convert.ToUInt32 throws FormatException on empty text, and OverflowException
                    // on a negative or too-large number.
                    this.ErrorCode = Convert.ToUInt32(item.Value);
                }
                else if (IsEqual(itemName, "ErrorMessage"))
                {
                    this.ErrorMessage = item.Value;
                }
                else if (IsEqual(itemName, "Data"))
                {
                    // The detected type is returned through the out argument and then discarded;
                    // only the object itself is kept.
                    this.Data = DeserializeObject(item, out _);
                }
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());

            WriteInteger(node, "ErrorCode", ErrorCode);
            WriteString(node, "ErrorMessage", ErrorMessage);
            // Data is handed to SerializeObject even when it is null; how null is encoded is left
            // to that base method.
            SerializeObject(node, "Data", Data);

        }
    }
}
