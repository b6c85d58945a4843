/*
 * Carries the selection made when a chart or XY cell is clicked, with the pivot and axis value
 * lists needed to query the next drilldown level, plus alert message identifiers. It moves as JSON
 * through the JsonProperty fields or as XML through the two overrides. In XML each array becomes a
 * list element whose children each hold a nested object's full XML as text. Writer and reader must
 * therefore agree on the list element names, but not on the child names.
 */
using Foresight.ServiceModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// Class for Chart XY cell clicked, also chart cell click for drilldown to next level
    /// </summary>
    [JsonObject]
    public class DrilldownParameter : DataTransferObject2
    {
        /// <summary>
        /// Written as the VER element; OnXmlDeserialize has no branch for it.
        /// </summary>
        private const byte VER = 0;
        
        [JsonProperty]
        public Pivot[] PivotValues;
        [JsonProperty]
        public string SelectedXValue;
        [JsonProperty]
        public string SelectedY;
        [JsonProperty]
        public string SelectedZValue;
        [JsonProperty]
        public ChartQueryY[] XValues;
        [JsonProperty]
        public ChartQueryY[] YSValues;
        [JsonProperty]
        public ChartQueryY[] ZValues;

        [JsonProperty]
        public string DrilldownCellIID;

        //for alert
        [JsonProperty]
        public int IsAlert;
        [JsonProperty]
        public string MessageID;
        [JsonProperty]
        public string MessagePoolIID;

        /// <summary>
        /// Matches child elements by name, so their order does not matter. A list element that is
        /// present but has no children yields an empty array, while a missing one leaves the field
        /// null. That difference survives a round trip, because OnXmlSerialize writes a list
        /// element for any non-null array, even an empty one.
        /// </summary>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);

            foreach (var el in node.Elements())
            {
                string memberName = el.Name.ToString();

                if (IsEqual(memberName, "PivotValuesList"))
                {
                    List<Pivot> list = new List<Pivot>();
                    // Every child is taken whatever its element name. Its text is parsed again
                    // with XElement.Parse, which throws XmlException when the text is not
                    // well-formed XML, and the resulting element fills a new Pivot.
                    foreach (var childNode in el.Elements())
                    {
                        Pivot pivot = new Pivot();
                        pivot.FillFromXml(XElement.Parse(childNode.Value));

                        list.Add(pivot);
                    }
                    this.PivotValues = list.ToArray();
                }
                else if (IsEqual(memberName, "SelectedXValue"))
                {
                    this.SelectedXValue = el.Value;
                }
                else if (IsEqual(memberName, "SelectedY"))
                {
                    this.SelectedY = el.Value;
                }
                else if (IsEqual(memberName, "SelectedZValue"))
                {
                    this.SelectedZValue = el.Value;
                }
                else if (IsEqual(memberName, "XValuesList"))
                {
                    // Same pattern as the pivot list; the three ChartQueryY lists differ only in
                    // the element name they match and the field they fill.
                    List<ChartQueryY> list = new List<ChartQueryY>();
                    foreach (var childNode in el.Elements())
                    {
                        ChartQueryY obj = new ChartQueryY();
                        obj.FillFromXml(XElement.Parse(childNode.Value));

                        list.Add(obj);
                    }
                    this.XValues = list.ToArray();
                }
                else if (IsEqual(memberName, "YSValuesList"))
                {
                    List<ChartQueryY> list = new List<ChartQueryY>();
                    foreach (var childNode in el.Elements())
                    {
                        ChartQueryY obj = new ChartQueryY();
                        obj.FillFromXml(XElement.Parse(childNode.Value));

                        list.Add(obj);
                    }
                    this.YSValues = list.ToArray();
                }
                else if (IsEqual(memberName, "ZValuesList"))
                {
                    List<ChartQueryY> list = new List<ChartQueryY>();
                    foreach (var childNode in el.Elements())
                    {
                        ChartQueryY obj = new ChartQueryY();
                        obj.FillFromXml(XElement.Parse(childNode.Value));

                        list.Add(obj);
                    }
                    this.ZValues = list.ToArray();
                }
                else if (IsEqual(memberName, "DrilldownCellIID"))
                {
                    this.DrilldownCellIID = el.Value;
                }
                else if (IsEqual(memberName, "IsAlert"))
                {
                    // Convert.ToInt32 throws FormatException on empty or non-numeric text; a
                    // document written by OnXmlSerialize always has a number here, because IsAlert
                    // is always written.
                    this.IsAlert = Convert.ToInt32(el.Value);
                }
                else if (IsEqual(memberName, "MessageID"))
                {
                    this.MessageID = el.Value;
                }
                else if (IsEqual(memberName, "MessagePoolIID"))
                {
                    this.MessagePoolIID = el.Value;
                }
            }
        }

        /// <summary>
        /// Strings and arrays are written only when non-null, so a null member produces no element
        /// and stays null on read back; apart from VER, IsAlert is the only member always written.
        /// </summary>
        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);

            DataTransferObject2.WriteString(node, "VER", VER.ToString());

            if (this.PivotValues != null)
            {
                XElement pivotListNode = new XElement("PivotValuesList");
                node.Add(pivotListNode);
                foreach (Pivot pivot in this.PivotValues)
                {
                    // Each pivot is turned into its own XML, flattened to a string and stored as
                    // the text of a PivotNode child. For two pivots the list holds two such
                    // children, and the reader parses each one again with XElement.Parse.
                    DataTransferObject2.WriteString(pivotListNode, "PivotNode", pivot.ToXml().ToString());
                }
            }

            if (this.SelectedXValue != null)
                DataTransferObject2.WriteString(node, "SelectedXValue", this.SelectedXValue);

            if (this.SelectedY != null)
                DataTransferObject2.WriteString(node, "SelectedY", this.SelectedY);

            if (this.SelectedZValue != null)
                DataTransferObject2.WriteString(node, "SelectedZValue", this.SelectedZValue);

            if (this.XValues != null)
            {
                XElement newChildNode = new XElement("XValuesList");
                node.Add(newChildNode);
                foreach (ChartQueryY value in this.XValues)
                {
                    // The child names XValuesNode, YSValuesNode and ZValuesNode carry no meaning
                    // on read, since the reader accepts any child name.
                    DataTransferObject2.WriteString(newChildNode, "XValuesNode", value.ToXml().ToString());
                }
            }

            if (this.YSValues != null)
            {
                XElement newChildNode = new XElement("YSValuesList");
                node.Add(newChildNode);
                foreach (ChartQueryY value in this.YSValues)
                {
                    DataTransferObject2.WriteString(newChildNode, "YSValuesNode", value.ToXml().ToString());
                }
            }

            if (this.ZValues != null)
            {
                XElement newChildNode = new XElement("ZValuesList");
                node.Add(newChildNode);
                foreach (ChartQueryY value in this.ZValues)
                {
                    DataTransferObject2.WriteString(newChildNode, "ZValuesNode", value.ToXml().ToString());
                }
            }

            if (this.DrilldownCellIID != null)
                DataTransferObject2.WriteString(node, "DrilldownCellIID", this.DrilldownCellIID);

            DataTransferObject2.WriteInteger(node, "IsAlert", this.IsAlert);

            if (this.MessageID != null)
                DataTransferObject2.WriteString(node, "MessageID", this.MessageID);

            if (this.MessagePoolIID != null)
                DataTransferObject2.WriteString(node, "MessagePoolIID", this.MessagePoolIID);
        }
    }
}
