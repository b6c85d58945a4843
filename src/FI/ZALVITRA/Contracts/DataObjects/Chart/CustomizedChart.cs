/*
 * A chart result whose payload is an arbitrary object, held in ChartData and carried as JSON or
 * XML. The XML methods let ChartResultBase handle its own members first, then add a VER element
 * and ChartData through the shared object serializer; on read only the ChartData element is
 * examined.
 */
using Foresight.ServiceModel;
using Newtonsoft.Json;
using System.Xml.Linq;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    [JsonObject]
    public class CustomizedChart : ChartResultBase
    {
        private const byte VER = 0;

        [JsonProperty]
        public object ChartData;

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);

            foreach (var el in node.Elements())
            {
                string memberName = el.Name.ToString();
                if (IsEqual(memberName, "ChartData"))
                {
                    this.ChartData = DataTransferObject2.DeserializeObject(el, out _);
                }
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);

            DataTransferObject2.WriteString(node, "VER", VER.ToString());
            DataTransferObject2.SerializeObject(node, "ChartData", this.ChartData);
        }
    }
}
