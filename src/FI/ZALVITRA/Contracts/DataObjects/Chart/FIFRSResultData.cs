/*
 * Wraps an error code and an arbitrary result object for JSON or XML transfer. XML writing adds
 * VER and always writes ErrorCode, but writes FIFRSData only when it is non-null, so a null result
 * stays null on read back.
 */
using FI.ZALVITRA.Contracts.DataObjects.Enumeration;
using Foresight.ServiceModel;
using Newtonsoft.Json;
using System.Xml.Linq;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    [JsonObject]
    public class FIFRSResultData : DataTransferObject2
    {
        private const byte VER = 0;
        
        public uint ErrorCode { get; set; }
        public object FIFRSData { get; set; }

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);

            foreach (var el in node.Elements())
            {
                string memberName = el.Name.ToString();

                // uint.Parse throws FormatException on empty or non-numeric text, and
                // OverflowException for negatives such as -1 or values above 4294967295.
                if (IsEqual(memberName, "ErrorCode"))
                    ErrorCode = uint.Parse(el.Value);
                else if (IsEqual(memberName, "FIFRSData"))
                {
                    FIFRSData = DataTransferObject2.DeserializeObject(el, out _);
                }
            }
        }

      protected override void OnXmlSerialize(XElement node)
      {
        base.OnXmlSerialize(node);
  
        DataTransferObject2.WriteString(node, "VER", VER.ToString());
        DataTransferObject2.WriteInteger(node, "ErrorCode", ErrorCode);
        if (FIFRSData != null)
            DataTransferObject2.SerializeObject(node, "FIFRSData", FIFRSData);
      }
    }
}
