// Stand-in for the maker's framework (Foresight.ServiceModel), which cannot be had here; written from
// its callers in src/: the key/value pairs, the value kinds and the XElement writing helpers.
using System.Xml.Linq;

namespace Foresight.ServiceModel
{
    /// <summary>
    /// The kinds of value that SerializeObject marks; the primitive ones carry the names of TypeCode.
    /// </summary>
    public enum SupportedTypes
    {
        None, Boolean, Char, SByte, Byte, Int16, UInt16, Int32, UInt32, Int64, UInt64,
        Single, Double, Decimal, DateTime, String, Guid, Object, Array, Json
    }

    public enum ClientTypes
    {
        Silverlight
    }

    public enum DataTransFormat
    {
        Binary
    }

    public class StringKeyValue : DataTransferObject2
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    public class IntKeyValue : DataTransferObject2
    {
        public int Key { get; set; }
        public string Value { get; set; }
    }

    public class Int64KeyValue : DataTransferObject2
    {
        public long Key { get; set; }
        public string Value { get; set; }
    }

    public static class XElementExtensions
    {
        public static void WriteString(this XElement node, string name, string value)
        {
            DataTransferObject2.WriteString(node, name, value);
        }

        public static void WriteInteger(this XElement node, string name, long value)
        {
            DataTransferObject2.WriteInteger(node, name, value);
        }
    }
}
