/*
 * Holds one extra key/value string pair for a chart query, written as VER, Key and Value elements
 * and read back by name. ChartQueryParam keeps these in its Params list.
 */
using Foresight.ServiceModel;
using Foresight.Data;
using System.Xml.Linq;
using Foresight.Serialization;
using Foresight;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    [JsonObject]
    public sealed class ChartQueryParams : DataTransferObject2
    {

        private const byte VER = 1;

        public string Key;

        public string Value;

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement item in node.Elements())
            {
                string itemName = item.Name.ToString();
                if (IsEqual(itemName, "Key"))
                {
                    this.Key = item.Value;
                }
                else if (IsEqual(itemName, "Value"))
                {
                    this.Value = item.Value;
                }

            }

        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            // Unlike the sibling classes, VER is written through WriteInteger rather than as a
            // string. The reader has no VER branch either way.
            WriteInteger(node, "VER", VER);
            WriteString(node, "Key", Key);
            WriteString(node, "Value", Value);
        }

    }
}
