/*
 * Carries a financial report chart result through XML on top of ChartResultBase. Two flags are
 * written as "1"/"0" text and ShowTitleType as an integer. FrptData goes out as the escaped XML
 * text of a FIFRSResultData, which the reader parses a second time.
 */
using Foresight.ServiceModel;
using Newtonsoft.Json;
using System.Xml.Linq;
using FI.ZALVITRA.Contracts.DataObjects.Enumeration;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// Chart result for a financial report. The nested FrptData travels as an escaped XML string
    /// inside one element.
    /// </summary>
    [JsonObject]
    public class FrptChartDataResult : ChartResultBase
    {
        /// <summary>
        /// Written as the VER element but not read back here.
        /// </summary>
        private const byte VER = 0;
        
        public bool ShowAllZeroData { get; set; }

        public int ShowTitleType { get; set; }

        public FIFRSResultData FrptData;

        public bool HeaderChanged { get; set; }

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);

            foreach (var el in node.Elements())
            {
                string memberName = el.Name.ToString();

                // Only the exact text "1" reads as true; "true" or an empty element gives false.
                if (IsEqual(memberName, "ShowAllZeroData"))
                    ShowAllZeroData = el.Value == "1";
                else if (IsEqual(memberName, "ShowTitleType"))
                    ShowTitleType = int.Parse(el.Value);
                else if (IsEqual(memberName, "HeaderChanged"))
                    HeaderChanged = el.Value == "1";
                else if (IsEqual(memberName, "FrptData"))
                {
                    // The element's text is itself an XML document, so it is parsed again before
                    // filling, matching the string written on serialize.
                    var resultData = new FIFRSResultData();
                    // Malformed text makes XElement.Parse throw, and since FrptData is assigned
                    // afterwards it keeps its earlier value.
                    resultData.FillFromXml(XElement.Parse(el.Value));

                    this.FrptData = resultData;
                }
            }
        }

      protected override void OnXmlSerialize(XElement node)
      {
        base.OnXmlSerialize(node);
  
        DataTransferObject2.WriteString(node, "VER", VER.ToString());
        DataTransferObject2.WriteString(node, "ShowAllZeroData", ShowAllZeroData ? "1" : "0");
        // Read back with int.Parse, which throws on an empty element.
        DataTransferObject2.WriteInteger(node, "ShowTitleType", ShowTitleType);
        DataTransferObject2.WriteString(node, "HeaderChanged", HeaderChanged ? "1" : "0");
        // Omitted when null, so reading leaves FrptData at its current value.
        if (this.FrptData != null)
            DataTransferObject2.WriteString(node, "FrptData", this.FrptData.ToXml().ToString());
      }
    }
}
