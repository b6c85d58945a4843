/*
 * Holds one value shown in a free chart cell and maps it to and from XML by element name. The cell
 * is addressed by column index, row index and cell id, and the object carries both the raw Data
 * object and its display Text.
 */
using Foresight.ServiceModel;
using Newtonsoft.Json;
using System;
using System.Xml.Linq;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    [JsonObject]
    public class FreeChartDisplayData : DataTransferObject2
    {
        const byte VER = 1;
        [JsonProperty]
        public int ColumnIndex { get; set; }
        [JsonProperty]
        public int RowIndex { get; set; }
        [JsonProperty]
        public string CellIID { get; set; }
        [JsonProperty]
        public object Data { get; set; }
        [JsonProperty]
        public string Text { get; set; }
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (var item in node.Elements())
            {
                var name = item.Name.ToString();
                if (IsEqual(name, "ColumnIndex"))
                {
                    ColumnIndex = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "RowIndex"))
                {
                    RowIndex = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "CellIID"))
                {
                    CellIID = item.Value;
                }
                else if (IsEqual(name, "Data"))
                {
                    // The untyped Data value goes through the base DeserializeObject helper, which
                    // pairs with SerializeObject on the write side; the out value it also returns
                    // is discarded here.
                    Data = DeserializeObject(item, out _);
                }
                else if (IsEqual(name, "Text"))
                {
                    Text = item.Value;
                }
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());
            // Indexes are written as integers and read back with Convert.ToInt32, which throws on
            // non-numeric or empty text.
            WriteInteger(node, "ColumnIndex", ColumnIndex);
            WriteInteger(node, "RowIndex", RowIndex);
            WriteString(node, "CellIID", CellIID);
            SerializeObject(node, "Data", Data);
            WriteString(node, "Text", Text);
        }
    }
}
