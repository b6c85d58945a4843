/*
 * Describes one chart placed in a container: identity, type, position and size, stacking order,
 * pin, privacy and favorite flags, and optional personal data. It goes to JSON through Newtonsoft
 * attributes and to XML through the two overrides. Those overrides keep Board's conventions:
 * booleans as "1"/"0", personal data as the text of its own XML, and nullable pins written only
 * when set. Creater and CreateTime are excluded from JSON, so they travel only in XML.
 */
using System;
using System.Xml.Linq;
using Foresight.ServiceModel;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects
{
    [JsonObject]
    public sealed class ChartListItemInfo : DataTransferObject2
    {
        /// <summary>
        /// Written as the VER element by OnXmlSerialize; OnXmlDeserialize has no branch for it, so
        /// it is skipped when read back.
        /// </summary>
        const byte VER = 1;
        [JsonProperty]
        public string ID { get; set; }

        [JsonProperty]
        public string Name { get; set; }

        [JsonIgnore]
        public string Creater { get; set; }

        [JsonProperty]
        public string Description { get; set; }
        [JsonProperty]

        public int Level { get; set; }
        [JsonProperty]

        public string ChartType { get; set; }
        /// <summary>
        /// Top, Left, Width and Height are read with Convert.ToInt32, so a value such as "10.5"
        /// throws FormatException during XML reading.
        /// </summary>
        [JsonProperty]

        public int Top { get; set; }
        [JsonProperty]

        public int Left { get; set; }
        [JsonProperty]

        public int Width { get; set; }
        [JsonProperty]

        public int Height { get; set; }
        [JsonProperty]

        public int ZIndex { get; set; }
        [JsonProperty]

        public ChartContainerPonseralData PersonalData { get; set; }
        [JsonProperty]
        public bool? PinnedPivot { get; set; }
        [JsonProperty]
        public bool? PinnedBorder { get; set; }

        [JsonProperty]
        public bool IsFavorite { get; set; }
        [JsonProperty]

        public bool IsPrivate { get; set; }

        public string ContainerIID { get; set; }

        /// <summary>
        /// Excluded from JSON, so only the XML form carries it; when the XML lacks a CreateTime
        /// element, a new instance keeps the default DateTime.MinValue.
        /// </summary>
        [JsonIgnore]
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// Visits each child element once and sets the property whose name matches; absent elements
        /// leave properties unchanged, and unknown names, VER included, are ignored.
        /// </summary>
        protected override void OnXmlDeserialize(System.Xml.Linq.XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (var item in node.Elements())
            {
                string itemName = item.Name.ToString();

                if (IsEqual(itemName, "ID"))
                {
                    ID = item.Value;
                }
                else if (IsEqual(itemName, "Name"))
                {
                    Name = item.Value;
                }
                else if (IsEqual(itemName, "Description"))
                {
                    Description = item.Value;
                }
                else if (IsEqual(itemName, "Level"))
                {
                    Level = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(itemName, "ChartType"))
                {
                    ChartType = item.Value;
                }
                else if (IsEqual(itemName, "Top"))
                {
                    Top = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(itemName, "Left"))
                {
                    Left = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(itemName, "Width"))
                {
                    Width = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(itemName, "Height"))
                {
                    Height = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(itemName, "ZIndex"))
                {
                    ZIndex = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(itemName, "PersonalData"))
                {
                    //容器个性化参数
                    ChartContainerPonseralData personalData = new ChartContainerPonseralData();
                    // The element's text is the personal data's XML as a string, parsed back into
                    // an element before filling; empty text makes XElement.Parse throw.
                    personalData.FillFromXml(XElement.Parse(item.Value));
                    PersonalData = personalData;

                }
                else if (IsEqual(itemName, "IsPrivate"))
                {
                    IsPrivate = item.Value == "1";
                }
                else if (IsEqual(itemName, "PinnedPivot"))
                {
                    // Assigns true or false whenever the element exists, so the nullable stays
                    // unset only when the element was not written.
                    PinnedPivot = (item.Value == "1");
                }
                else if (IsEqual(itemName, "PinnedBorder"))
                {
                    PinnedBorder = (item.Value == "1");
                }
                else if (IsEqual(itemName, "IsFavorite"))
                {
                    IsFavorite = item.Value == "1";
                }
                else if (IsEqual(itemName, "CreateTime"))
                {
                    // DateTime.Parse uses the current culture and throws FormatException on text
                    // it cannot read, so the text WriteDateTime produces has to be accepted by
                    // this parse.
                    CreateTime = DateTime.Parse(item.Value);
                }
                else if (IsEqual(itemName, "Creater"))
                {
                    Creater = item.Value;
                }
            }
        }

        protected override void OnXmlSerialize(System.Xml.Linq.XElement node)
        {
            base.OnXmlSerialize(node);
            // VER is written first, ahead of the data fields.
            WriteString(node, "VER", VER.ToString());
            WriteString(node, "ID", ID);
            WriteString(node, "Name", Name);
            WriteString(node, "Description", Description);
            WriteInteger(node, "Level", Level);
            WriteString(node, "ChartType", ChartType);
            WriteInteger(node, "Top", Top);
            WriteInteger(node, "Left", Left);
            WriteInteger(node, "Width", Width);
            WriteInteger(node, "Height", Height);
            WriteInteger(node, "ZIndex", ZIndex);
            if (PersonalData != null)
            {
                WriteString(node, "PersonalData", PersonalData.ToXml().ToString());
            }
            WriteString(node, "IsPrivate", IsPrivate ? "1" : "0");
            // Null pins are not written, so a round trip keeps null, true and false apart.
            if (PinnedPivot.HasValue)
            {
                WriteString(node, "PinnedPivot", PinnedPivot.Value ? "1" : "0");
            }
            if (PinnedBorder.HasValue)
            {
                WriteString(node, "PinnedBorder", PinnedBorder.Value ? "1" : "0");
            }
            WriteString(node, "IsFavorite", IsFavorite ? "1" : "0");
            WriteDateTime(node, "CreateTime", CreateTime);
            WriteString(node, "Creater", Creater);
        }
    }
}
