/*
 * Holds the fields of a linked logo entry (image URL, link target, window name, order index and
 * permissions) and moves them as JSON or XML. Two text fields, TooltipText and LinkName, also
 * store per-language values. The Save...LanguageMap methods rewrite them as a JSON array of
 * language entries, the ...Languages properties parse that array again on every read, and the
 * Get...ByLanguageCode methods pick one entry by code, falling back to "en-us" and then to the
 * first entry. Text that is not such an array parses to no entries, so the raw string is then used
 * as is.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Foresight.ServiceModel;
using Newtonsoft.Json;
using System.Xml.Linq;


namespace FI.ZALVITRA.Contracts.DataObjects
{    
    [JsonObject]
    public class LogoUrlInfo : DataTransferObject2
    {
        /// <summary>
        /// The setters of TooltipLanguages and LinkNameLanguages store into these fields, but the
        /// getters do not read them.
        /// </summary>
        private LogoUrlLanguage[] _TooltipLanguages = null;
        private LinkNameLanguage[] _LinkNameLanguages = null;
        public LogoUrlInfo() { }
        [JsonProperty]
        public string LogoUrl { get; set; }
        [JsonProperty]
        public string LinkName { get; set; }
        [JsonProperty]
        public string TooltipText { get; set; }
        [JsonProperty]
        public string Url { get; set; }
        [JsonProperty]
        public int IsSingletion { get; set; }
        [JsonProperty]
        public string WindowName { get; set; }
        [JsonProperty]
        public int OrderIndex { get; set; }
        [JsonProperty]
        public string IID { get; set; }
        [JsonProperty]
        public int Permissions { get; set; }
        /// <summary>
        /// File has no [JsonProperty] and is neither read nor written by the XML overrides.
        /// </summary>
        public byte[] File { get; set; }
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            // Child elements are matched by name in any order, and other names are ignored. If a
            // name appears twice, the later value stays.
            foreach (XElement childNode in node.Elements())
            {
                string elementName = childNode.Name.ToString();
                if (IsEqual(elementName, "LogoUrl"))
                {
                    LogoUrl = childNode.Value;
                }
                else if (IsEqual(elementName, "LinkName"))
                {
                    LinkName = childNode.Value;
                }
                else if (IsEqual(elementName, "TooltipText"))
                {
                    TooltipText = childNode.Value;
                }
                else if (IsEqual(elementName, "Url"))
                {
                    Url = childNode.Value;
                }

                else if (IsEqual(elementName, "IsSingletion"))
                {
                    // Convert.ToInt32 throws FormatException on text that is not an integer,
                    // including an empty element, and OverflowException beyond the Int32 range.
                    // The same holds for OrderIndex and Permissions.
                    IsSingletion = Convert.ToInt32(childNode.Value);
                }

                else if (IsEqual(elementName, "WindowName"))
                {
                    WindowName = childNode.Value;
                }
                else if (IsEqual(elementName, "OrderIndex"))
                {
                    OrderIndex = Convert.ToInt32( childNode.Value);
                }
                else if (IsEqual(elementName, "IID"))
                {
                    IID = childNode.Value;
                }
                else if (IsEqual(elementName, "Permissions"))
                {
                    Permissions = Convert.ToInt32(childNode.Value);
                }
            }
        }
        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            // TooltipText and LinkName are written as stored, so a JSON language array travels
            // inside the XML as plain element text.
            WriteString(node, "LogoUrl", LogoUrl);
            WriteString(node, "LinkName", LinkName);
            WriteString(node, "TooltipText", TooltipText);
            WriteString(node, "Url", Url);
            WriteInteger(node, "IsSingletion", IsSingletion);
            WriteString(node, "WindowName", WindowName);
            WriteInteger(node, "OrderIndex", OrderIndex);
            WriteString(node, "IID", IID);
            WriteInteger(node, "Permissions", Permissions);

        }
        /// <summary>
        /// Parses TooltipText afresh on every read, so each access returns a new array that
        /// reflects the current text. Blank text gives an empty array.
        /// </summary>
        public LogoUrlLanguage[] TooltipLanguages
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.TooltipText))
                {
                    return this.ConvertToListLanguageByTooltipText(this.TooltipText);
                }

                return new LogoUrlLanguage[0];
            }
            set
            {
                this._TooltipLanguages = value;
            }
        }


        public LinkNameLanguage[] LinkNameLanguages
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.LinkName))
                {
                    return this.ConvertToListLanguageByLinkName(this.LinkName);
                }
                return new LinkNameLanguage[0];
            }
            set
            {
                this._LinkNameLanguages = value;
            }
        }


        /// <summary>
        /// Example: with entries fr-fr "A" and en-us "B", asking for "FR-FR" returns "A" because
        /// case is ignored, and asking for "de-de" returns "B". With no en-us entry, "de-de" gets
        /// "A" from the first entry. When TooltipText is plain text that does not parse, that text
        /// itself is returned.
        /// </summary>
        public string GetTooltipByLanguageCode(string languageCode)
        {
            string defaultLang = this.TooltipText;

            // TooltipLanguages is a parsing getter, so each use of it in this method parses
            // TooltipText again.
            if (TooltipLanguages != null && TooltipLanguages.Length > 0)
            {
                // The raw text is the JSON of the entries, so only an entry can be the answer.
                defaultLang = null;
                foreach (LogoUrlLanguage item in TooltipLanguages)
                {

                    // The first exact match returns at once, even if an en-us entry was seen
                    // before it. A null Tooltip comes back as "".
                    if (languageCode.Equals(item.LanguageCode, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return item.Tooltip == null ? "" : item.Tooltip;
                    }
                    else if ("en-us".Equals(item.LanguageCode, StringComparison.CurrentCultureIgnoreCase))
                    {
                        defaultLang = item.Tooltip == null ? "" : item.Tooltip;
                    }
                }

                // Also reached when an en-us entry exists but its text is blank, so the first
                // entry then wins over the blank en-us value.
                if (string.IsNullOrWhiteSpace(defaultLang))
                {
                    defaultLang = this.TooltipLanguages[0].Tooltip;
                }
            }

            return defaultLang;
        }

        /// <summary>
        /// Set tooltip text language content in current object's TooltipText property use Json format.
        /// </summary>
        /// <param name="languageCode"></param>
        /// <param name="value"></param>
        public void SaveTooltipTextLanguageMap(string languageCode, string value)
        {
            // Parses the current entries, so a TooltipText holding plain text rather than a JSON
            // array is replaced by a list holding only the new entry.
            List<LogoUrlLanguage> lngs = this.ConvertToListLanguageByTooltipText(this.TooltipText).ToList();

            if (lngs != null)
            {
                foreach (LogoUrlLanguage item in lngs)
                {
                    // Only the first entry with this code, compared without case, is removed. The
                    // loop stops before the list changes under the enumerator.
                    if (item.LanguageCode.Equals(languageCode, StringComparison.CurrentCultureIgnoreCase))
                    {
                        lngs.Remove(item);
                        break;
                    }
                }
                // The new or replaced entry always goes to the end, so the order of entries
                // follows the order of saves, and that order decides the first-entry fallback.
                lngs.Add(new LogoUrlLanguage() { LanguageCode = languageCode, Tooltip = value });
                // Json.NET writes objects with LanguageCode and Tooltip keys, which is the shape
                // ConvertToListLanguageByTooltipText reads back.
                this.TooltipText = JsonConvert.SerializeObject(lngs);
            }
        }

        /// <summary>
        /// Null or empty text gives an empty array. So does any text Json.NET cannot read as an
        /// array of these entries, because every exception is caught and dropped.
        /// </summary>
        private LogoUrlLanguage[] ConvertToListLanguageByTooltipText(string str)
        {
            try
            {
                if (string.IsNullOrEmpty(str))
                {
                    return new LogoUrlLanguage[0];
                }
                return JsonConvert.DeserializeObject<LogoUrlLanguage[]>(str);
            }
            catch (Exception)
            {
                return new LogoUrlLanguage[0];
            }
        }

        /// <summary>
        /// Mirrors GetTooltipByLanguageCode over LinkName. An exact code match comes first, then
        /// the en-us entry, then the first entry when the en-us text is absent or blank. When
        /// LinkName holds no parsable array, the raw LinkName is returned.
        /// </summary>
        public string GetLinkNameByLanguageCode(string languageCode)
        {
            string defaultLang = this.LinkName;

            if (LinkNameLanguages != null && LinkNameLanguages.Length > 0)
            {
                defaultLang = null;
                foreach (LinkNameLanguage item in LinkNameLanguages)
                {

                    if (languageCode.Equals(item.LanguageCode, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return item.LinkName == null ? "" : item.LinkName;
                    }
                    else if ("en-us".Equals(item.LanguageCode, StringComparison.CurrentCultureIgnoreCase))
                    {
                        defaultLang = item.LinkName == null ? "" : item.LinkName;
                    }
                }

                if (string.IsNullOrWhiteSpace(defaultLang))
                {
                    defaultLang = LinkNameLanguages[0].LinkName;
                }
            }

            return defaultLang;
        }

        /// <summary>
        /// Set link name language content in current object's LinkName property use Json format.
        /// </summary>
        /// <param name="languageCode"></param>
        /// <param name="value"></param>
        public void SaveLinkNameTextLanguageMap(string languageCode, string value)
        {
            // Uses the same read, replace and append steps as SaveTooltipTextLanguageMap, applied
            // to LinkName, so the saved entry also moves to the end.
            List<LinkNameLanguage> lngs = this.ConvertToListLanguageByLinkName(this.LinkName).ToList();

            if (lngs != null)
            {
                foreach (LinkNameLanguage item in lngs)
                {
                    if (item.LanguageCode.Equals(languageCode, StringComparison.CurrentCultureIgnoreCase))
                    {
                        lngs.Remove(item);
                        break;
                    }
                }
                lngs.Add(new LinkNameLanguage() { LanguageCode = languageCode, LinkName = value });
                this.LinkName = JsonConvert.SerializeObject(lngs);
            }
        }

        /// <summary>
        /// Follows the same parsing rule as ConvertToListLanguageByTooltipText: empty or unreadable
        /// text gives an empty array.
        /// </summary>
        private LinkNameLanguage[] ConvertToListLanguageByLinkName(string str)
        {
            try
            {
                if (string.IsNullOrEmpty(str))
                {
                    return new LinkNameLanguage[0];
                }
                return JsonConvert.DeserializeObject<LinkNameLanguage[]>(str);
            }
            catch (Exception)
            {
                return new LinkNameLanguage[0];
            }
        }
    }
    /// <summary>
    /// One element of the JSON array kept in TooltipText; the property names become the JSON keys.
    /// </summary>
    public class LogoUrlLanguage
    {
        public LogoUrlLanguage() { }
        public string LanguageCode { get; set; }
        public string Tooltip { get; set; }
    }
    /// <summary>
    /// One element of the JSON array kept in LinkName; the property names become the JSON keys.
    /// </summary>
    public class LinkNameLanguage
    {
        public LinkNameLanguage() { }
        public string LanguageCode { get; set; }
        public string LinkName { get; set; }
    }

}
