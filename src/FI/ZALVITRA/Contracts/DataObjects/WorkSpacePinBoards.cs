/*
 * Wraps a single integer, PinWorkSpaceBoard, and reads and writes it as an XML child element
 * alongside a VER value that the reader skips.
 */
using System;
using System.Xml.Linq;
using Foresight.ServiceModel;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects
{
    [JsonObject]
    public class WorkSpacePinBoards : DataTransferObject2
    {
        //本类的版本
        const byte VER = 0;

        [JsonProperty]
        public int PinWorkSpaceBoard { get; set; }

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement element in node.Elements())
            {
                string name = element.Name.ToString();
                // Convert.ToInt32 throws FormatException on empty or non-numeric text; without the
                // element, the value stays 0 on a fresh object.
                if (IsEqual(name, "PinWorkSpaceBoard"))
                    this.PinWorkSpaceBoard = Convert.ToInt32(element.Value);
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            node.WriteString("VER", VER.ToString());
            node.WriteInteger("PinWorkSpaceBoard", this.PinWorkSpaceBoard);
        }
    }
}
