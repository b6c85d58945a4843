using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Linq;
using Foresight.ServiceModel;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// Grid Result
    /// </summary>
    [JsonObjectAttribute]
    public class GridResult : ChartResultBase
    {
        /// <summary>
        /// A table chart result with columns, data rows and an optional separate total row.
        /// </summary>
        private const Byte VER = 0;

        /// <summary>
        /// Grid Columns
        /// </summary>
        public ChartGridColumn[] Columns;

        /// <summary>
        /// Grid Rows
        /// </summary>
        public ChartGridRow[] Rows;
        
        /// <summary>
        /// Total Row
        /// </summary>
        public ChartGridRow TotalRow;

        /// <summary>
        /// If column header updated.
        /// </summary>
        public bool HeaderChanged;

        #region Serialization

        /// <summary>
        /// Load properties specific to derived object from XML element
        /// </summary>
        /// <param name="node">XML Element to be read</param>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement element in node.Elements())
            {
                String nName = element.Name.ToString();
                if (IsEqual(nName, "Columns"))
                {
                    List<ChartGridColumn> pcols = new List<ChartGridColumn>();

                    foreach (XElement xCol in element.Elements())
                    {
                        ChartGridColumn pCol = new ChartGridColumn();
                        pCol.FillFromXml(xCol.Element("root"));
                        pcols.Add(pCol);
                    }

                    this.Columns = pcols.ToArray();

                }
                else if (IsEqual(nName, "Rows"))
                {
                    List<ChartGridRow> prows = new List<ChartGridRow>();

                    foreach (XElement xRow in element.Elements())
                    {
                        ChartGridRow pRow = new ChartGridRow();
                        pRow.FillFromXml(xRow.Element("root"));
                        prows.Add(pRow);
                    }

                    this.Rows = prows.ToArray();
                }
                else if (IsEqual(nName, "TotalRow"))
                {
                    ChartGridRow prow = new ChartGridRow();
                    // TotalRow holds its root directly, with no per-item wrapper, unlike Rows,
                    // where every Row wraps one root.
                    prow.FillFromXml(element.Element("root"));

                    this.TotalRow = prow;

                }
                else if (IsEqual(nName, "HeaderChanged"))
                {
                    // Written as "True" or "False" by bool.ToString; the read throws on any other
                    // text.
                    this.HeaderChanged = Convert.ToBoolean(element.Value);
                }

            }
        }

        /// <summary>
        /// Serialize derived object properties to XML Element.
        /// </summary>
        /// <param name="node">XML Element to be written</param>
        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());

            if (this.Columns != null)
            {
                XElement eRoot = new XElement("Columns");
                node.Add(eRoot);

                foreach (ChartGridColumn col in this.Columns)
                {
                    XElement eColumn = new XElement("Column");
                    eColumn.Add(col.ToXml().Root);
                    eRoot.Add(eColumn);
                }
            }

            if (this.Rows != null)
            {
                XElement eRoot = new XElement("Rows");
                node.Add(eRoot);
                foreach (ChartGridRow row in this.Rows)
                {
                    XElement eRow = new XElement("Row");
                    eRow.Add(row.ToXml().Root);
                    eRoot.Add(eRow);
                }
            }

            // A null TotalRow writes nothing and reads back as null on a fresh object.
            if (this.TotalRow != null)
            {
                XElement eRoot = new XElement("TotalRow");
                eRoot.Add(this.TotalRow.ToXml().Root);
                node.Add(eRoot);
            }

            WriteString(node, "HeaderChanged", this.HeaderChanged.ToString());

        }

        #endregion
    }

    /// <summary>
    /// Defines a Row in Grid.
    /// </summary>
    [JsonObjectAttribute]
    public class ChartGridRow : DataTransferObject2
    {
        /// <summary>
        /// Written as the "VER" element; the reader does not consult it.
        /// </summary>
        private const Byte VER = 0;

        /// <summary>
        /// Row Caption
        /// </summary>
        public String Caption;

        /// <summary>
        ///Associated Grid Field Name for a row.
        /// </summary>
        public String FieldName;

        /// <summary>
        /// In em (em is a typographic term)
        /// Row height
        /// </summary>
        public String RowHeight;

        /// <summary>
        /// Structure Row or DATA Row which holds the values
        /// </summary>
        public String Structure;

        /// <summary>
        /// Collection of Values
        /// </summary>
        public DisplayData[] Values;

        #region Serialization

        /// <summary>
        /// Load properties specific to derived object from XML element
        /// </summary>
        /// <param name="node">XML Element to be read</param>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement element in node.Elements())
            {
                String nName = element.Name.ToString();
                if (IsEqual(nName, "Caption"))
                {
                    this.Caption = element.Value;
                }

                else if (IsEqual(nName, "FieldName"))
                {
                    this.FieldName = element.Value;
                }

                else if (IsEqual(nName, "RowHeight"))
                {
                    this.RowHeight = element.Value;
                }

                else if (IsEqual(nName, "Structure"))
                {
                    this.Structure = element.Value;
                }


                else if (IsEqual(nName, "Values"))
                {
                    List<DisplayData> items = new List<DisplayData>();

                    foreach (XElement xValue in element.Elements())
                    {
                        DisplayData value = new DisplayData();
                        value.FillFromXml(xValue.Element("root"));
                        items.Add(value);
                    }
                    this.Values = items.ToArray();
                }
            }
        }

        /// <summary>
        /// Serialize derived object properties to XML Element.
        /// </summary>
        /// <param name="node">XML Element to be written</param>
        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());
            WriteString(node, "Caption", this.Caption);
            // FieldName, RowHeight and Structure are left out when null, so on read they stay null;
            // an empty string is still written and reads back as empty.
            if (FieldName != null)
            {
                WriteString(node, "FieldName", this.FieldName);
            }
            if (RowHeight != null)
            {
                WriteString(node, "RowHeight", this.RowHeight);
            }
            if (Structure != null)
            {
                WriteString(node, "Structure", this.Structure);
            }

            if (Values != null)
            {
                XElement eRoot = new XElement("Values");
                node.Add(eRoot);

                // Each value is wrapped in a Value element around its own root, the shape the
                // reader's Element("root") lookup expects.
                foreach (DisplayData value in this.Values)
                {
                    XElement eValue = new XElement("Value");
                    eValue.Add(value.ToXml().Root);
                    eRoot.Add(eValue);
                }
            }

        }

        #endregion
    }
}
