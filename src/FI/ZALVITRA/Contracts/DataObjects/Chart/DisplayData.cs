/*
 * Pairs a raw value of any type with its display text and an optional color, and converts the
 * three to and from XML. Before writing, a null or DBNull value is left out and a Guid is replaced
 * by its string form. Color is written only when it is set.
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
    public class DisplayData : DataTransferObject2
    {
        public object Value { get; set; }
        public string DisplayValue { get; set; }

        public string Color { get; set; }

        private const byte VER = 0;
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement item in node.Elements())
            {
                string itemName = item.Name.ToString();
                if (IsEqual(itemName, "Value"))
                {
                    this.Value = DeserializeObject(item, out _);
                }
                else if (IsEqual(itemName, "DisplayValue"))
                {
                    this.DisplayValue = item.Value;
                }
                else if (IsEqual(itemName, "Color"))
                {
                    this.Color = item.Value;
                }
            }

        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());

            // The DBNull test compares the type's name text. A skipped value writes no element, so
            // the reader leaves Value null for both null and DBNull inputs.
            if (Value != null && Value.GetType().Name != "DBNull")
            {
                object tempSerializeValue = Value;//guid类型的值在bs中无法序列化,不能把guid的value序列化成PO，需转成字符串
                if (Value is Guid)
                {
                    tempSerializeValue = Value.ToString();
                }
                SerializeObject(node, "Value", tempSerializeValue);
            }
            WriteString(node, "DisplayValue", DisplayValue);
            // A null Color writes nothing, so reading leaves Color null.
            if (this.Color != null)
            {
                WriteString(node, "Color", Color);
            }
        }
    }
}
