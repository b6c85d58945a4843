/*
 * Carries a scorecard chart's columns and rows and round-trips them through XML on top of the
 * chart base fields. OnXmlSerialize writes the base fields, a VER element, then a Columns element
 * holding one Column wrapper per column and a Rows element holding one Row wrapper per row, each
 * wrapping that object's document root. OnXmlDeserialize lets the base read first, then rebuilds
 * each array from the root children of those wrappers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Linq;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// Scorecard Result
    /// </summary>
    [JsonObjectAttribute]
    public class ScorecardResult : ChartResultBase
    {
        /// <summary>
        /// Sent as VER; the reader has no branch for it.
        /// </summary>
        private const Byte VER = 0;

        /// <summary>
        /// Grid Columns
        /// </summary>
        public FreeChartColumn[] Columns;

        /// <summary>
        /// Grid Rows
        /// </summary>
        public FreeChartRow[] Rows;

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
                    List<FreeChartColumn> pcols = new List<FreeChartColumn>();

                    // Wrapper children are taken in document order whatever their name, and each
                    // is expected to hold a root element. For example, three Column wrappers give
                    // a three-item Columns array, and an empty Columns element gives an empty
                    // array.
                    foreach (XElement xCol in element.Elements())
                    {
                        FreeChartColumn pCol = new FreeChartColumn();
                        pCol.FillFromXml(xCol.Element("root"));
                        pcols.Add(pCol);
                    }

                    this.Columns = pcols.ToArray();

                }
                else if (IsEqual(nName, "Rows"))
                {
                    List<FreeChartRow> prows = new List<FreeChartRow>();

                    foreach (XElement xRow in element.Elements())
                    {
                        FreeChartRow pRow = new FreeChartRow();
                        pRow.FillFromXml(xRow.Element("root"));
                        prows.Add(pRow);
                    }

                    this.Rows = prows.ToArray();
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
            
            // Null arrays write no element, so they stay null on read. Columns is written before
            // Rows, though the reader accepts either order.
            if (this.Columns != null)
            {
                XElement eRoot = new XElement("Columns");
                node.Add(eRoot);

                foreach (FreeChartColumn col in this.Columns)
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
                foreach (FreeChartRow row in this.Rows)
                {
                    XElement eRow = new XElement("Row");
                    eRow.Add(row.ToXml().Root);
                    eRoot.Add(eRow);
                }
            }
        }

        #endregion


    }
}
