/*
 * Carries one comment record between services as JSON, through the [JsonProperty] members, and as
 * XML, through the two overrides, each of which first runs the base class step. The posting time
 * is kept in PostedOn_Utc as a tick count. It becomes a UTC DateTime only when XML is written and
 * goes back to ticks when XML is read. The subelement names match the property names.
 */
using System;
using System.Xml.Linq;
using Foresight.ServiceModel;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects
{
    [JsonObject]
    public class CommentInfo : DataTransferObject2
    {
        [JsonProperty]
        public long ID
        {
            get;
            set;
        }

        [JsonProperty]
        public string RefID
        {
            get;
            set;
        }

        [JsonProperty]
        public string RefType
        {
            get;
            set;
        }

        [JsonProperty]
        public string Comments
        {
            get;
            set;
        }

        [JsonProperty]
        public string PostedByID
        {
            get;
            set;
        }

        [JsonProperty]
        public string PostedByName
        {
            get;
            set;
        }

        [JsonProperty]
        public long PostedOn_Utc
        {
            get;
            set;
        }

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);

            // The type of each default picks the reading: 0L for the long ID and string.Empty for
            // the text fields.
            this.ID = ReadSubnode(node, "ID", 0L);
            this.RefID = ReadSubnode(node, "RefID", string.Empty);
            this.RefType = ReadSubnode(node, "RefType", string.Empty);
            this.Comments = ReadSubnode(node, "Comments", string.Empty);
            this.PostedByID = ReadSubnode(node, "PostedByID", string.Empty);
            this.PostedByName = ReadSubnode(node, "PostedByName", string.Empty);
            // Only the Ticks of the DateTime read here are kept, and the default passed is the
            // current UTC time rather than zero.
            this.PostedOn_Utc = ReadSubnode(node, "PostedOn_Utc", DateTime.UtcNow).Ticks;
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);

            WriteString(node, "ID", this.ID.ToString());
            WriteString(node, "RefID", this.RefID);
            WriteString(node, "RefType", this.RefType);
            WriteString(node, "Comments", this.Comments);
            WriteString(node, "PostedByID", this.PostedByID);
            WriteString(node, "PostedByName", this.PostedByName);
            // The tick count is rebuilt as a UTC DateTime, so it must lie between 0 and
            // DateTime.MaxValue.Ticks or the DateTime constructor throws
            // ArgumentOutOfRangeException.
            WriteDateTime(node, "PostedOn_Utc", new DateTime(this.PostedOn_Utc, DateTimeKind.Utc));
        }
    }
}
