/*
 * Carries a user group, its selection flag and its member users between services as JSON or XML.
 * The XML reader walks the child elements and fills the property whose name matches, and the
 * writer emits the same names. The members are nested as UserSimple objects inside a "Users"
 * element. A boolean travels as the text "1" or "0".
 */
using System.Xml.Linq;
using Foresight.ServiceModel;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects
{
    [JsonObject]
    public class UserGroupSimple : DataTransferObject2
    {
        [JsonProperty]
        public bool IsSelected
        {
            get;
            set;
        }
       
        [JsonProperty]
        public string UserGroupID
        {
            get;
            set;
        }

        [JsonProperty]
        public string UserGroupName
        {
            get;
            set;
        }

        [JsonProperty]
        public string UserGroupFullName
        {
            get;
            set;
        }

        [JsonProperty]
        public string Description
        {
            get;
            set;
        }

        [JsonProperty]
        public int GroupMode
        {
            get;
            set;
        }

        [JsonProperty]
        public UserSimple[] Users
        {
            get;
            set;
        }

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);

            // Element order does not matter, and unknown names are skipped.
            foreach (XElement childNode in node.Elements())
            {
                string elementName = childNode.Name.ToString();
                if (IsEqual(elementName, "IsSelected"))
                {
                    // Only the exact text "1" reads as true, so "true", " 1" or an empty element
                    // all give false.
                    this.IsSelected = childNode.Value == "1";
                }
                else if (IsEqual(elementName, "UserGroupID"))
                {
                    this.UserGroupID = childNode.Value;
                }
                else if (IsEqual(elementName, "UserGroupName"))
                {
                    this.UserGroupName = childNode.Value;
                }
                else if (IsEqual(elementName, "UserGroupFullName"))
                {
                    this.UserGroupFullName = childNode.Value;
                }
                else if (IsEqual(elementName, "Description"))
                {
                    this.Description = childNode.Value;
                }
                else if (IsEqual(elementName, "GroupMode"))
                {
                    // int.Parse throws FormatException if the element is empty or not an integer,
                    // and that stops the whole read.
                    this.GroupMode = int.Parse(childNode.Value);
                }
                else if (IsEqual(elementName, "Users"))
                {
                    // The cast throws InvalidCastException unless the deserialized array really is
                    // a UserSimple[]. When no Users element is present, Users keeps its previous
                    // value, which is null on a new object.
                    this.Users = (UserSimple[])DeserializeDTOArray(childNode);
                }
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);

            // Written as "1" or "0" to match the reading of IsSelected above.
            WriteString(node, "IsSelected", this.IsSelected ? "1" : "0");
            WriteString(node, "UserGroupID", this.UserGroupID);
            WriteString(node, "UserGroupName", this.UserGroupName);
            WriteString(node, "UserGroupFullName", this.UserGroupFullName);
            WriteString(node, "Description", this.Description);
            WriteInteger(node, "GroupMode", this.GroupMode);
            // Users go into their own "Users" element, which the reader looks for by name.
            if (this.Users != null)
            {
                XElement users = new XElement("Users");
                node.Add(users);
                SerializeDTOArray(users, this.Users);
            }
        }
    }
}
