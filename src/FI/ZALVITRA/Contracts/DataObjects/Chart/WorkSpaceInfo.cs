/*
 * Defines the records for workspaces, boards, charts, message types and categories, plus
 * per-language texts and a user's chart filters, each mapping itself to and from XML child
 * elements. The record classes inherit BaseInfo: every override first calls the base, which
 * handles the shared fields, then scans the same node again for its own names, so element order
 * doesn't matter. Booleans travel as the strings 1 and 0, and nullable ones are omitted when null
 * so null survives a round trip. Nested lists are a wrapper element whose children each hold one
 * object's complete XML as escaped text, which the reader turns back into objects with
 * XElement.Parse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;
using Foresight.Data;
using Foresight.ServiceModel;
using Foresight;
namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    [JsonObject]
    public class WorkSpaceInfo : BaseInfo
    {
        /// <summary>
        /// Emitted after the BaseInfo output, which has already written a VER element of its own.
        /// </summary>
        private const byte VER = 0;
        public string WSPName { get; set; }
        public string WSPDescription { get; set; }
        public bool PersonalChecked { get; set; }
        public bool IsFavorite { get; set; }
        /// <summary>
        /// Null means no Languages element is written or read; an empty list writes an empty
        /// element, which reads back as an empty list rather than null.
        /// </summary>
        public List<WorkSpaceLanguage> Languages { get; set; }

        #region 序列化/反序列化

        protected override void OnXmlDeserialize(XElement node)
        {
            // The base pass fills the shared fields; this loop revisits all children and picks out
            // only the workspace names.
            base.OnXmlDeserialize(node);


            foreach (XElement ele in node.Elements())
            {
                string eleName = ele.Name.ToString();
                if (IsEqual(eleName, "WSPName"))
                {
                    this.WSPName = ele.Value;
                }
                else if (IsEqual(eleName, "PersonalChecked"))
                {
                    // As with every boolean here, only the exact text 1 is true.
                    this.PersonalChecked = (ele.Value == "1");
                }
                else if (IsEqual(eleName, "WSPDescription"))
                {
                    this.WSPDescription = ele.Value;
                }
                else if (IsEqual(eleName, "IsFavorite"))
                {
                    this.IsFavorite = (ele.Value == "1");
                }
                else if (IsEqual(eleName, "Languages"))
                {
                    List<WorkSpaceLanguage> list = new List<WorkSpaceLanguage>();
                    // Child names aren't checked: every child of Languages counts as one entry,
                    // and its text must be a complete XML document or XElement.Parse throws.
                    foreach (XElement eleItem in ele.Elements())
                    {
                        WorkSpaceLanguage obj = new WorkSpaceLanguage();
                        obj.FillFromXml(XElement.Parse(eleItem.Value));
                        list.Add(obj);
                    }
                    // Assigned only after every entry parsed, so a failing entry leaves the
                    // previous Languages value in place.
                    this.Languages = list;

                }
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());

            WriteString(node, "WSPName", this.WSPName);
            WriteString(node, "PersonalChecked", this.PersonalChecked ? "1" : "0");
            WriteString(node, "WSPDescription", this.WSPDescription);
            WriteString(node, "IsFavorite", this.IsFavorite ? "1" : "0");


            // Writing the wrapper only for a non-null list keeps null and empty distinct on the
            // reading side.
            if (this.Languages != null)
            {
                var eleLanguages = new XElement("Languages");
                node.Add(eleLanguages);
                foreach (WorkSpaceLanguage item in this.Languages)
                {
                    // The item's XML becomes the text of a WorkSpaceLanguage element, so its
                    // markup is escaped inside the parent; the reader undoes this with
                    // XElement.Parse on the element's Value.
                    WriteString(eleLanguages, "WorkSpaceLanguage", item.ToXml().ToString());

                }

            }
        }

        #endregion

    }
    /// <summary>
    /// Flat record of a name, description, language code and two identifiers; it derives from
    /// DataTransferObject2 directly, so no BaseInfo fields are read or written.
    /// </summary>
    [JsonObject]
    public class WorkSpaceLanguage : DataTransferObject2
    {
        private const byte VER = 0;

        [FIDatatableColumnMapping("WorkSpaceDescription")]
        [JsonProperty]
        public string WorkSpaceDescription { get; set; }

        [FIDatatableColumnMapping("WorkSpaceName")]
        [JsonProperty]
        public string WorkSpaceName { get; set; }

        [FIDatatableColumnMapping("IID")]
        [JsonProperty]
        public string IID { get; set; }

        [FIDatatableColumnMapping("LanguageCode")]
        [JsonProperty]
        public string LanguageCode { get; set; }

        [FIDatatableColumnMapping("WorkSpaceIID")]
        [JsonProperty]
        public string WorkSpaceIID { get; set; }


        #region 序列化/反序列化

        /// <summary>
        /// Reads only its five names; anything else in the node is ignored.
        /// </summary>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);


            foreach (XElement ele in node.Elements())
            {
                string eleName = ele.Name.ToString();
                if (IsEqual(eleName, "WorkSpaceDescription"))
                {
                    this.WorkSpaceDescription = ele.Value;
                }
                else if (IsEqual(eleName, "WorkSpaceName"))
                {
                    this.WorkSpaceName = ele.Value;
                }
                else if (IsEqual(eleName, "IID"))
                {
                    this.IID = ele.Value;
                }
                else if (IsEqual(eleName, "LanguageCode"))
                {
                    this.LanguageCode = ele.Value;
                }
                else if (IsEqual(eleName, "WorkSpaceIID"))
                {
                    WorkSpaceIID = ele.Value;
                }

            }
        }


        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());

            WriteString(node, "WorkSpaceDescription", this.WorkSpaceDescription);
            WriteString(node, "WorkSpaceName", WorkSpaceName);
            WriteString(node, "IID", IID);

            WriteString(node, "LanguageCode", LanguageCode);
            WriteString(node, "WorkSpaceIID", WorkSpaceIID);
        }

        #endregion

    }

    /// <summary>
    /// Mirrors WorkSpaceLanguage field for field with board-prefixed names, and is nested inside
    /// BoardInfo the same way.
    /// </summary>
    [JsonObject]
    public class BoardLanguage : DataTransferObject2
    {
        private const byte VER = 0;

        [FIDatatableColumnMapping("BoardDescription")]
        [JsonProperty]
        public string BoardDescription { get; set; }

        [FIDatatableColumnMapping("BoardName")]
        [JsonProperty]
        public string BoardName { get; set; }

        [FIDatatableColumnMapping("IID")]
        [JsonProperty]
        public string IID { get; set; }

        [FIDatatableColumnMapping("LanguageCode")]
        [JsonProperty]
        public string LanguageCode { get; set; }

        [FIDatatableColumnMapping("BoardIID")]
        [JsonProperty]
        public string BoardIID { get; set; }



        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);


            foreach (XElement ele in node.Elements())
            {
                string eleName = ele.Name.ToString();
                if (IsEqual(eleName, "BoardDescription"))
                {
                    this.BoardDescription = ele.Value;
                }
                else if (IsEqual(eleName, "BoardName"))
                {
                    this.BoardName = ele.Value;
                }
                else if (IsEqual(eleName, "IID"))
                {
                    this.IID = ele.Value;
                }
                else if (IsEqual(eleName, "LanguageCode"))
                {
                    this.LanguageCode = ele.Value;
                }
                else if (IsEqual(eleName, "BoardIID"))
                {
                    BoardIID = ele.Value;
                }

            }
        }


        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());

            WriteString(node, "BoardDescription", this.BoardDescription);
            WriteString(node, "BoardName", BoardName);
            WriteString(node, "IID", IID);

            WriteString(node, "LanguageCode", LanguageCode);
            WriteString(node, "BoardIID", BoardIID);
        }

    }


    [JsonObject]
    public class BoardInfo : BaseInfo
    {
        private const byte VER = 0;
        public string BoardName { get; set; }
        public string BoardDescription { get; set; }
        /// <summary>
        /// Stays null when the node has no PinnedBorder element; a present element sets true or
        /// false, and serializing writes it only when set, so all three states round-trip.
        /// </summary>
        public bool? PinnedBorder { get; set; }
        public bool? PinnedPivot { get; set; }
        public bool IsFavorite { get; set; }
        public List<BoardLanguage> Languages { get; set; }

        #region 序列化/反序列化

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);


            foreach (XElement ele in node.Elements())
            {
                string eleName = ele.Name.ToString();
                if (IsEqual(eleName, "BoardName"))
                {
                    this.BoardName = ele.Value;
                }
                else if (IsEqual(eleName, "BoardDescription"))
                {
                    this.BoardDescription = ele.Value;
                }
                else if (IsEqual(eleName, "PinnedBorder"))
                {
                    this.PinnedBorder = (ele.Value == "1");
                }
                else if (IsEqual(eleName, "PinnedPivot"))
                {
                    this.PinnedPivot = (ele.Value == "1");
                }
                else if (IsEqual(eleName, "IsFavorite"))
                {
                    this.IsFavorite = (ele.Value == "1");
                }
                else if (IsEqual(eleName, "Languages"))
                {
                    List<BoardLanguage> list = new List<BoardLanguage>();
                    // As for workspaces, every child counts as an entry, its text must parse as
                    // XML, and the list is assigned only once all entries succeed.
                    foreach (XElement eleItem in ele.Elements())
                    {
                        BoardLanguage obj = new BoardLanguage();
                        obj.FillFromXml(XElement.Parse(eleItem.Value));
                        list.Add(obj);
                    }
                    this.Languages = list;
                }



            }


        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());

            WriteString(node, "BoardName", this.BoardName);
            WriteString(node, "BoardDescription", this.BoardDescription);

            if (this.PinnedBorder != null)
                WriteString(node, "PinnedBorder", this.PinnedBorder.Value ? "1" : "0");
            if (this.PinnedPivot != null)
                WriteString(node, "PinnedPivot", this.PinnedPivot.Value ? "1" : "0");

            WriteString(node, "IsFavorite", this.IsFavorite ? "1" : "0");
            if (this.Languages != null)
            {
                var eleLanguages = new XElement("Languages");
                node.Add(eleLanguages);
                foreach (BoardLanguage item in this.Languages)
                {
                    // Stored as escaped XML text under a BoardLanguage element, as in the
                    // workspace case.
                    WriteString(eleLanguages, "BoardLanguage", item.ToXml().ToString());

                }

            }
        }

        #endregion
    }

    [JsonObject]
    public class ChartInfo : BaseInfo
    {
        private const byte VER = 0;
        public string ChartClassName { get; set; }
        public string ChartDescription { get; set; }
        public string ChartName { get; set; }
        public string ChartClassIID { get; set; }
        /// <summary>
        /// Integer code that drives LevelNumber and ShowSecretType; it is read with
        /// Convert.ToInt32, so a non-numeric IsPublic element throws while deserializing.
        /// </summary>
        public int IsPublic { get; set; }
        public string LevelName { get; set; }
        public bool IsFavorite { get; set; }

        /// <summary>
        /// Derived from IsPublic: 0 gives 3, 1 gives 2, 2 gives 0, and every other value, including
        /// 11, 12, 13 and any negative, gives 1; for example IsPublic 1 yields the string 2. It has
        /// no setter and no XML element, so it always reflects the current IsPublic.
        /// </summary>
        public string LevelNumber
        {
            get
            {
                switch (this.IsPublic)
                {
                    case 0:
                        return "3";
                    case 1:
                        return "2";
                    case 2:
                        return "0";
                    case 11:
                        return "1";
                    case 12:
                        return "1";
                    case 13:
                        return "1";
                }
                return "1";
            }
        }

        /// <summary>
        /// Yes only when IsPublic is at least 10 and the SecretType read by BaseInfo is 0: IsPublic
        /// 11 with SecretType 0 gives Yes, while IsPublic 11 with SecretType 1, or IsPublic 2 with
        /// SecretType 0, gives No.
        /// </summary>
        public string ShowSecretType
        {
            get
            {
                if (this.IsPublic >= 10 && this.SecretType == 0)
                {
                    return "Yes";
                }
                return "No";
            }
        }

        public int PublishType { get; set; }

        public bool? PinnedBorder { get; set; }
        public bool? PinnedPivot { get; set; }

        public bool HasNote { get; set; }

        /// <summary>
        /// Empty string when HasNote is false, otherwise the one-character marker; being a public
        /// getter it still appears in Newtonsoft JSON output even though XML never carries it.
        /// </summary>
        public string NoteTag
        {
            get
            {
                if (!this.HasNote)
                {
                    return string.Empty;
                }
                return "?";
            }
        }


        #region 序列化/反序列化

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);

            foreach (XElement ele in node.Elements())
            {
                string eleName = ele.Name.ToString();
                if (IsEqual(eleName, "ChartName"))
                {
                    this.ChartName = ele.Value;
                }
                else if (IsEqual(eleName, "ChartClassIID"))
                {
                    this.ChartClassIID = ele.Value;
                }
                else if (IsEqual(eleName, "ChartClassName"))
                {
                    this.ChartClassName = ele.Value;
                }
                else if (IsEqual(eleName, "ChartDescription"))
                {
                    this.ChartDescription = ele.Value;
                }
                else if (IsEqual(eleName, "LevelName"))
                {
                    this.LevelName = ele.Value;
                }
                else if (IsEqual(eleName, "IsPublic"))
                {
                    this.IsPublic = Convert.ToInt32(ele.Value);
                }
                else if (IsEqual(eleName, "PublishType"))
                {
                    // Parsed the same way as IsPublic, but takes no part in the derived properties
                    // above.
                    this.PublishType = Convert.ToInt32(ele.Value);
                }
                else if (IsEqual(eleName, "PinnedBorder"))
                {
                    this.PinnedBorder = (ele.Value == "1");
                }
                else if (IsEqual(eleName, "PinnedPivot"))
                {
                    this.PinnedPivot = (ele.Value == "1");
                }
                else if (IsEqual(eleName, "IsFavorite"))
                {
                    this.IsFavorite = (ele.Value == "1");
                }
                else if (IsEqual(eleName, "HasNote"))
                {
                    this.HasNote = (ele.Value == "1");
                }
            }


        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());

            WriteString(node, "ChartName", this.ChartName);
            WriteString(node, "ChartClassIID", this.ChartClassIID);
            WriteString(node, "ChartClassName", this.ChartClassName);
            WriteString(node, "ChartDescription", this.ChartDescription);
            WriteString(node, "LevelName", this.LevelName);
            WriteInteger(node, "IsPublic", this.IsPublic);
            WriteInteger(node, "PublishType", this.PublishType);
            // The two pinned flags are written only when set, unlike IsFavorite and HasNote, which
            // always appear as 1 or 0.
            if (this.PinnedBorder != null)
                WriteString(node, "PinnedBorder", this.PinnedBorder.Value ? "1" : "0");
            if (this.PinnedPivot != null)
                WriteString(node, "PinnedPivot", this.PinnedPivot.Value ? "1" : "0");
            WriteString(node, "IsFavorite", this.IsFavorite ? "1" : "0");
            WriteString(node, "HasNote", this.HasNote ? "1" : "0");
        }

        #endregion

    }
    /// <summary>
    /// Adds a message type name to the BaseInfo fields.
    /// </summary>
    [JsonObject]
    public class MessageTypeInfo : BaseInfo
    {
        private const byte VER = 0;
        public string MessageTypeName { get; set; }
        /// <summary>
        /// Neither override has a Description element, so this value is not written to or restored
        /// from XML.
        /// </summary>
        public string Description { get; set; }


        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);


            foreach (XElement ele in node.Elements())
            {
                string eleName = ele.Name.ToString();
                if (IsEqual(eleName, "MessageTypeName"))
                {
                    this.MessageTypeName = ele.Value;
                }

            }


        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());

            WriteString(node, "MessageTypeName", this.MessageTypeName);
        }



    }
    /// <summary>
    /// Identifier and name pair; unlike the other classes it writes no VER element.
    /// </summary>
    [JsonObject]
    public class CategoryInfo : DataTransferObject2
    {
        [JsonProperty]
        public string IID { get; set; }
        [JsonProperty]
        public string CategoryName { get; set; }


        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement ele in node.Elements())
            {
                string eleName = ele.Name.ToString();
                if (IsEqual(eleName, "IID"))
                {
                    this.IID = ele.Value;
                }
                else if (IsEqual(eleName, "CategoryName"))
                {
                    this.CategoryName = ele.Value;
                }
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "IID", this.IID);
            WriteString(node, "CategoryName", this.CategoryName);
        }
    }

    /// <summary>
    /// Holds an array of ChartFilter objects stored with the same escaped-XML nesting as the
    /// language lists.
    /// </summary>
    [JsonObject]
    public class ChartUserSelfInfoIntf : DataTransferObject2
    {
        private const byte VER = 0;

        [JsonProperty]
        public ChartFilter[] UserChartFilter { get; set; }

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement ele in node.Elements())
            {
                string eleName = ele.Name.ToString();
                if (IsEqual(eleName, "UserChartFilter"))
                {
                    List<ChartFilter> chartFilterList = new List<ChartFilter>();
                    foreach (XElement eleItem in ele.Elements())
                    {
                        ChartFilter chartFilter = new ChartFilter();
                        chartFilter.FillFromXml(XElement.Parse(eleItem.Value));
                        chartFilterList.Add(chartFilter);
                    }
                    // Converted to an array only after every child parsed; an empty wrapper gives
                    // an empty array, while a missing wrapper leaves the property null.
                    this.UserChartFilter = chartFilterList.ToArray();
                }
            }
        }


        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);

            WriteString(node, "VER", VER.ToString());

            if (this.UserChartFilter != null)
            {
                var eleFilters = new XElement("UserChartFilter");
                node.Add(eleFilters);
                foreach (var item in this.UserChartFilter)
                {
                    WriteString(eleFilters, "ChartFilter", item.ToXml().ToString());

                }

            }
        }
    }
}
