/*
 * Carries a table as a list of column names and a list of rows for JSON and XML transport. In XML,
 * the names are plain child elements, while each RowModel is stored as the text of its own XML and
 * re-parsed with XElement.Parse when read.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Foresight.ServiceModel;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects
{
    [JsonObject]
    public class DataTableModel : DataTransferObject2
    {
        [JsonProperty]
        public List<string> ColumnNames { get; set; }
        [JsonProperty]
        public List<RowModel> Datas { get; set; }

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (var item in node.Elements())
            {
                string itemName = item.Name.ToString();

                // Child element names are not checked, so every child becomes one column name, in
                // document order.
                if (IsEqual(itemName, "ColumnNames"))
                {
                    List<string> list = new List<string>();
                    foreach (var child in item.Elements())
                    {
                        list.Add(child.Value);
                    }
                    ColumnNames = list;
                }
                else if (IsEqual(itemName, "Datas"))
                {
                    List<RowModel> list = new List<RowModel>();
                    foreach (var child in item.Elements())
                    {
                        RowModel rowModel = new RowModel();
                        // child.Value holds one row's XML as text; empty or malformed text makes
                        // XElement.Parse throw.
                        rowModel.FillFromXml(XElement.Parse(child.Value));
                        list.Add(rowModel);
                    }
                    Datas = list;
                }
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            // A null list writes no element, so reading leaves ColumnNames as it was, while an
            // empty list round-trips as an empty list.
            if (this.ColumnNames != null)
            {
                XElement element = new XElement("ColumnNames");
                node.Add(element);
                foreach (var item in this.ColumnNames)
                {
                    WriteString(element, "ColumnName", item);

                }
            }
            if (this.Datas != null)
            {
                XElement element = new XElement("Datas");
                node.Add(element);
                foreach (var item in this.Datas)
                {
                    WriteString(element, "Data", item.ToXml().ToString());

                }
            }
        }
    }
}
