/*
 * Pairs an integer ID with a GradeName and maps both to and from XML elements of the same names;
 * unlike the other chart objects here, it writes no VER element.
 */
using System;
using Foresight.ServiceModel;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    [JsonObject]
    public class LevelInfo : DataTransferObject2
    {
        [JsonProperty]
        public int ID { get; set; }
        [JsonProperty]
        public string GradeName { get; set; }
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (var ele in node.Elements())
            {
                var name = ele.Name.ToString();
                if (IsEqual(name, "ID"))
                {
                    // Convert.ToInt32 throws on an empty or non-numeric ID element; when the
                    // element is absent, ID keeps its default of 0.
                    this.ID = Convert.ToInt32(ele.Value);
                }
                else if (IsEqual(name, "GradeName"))
                {
                    this.GradeName = ele.Value;
                }
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteInteger(node, "ID", this.ID);
            WriteString(node, "GradeName", this.GradeName);
        }
    }
}
