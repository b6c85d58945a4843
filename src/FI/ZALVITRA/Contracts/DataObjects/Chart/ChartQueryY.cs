/*
 * Carries the Y selection of a chart query as an id string and a value string, written as VER, IID
 * and Value elements and read back by name. ChartQueryParam stores this XML as text inside its own
 * Y element and parses it back from that text.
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
    public class ChartQueryY : DataTransferObject2
    {
          
        private const byte VER = 0;

        [JsonProperty]
        public string IID { get; set; }

        [JsonProperty]
        public string Value { get; set; }

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement item in node.Elements())
            {
                string itemName = item.Name.ToString();
                // Names other than IID and Value, VER included, are ignored.
                if (IsEqual(itemName, "IID"))
                {
                    this.IID = item.Value;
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
            WriteString(node, "VER", VER.ToString());

            WriteString(node, "IID", this.IID);
            WriteString(node, "Value", this.Value);
        }
    }
}
