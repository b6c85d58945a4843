using System;
using System.Xml.Linq;
using Foresight.ServiceModel;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects
{
    [JsonObject]
    public class RssItem : DataTransferObject2
    {
        /// <summary>
        /// referred to as Headline 
        /// </summary>
        [JsonProperty]
        public String title { get; set; }

        /// <summary>
        /// URL for the source news story
        /// </summary>
        [JsonProperty]
        public String link { get; set; }

        /// <summary>
        /// Time the story was released
        /// </summary>
        [JsonProperty]
        public String pubDate { get; set; }

        /// <summary>
        /// Source text of the story. Not restricted in
        /// size or length. Often holds a rendition of
        /// the story html that allows the story to be
        /// fully displayed in a browser or other device
        /// </summary>
        [JsonProperty]
        public String description { get; set; }

        /// <summary>
        /// Element names must match the lower-case property names for a field to load.
        /// </summary>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);

            foreach (XElement child in node.Elements())
            {
                String childName = child.Name.ToString();
                if (IsEqual(childName, "title"))
                    title = child.Value;
                else if (IsEqual(childName, "link"))
                    link = child.Value;
                else if (IsEqual(childName, "pubDate"))
                    pubDate = child.Value;
                else if (IsEqual(childName, "description"))
                    description = child.Value;
            }
        }

        /// <summary>
        /// No VER element is written for this type, unlike most others in this set.
        /// </summary>
        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);

            node.WriteString("title", title);
            node.WriteString("link", link);
            node.WriteString("pubDate", pubDate);
            node.WriteString("description", description);
        }
    }
}
