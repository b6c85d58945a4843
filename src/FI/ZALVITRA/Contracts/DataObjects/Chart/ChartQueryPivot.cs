/*
 * Describes one pivot selection for a chart query and converts it to and from XML by element name.
 * The selection has an id, a list of chosen value strings, a pivot type, an integer field and a
 * flag. The strings are written as a Values wrapper with one Value child per string.
 */
using Foresight.ServiceModel;
using System.Collections.Generic;
using System.Linq;
using Foresight.Data;
using System.Xml.Linq;
using Foresight.Serialization;
using Foresight;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    [JsonObject]
    public sealed class ChartQueryPivot : DataTransferObject2
    {
        private const byte VER = 1;

        [JsonProperty]
        public string IID;

        /// <summary>
        /// Starts as an empty array. A null Values writes no element, so a null list reads back as
        /// this empty array rather than as null.
        /// </summary>
        [JsonProperty]
        public string[] Values = new string[] { };

        public PivotType PivotType;

        public int SelectedChildrenLeave;
        public bool IsMulting;

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement item in node.Elements())
            {
                string itemName = item.Name.ToString();
                if (IsEqual(itemName, "IID"))
                {
                    this.IID = item.Value;
                }
                else if (IsEqual(itemName, "PivotType"))
                {
                    // The parsed integer is cast straight to PivotType. C# enum casts do not check
                    // that the number is a defined member, so unknown codes are kept as they are.
                    this.PivotType = (PivotType)int.Parse(item.Value);
                }
                else if (IsEqual(itemName, "SelectedChildrenLeave"))
                {
                    this.SelectedChildrenLeave = int.Parse(item.Value);
                }
                else if (IsEqual(itemName, "IsMulting"))
                {
                    this.IsMulting = (item.Value == "1");
                }
                else if (IsEqual(itemName, "Values"))
                {
                    List<string> strList = new List<string>();
                    // Every child's text is taken whatever the element name, in document order, so
                    // the order of Values survives a round trip.
                    foreach (var s in item.Elements())
                    {
                        strList.Add(s.Value);
                    }
                    Values = strList.ToArray();
                }
            }

        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());

            WriteString(node, "IID", this.IID);
            WriteInteger(node, "PivotType", (int)this.PivotType);
            WriteInteger(node, "SelectedChildrenLeave", this.SelectedChildrenLeave);
            WriteString(node, "IsMulting", this.IsMulting ? "1" : "0");
            if (Values != null)
            {
                XElement strNodes = new XElement("Values");
                node.Add(strNodes);
                foreach (string s in Values)
                {
                    WriteString(strNodes, "Value", s);
                }
            }
        }
    }
}
