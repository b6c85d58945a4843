/*
 * Carries a hierarchy selection setting, made of a ChildrenLeave integer and the selected value
 * string, and maps both to and from XML elements of the same names after the base content.
 */
using System;
using Foresight.ServiceModel;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    [JsonObject]
    public class HierarchyParameter : DataTransferObject2
    {
        /// <summary>
        /// Written under VER on serialization; this class's reader has no VER branch.
        /// </summary>
        const byte VER = 0;
        [JsonProperty]
        public int ChildrenLeave = 0;
        [JsonProperty]
        public string SelectedValue;

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (var ele in node.Elements())
            {
                var name = ele.Name.ToString();
                if (IsEqual(name, "ChildrenLeave"))
                {
                    // An empty or non-numeric element makes Convert.ToInt32 throw, while a missing
                    // element leaves the initial 0.
                    this.ChildrenLeave = Convert.ToInt32(ele.Value);
                }
                else if (IsEqual(name, "SelectedValue"))
                {
                    this.SelectedValue = ele.Value;
                }
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());
            WriteInteger(node, "ChildrenLeave", this.ChildrenLeave);
            WriteString(node, "SelectedValue", this.SelectedValue);
        }
    }
}
