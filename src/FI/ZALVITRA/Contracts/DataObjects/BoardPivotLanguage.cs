/*
 * Holds one caption translation for a board pivot, keyed by its own IID, a language code and the
 * owning pivot and board IIDs. The same five values map to data table columns through
 * FIDatatableColumnMapping, to JSON through the Newtonsoft attributes, and to XML through the two
 * overrides. Those overrides read and write elements named like the properties.
 */
using Foresight.Data;
using Foresight.ServiceModel;
using Newtonsoft.Json;
using System.Xml.Linq;

namespace FI.ZALVITRA.Contracts.DataObjects
{
    [JsonObject]
    public class BoardPivotLanguage : DataTransferObject2
    {
        const byte VER = 0;

        [FIDatatableColumnMapping("BoardPivotCaption")]
        [JsonProperty]
        public string BoardPivotCaption { get; set; }

        [FIDatatableColumnMapping("IID")]
        [JsonProperty]
        public string IID { get; set; }

        [FIDatatableColumnMapping("LanguageCode")]
        [JsonProperty]
        public string LanguageCode { get; set; }

        [FIDatatableColumnMapping("BoardPivotIID")]
        [JsonProperty]
        public string BoardPivotIID { get; set; }

        [FIDatatableColumnMapping("BoardIID")]
        [JsonProperty]
        public string BoardIID { get; set; }

        /// <summary>
        /// Matches each child element name to a property; the VER element written by OnXmlSerialize
        /// matches no branch and is skipped, as is any other unknown name.
        /// </summary>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement item in node.Elements())
            {
                string itemName = item.Name.ToString();
                if (IsEqual(itemName, "BoardPivotCaption"))
                {
                    this.BoardPivotCaption = item.Value;
                }
                else if (IsEqual(itemName, "IID"))
                {
                    this.IID = item.Value;
                }
                else if (IsEqual(itemName, "LanguageCode"))
                {
                    this.LanguageCode = item.Value;
                }
                else if (IsEqual(itemName, "BoardPivotIID"))
                {
                    this.BoardPivotIID = item.Value;
                }
                else if (IsEqual(itemName, "BoardIID"))
                {
                    this.BoardIID = item.Value;
                }

            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            // VER is the byte constant 0, written as the text "0" ahead of the data fields.
            WriteString(node, "VER", VER.ToString());
            WriteString(node, "BoardPivotCaption", this.BoardPivotCaption);
            WriteString(node, "IID", this.IID);
            WriteString(node, "LanguageCode", this.LanguageCode);
            WriteString(node, "BoardPivotIID", this.BoardPivotIID);
            WriteString(node, "BoardIID", this.BoardIID);
        }
    }
}
