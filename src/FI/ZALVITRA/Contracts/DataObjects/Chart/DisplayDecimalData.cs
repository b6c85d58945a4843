/*
 * Pairs a decimal value with its display text and converts both to and from XML. The value is
 * written with WriteFloat and read back under the invariant culture, while the text passes through
 * unchanged.
 */
using Foresight.ServiceModel;
using System;
using System.Globalization;
using Foresight.Data;
using System.Xml.Linq;
using Foresight.Serialization;
using Foresight;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    [JsonObject]
    public class DisplayDecimalData : DataTransferObject2
    {
        public decimal Value { get; set; }
        public string DisplayValue { get; set; }

        private const byte VER = 0;
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement item in node.Elements())
            {
                string itemName = item.Name.ToString();
                if (IsEqual(itemName, "Value"))
                {
                    // Read under the invariant culture WriteFloat writes with; an empty element throws.
                    this.Value = Convert.ToDecimal(item.Value, CultureInfo.InvariantCulture);
                }
                else if (IsEqual(itemName, "DisplayValue"))
                {
                    this.DisplayValue = item.Value;
                }
            }

        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());

            // Value is always written because a decimal cannot be null, so every serialized
            // instance carries a Value element for the reader to parse.
            WriteFloat(node, "Value", Value);

            WriteString(node, "DisplayValue", DisplayValue);
        }
    }
}
