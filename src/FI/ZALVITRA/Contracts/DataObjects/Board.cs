/*
 * Holds a board's fields for transport in JSON and in a custom XML form built on the
 * DataTransferObject2 hooks. OnXmlDeserialize walks every child element of the node and sets the
 * property whose name matches. Element order therefore does not matter, unknown names are skipped,
 * and a repeated name lets the last one win. OnXmlSerialize writes the properties back, storing
 * each nested object (every pivot and the personal data) as the text of its own XML, which is why
 * the reader re-parses that text with XElement.Parse. Booleans travel as "1" or "0".
 */
using System;
using System.Collections.Generic;
using Foresight.ServiceModel;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects
{
    [JsonObject]
    public class Board : DataTransferObject2
    {
        public string IID { get; set; }
        public int Level { get; set; }
        public string BoardDescription { get; set; }
        public string BoardName { get; set; }
        public List<BoardPivots> BoardPivots { get; set; }
        public string Creater { get; set; }
        public bool IsMyCreate { get; set; }
        public int SecretType { get; set; }
        [JsonProperty]
        public bool Selected { get; set; }
        public bool? PinnedPivot { get; set; }
        public bool? PinnedBorder { get; set; }
        [JsonProperty]
        public BoardContainerPonseralData PersonalData { get; set; }
        [JsonProperty]
        public bool IsPrivate { get; set; }
        public string ContainerIID { get; set; }

        /// <summary>
        /// Runs the base handler first, then fills properties from the child elements; a property
        /// whose element is absent keeps its current value, so the nullable pins stay null when
        /// they were not sent.
        /// </summary>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (var item in node.Elements())
            {
                string itemName = item.Name.ToString();

                if (IsEqual(itemName, "IID"))
                {
                    IID = item.Value;
                }
                else if (IsEqual(itemName, "Level"))
                {
                    // Convert.ToInt32 turns "3" into 3 but throws FormatException on empty or
                    // non-numeric text such as "3.5"; SecretType below follows the same rule.
                    Level = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(itemName, "BoardDescription"))
                {
                    BoardDescription = item.Value;
                }
                else if (IsEqual(itemName, "BoardName"))
                {
                    BoardName = item.Value;
                }
                else if (IsEqual(itemName, "BoardPivots"))
                {
                    // The child element names are not checked: every child of BoardPivots is taken
                    // as one pivot, and the list is replaced, not merged, each time this element
                    // is seen.
                    List<BoardPivots> boardPivots = new List<BoardPivots>();
                    foreach (var child in item.Elements())
                    {
                        BoardPivots boardPivot = new BoardPivots();
                        // child.Value is the escaped XML text written by OnXmlSerialize, so it is
                        // parsed into an element before FillFromXml; empty or malformed text makes
                        // XElement.Parse throw.
                        boardPivot.FillFromXml(XElement.Parse(child.Value));
                        boardPivots.Add(boardPivot);
                    }
                    this.BoardPivots = boardPivots;
                }
                else if (IsEqual(itemName, "Creater"))
                {
                    Creater = item.Value;
                }
                else if (IsEqual(itemName, "IsMyCreate"))
                {
                    // Only the exact text "1" yields true; "0", "true" or any other value yields
                    // false.
                    IsMyCreate = item.Value == "1";
                }
                else if (IsEqual(itemName, "SecretType"))
                {
                    SecretType = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(itemName, "Selected"))
                {
                    Selected = item.Value == "1";
                }
                else if (IsEqual(itemName, "PersonalData"))
                {
                    BoardContainerPonseralData personalData = new BoardContainerPonseralData();
                    // Same nested-text convention as the pivots: the element holds the personal
                    // data's XML as a string.
                    personalData.FillFromXml(XElement.Parse(item.Value));
                    PersonalData = personalData;
                }
                else if (IsEqual(itemName, "IsPrivate"))
                {
                    IsPrivate = item.Value == "1";
                }
                else if (IsEqual(itemName, "PinnedPivot"))
                {
                    // The nullable gets a value whenever the element is present, so a round trip
                    // keeps absent apart from false.
                    PinnedPivot = item.Value == "1";
                }
                else if (IsEqual(itemName, "PinnedBorder"))
                {
                    PinnedBorder = item.Value == "1";
                }
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "IID", IID);
            WriteInteger(node, "Level", Level);
            WriteString(node, "BoardDescription", BoardDescription);
            WriteString(node, "BoardName", BoardName);
            // A null list writes no BoardPivots element at all, while an empty list writes an
            // empty one, which the reader turns back into an empty list rather than null.
            if (this.BoardPivots != null)
            {
                XElement element = new XElement("BoardPivots");
                node.Add(element);
                foreach (var item in this.BoardPivots)
                {
                    // Each pivot is serialized to XML and stored as string content under a
                    // BoardPivotsNode child, matching the XElement.Parse step in OnXmlDeserialize.
                    WriteString(element, "BoardPivotsNode", item.ToXml().ToString());
                }
            }
            WriteString(node, "Creater", Creater);
            WriteString(node, "IsMyCreate", IsMyCreate ? "1" : "0");
            WriteInteger(node, "SecretType", SecretType);
            WriteString(node, "Selected", Selected ? "1" : "0");
            if (PersonalData != null)
            {
                WriteString(node, "PersonalData", PersonalData.ToXml().ToString());
            }
            WriteString(node, "IsPrivate", IsPrivate ? "1" : "0");
            // Skipped when null so the reader leaves the property null; true or false is written
            // as "1" or "0".
            if (PinnedPivot.HasValue)
            {
                WriteString(node, "PinnedPivot", PinnedPivot.Value ? "1" : "0");
            }
            if (PinnedBorder.HasValue)
            {
                WriteString(node, "PinnedBorder", PinnedBorder.Value ? "1" : "0");
            }
        }
    }
}
