/*
 * Carries one row as a list of cell strings and converts it to and from XML under a single
 * CellDatas element.
 */
using Foresight.ServiceModel;
using System.Collections.Generic;

using Newtonsoft.Json;
using System.Xml.Linq;

namespace FI.ZALVITRA.Contracts.DataObjects
{
    public class RowModel : DataTransferObject2
    {
        [JsonProperty]
        public List<string> CellDatas { get; set; }

        /// <summary>
        /// Every child of CellDatas is read in order, whatever its name, and a new list replaces
        /// any existing one; without a CellDatas element the list keeps its current value.
        /// </summary>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement child in node.Elements()) {
                if (IsEqual(child.Name.ToString(), "CellDatas")) {
                    List<string> datas = new List<string>();
                    foreach (XElement data in child.Elements()) {
                        datas.Add(data.Value);
                    }
                    CellDatas = datas;
                }
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            // A null list writes nothing, while an empty one writes an empty CellDatas element
            // that reads back as an empty list.
            if (CellDatas != null) {
                XElement cellDatas = new XElement("CellDatas");
                node.Add(cellDatas);
                foreach (string cell in CellDatas) {
                    WriteString(cellDatas, "CellData", cell);
                }
            }
        }
    }
}
