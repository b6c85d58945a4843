// Stand-in for the maker's framework (Foresight.ServiceModel), which cannot be had here; written from
// its callers in src/. A contract object travels as an XML document whose root element is "root".
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace Foresight.ServiceModel
{
    /// <summary>
    /// Base of every contract object: ToXml/FillFromXml run the OnXmlSerialize/OnXmlDeserialize hooks.
    /// A class that declares neither hook travels whole as its JSON under one "json" element.
    /// </summary>
    public abstract class DataTransferObject2
    {
        private static readonly ConcurrentDictionary<string, Type> KnownTypes = new ConcurrentDictionary<string, Type>();
        private static readonly ConcurrentDictionary<Type, bool> OwnHooks = new ConcurrentDictionary<Type, bool>();

        public XDocument ToXml()
        {
            XElement root = new XElement("root");
            OnXmlSerialize(root);
            return new XDocument(root);
        }

        public void FillFromXml(XElement node)
        {
            OnXmlDeserialize(node);
        }

        protected virtual void OnXmlSerialize(XElement node)
        {
            if (!HasOwnHooks())
            {
                node.Add(new XElement("json", JsonConvert.SerializeObject(this)));
            }
        }

        protected virtual void OnXmlDeserialize(XElement node)
        {
            XElement json = node.Element("json");
            if (!HasOwnHooks() && json != null)
            {
                JsonConvert.PopulateObject(json.Value, this);
            }
        }

        /// <summary>
        /// Whether the class declares a hook of its own; asked once per class, since every object's
        /// serialization passes through here.
        /// </summary>
        private bool HasOwnHooks()
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            return OwnHooks.GetOrAdd(GetType(), type => type.GetMethod("OnXmlSerialize", flags).DeclaringType != typeof(DataTransferObject2)
                || type.GetMethod("OnXmlDeserialize", flags).DeclaringType != typeof(DataTransferObject2));
        }

        public static void RegisterKnownTypes(Type[] types)
        {
            foreach (Type type in types)
            {
                KnownTypes[type.FullName] = type;
            }
        }

        private static Type GetKnownType(XElement node)
        {
            string name = (string)node.Attribute("class");
            Type type;
            if (name == null || !KnownTypes.TryGetValue(name, out type))
            {
                throw new InvalidOperationException("Type '" + name + "' is not a registered contract type.");
            }
            return type;
        }

        public static bool IsEqual(string name1, string name2)
        {
            return string.Equals(name1, name2, StringComparison.OrdinalIgnoreCase);
        }

        public static void WriteString(XElement node, string name, string value)
        {
            node.Add(new XElement(name, value ?? string.Empty));
        }

        public static void WriteInteger(XElement node, string name, long value)
        {
            node.Add(new XElement(name, value.ToString(CultureInfo.InvariantCulture)));
        }

        public static void WriteFloat(XElement node, string name, decimal value)
        {
            node.Add(new XElement(name, value.ToString(CultureInfo.InvariantCulture)));
        }

        public static void WriteFloat(XElement node, string name, double value)
        {
            node.Add(new XElement(name, value.ToString("R", CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Round-trip ("o") text, so ReadDateTime and DateTime.Parse both give back the same instant.
        /// </summary>
        public static void WriteDateTime(XElement node, string name, DateTime value)
        {
            node.Add(new XElement(name, value.ToString("o", CultureInfo.InvariantCulture)));
        }

        public static DateTime ReadDateTime(XElement node)
        {
            return DateTime.Parse(node.Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        /// <summary>
        /// The first child named <paramref name="name"/> (case-insensitive) converted to T, or the default.
        /// </summary>
        public static T ReadSubnode<T>(XElement node, string name, T defaultValue)
        {
            XElement child = node.Elements().FirstOrDefault(e => IsEqual(e.Name.ToString(), name));
            if (child == null)
            {
                return defaultValue;
            }
            if (typeof(T) == typeof(DateTime))
            {
                return (T)(object)ReadDateTime(child);
            }
            return (T)Convert.ChangeType(child.Value, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Adds element <paramref name="name"/> whose "type" attribute marks the kind of value: a primitive
        /// as its text, a contract object as its XML, an array as "item" children, any other registered
        /// class as its JSON; the last three name their class in a "class" attribute.
        /// </summary>
        public static void SerializeObject(XElement node, string name, object value)
        {
            XElement element = new XElement(name);
            node.Add(element);
            SupportedTypes kind;
            if (value == null)
            {
                kind = SupportedTypes.None;
            }
            else if (value is Guid)
            {
                kind = SupportedTypes.Guid;
                element.Value = value.ToString();
            }
            else if (!value.GetType().IsEnum && Type.GetTypeCode(value.GetType()) != TypeCode.Object)
            {
                kind = (SupportedTypes)Enum.Parse(typeof(SupportedTypes), Type.GetTypeCode(value.GetType()).ToString());
                element.Value = value is DateTime ? ((DateTime)value).ToString("o", CultureInfo.InvariantCulture)
                    : value is double ? ((double)value).ToString("R", CultureInfo.InvariantCulture)
                    : value is float ? ((float)value).ToString("R", CultureInfo.InvariantCulture)
                    : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            else
            {
                element.SetAttributeValue("class", value.GetType().FullName);
                if (value is DataTransferObject2)
                {
                    kind = SupportedTypes.Object;
                    element.Add(((DataTransferObject2)value).ToXml().Root);
                }
                else if (value is Array)
                {
                    kind = SupportedTypes.Array;
                    foreach (object item in (Array)value)
                    {
                        SerializeObject(element, "item", item);
                    }
                }
                else
                {
                    kind = SupportedTypes.Json;
                    element.Value = JsonConvert.SerializeObject(value);
                }
            }
            element.SetAttributeValue("type", kind);
        }

        public static object DeserializeObject(XElement node)
        {
            SupportedTypes kind;
            return DeserializeObject(node, out kind);
        }

        /// <summary>
        /// Reads what SerializeObject wrote; a class that was not registered cannot be read back.
        /// </summary>
        public static object DeserializeObject(XElement node, out SupportedTypes kind)
        {
            string text = (string)node.Attribute("type");
            kind = text == null ? SupportedTypes.None : (SupportedTypes)Enum.Parse(typeof(SupportedTypes), text);
            switch (kind)
            {
                case SupportedTypes.None:
                    return null;
                case SupportedTypes.Guid:
                    return new Guid(node.Value);
                case SupportedTypes.DateTime:
                    return ReadDateTime(node);
                case SupportedTypes.Object:
                    DataTransferObject2 dto = (DataTransferObject2)Activator.CreateInstance(GetKnownType(node));
                    dto.FillFromXml(node.Element("root"));
                    return dto;
                case SupportedTypes.Array:
                    return ToArray(GetKnownType(node).GetElementType(), node);
                case SupportedTypes.Json:
                    return JsonConvert.DeserializeObject(node.Value, GetKnownType(node));
                default:
                    TypeCode code = (TypeCode)Enum.Parse(typeof(TypeCode), kind.ToString());
                    return Convert.ChangeType(node.Value, code, CultureInfo.InvariantCulture);
            }
        }

        private static Array ToArray(Type elementType, XElement node)
        {
            object[] items = node.Elements().Select(e => DeserializeObject(e)).ToArray();
            Array array = Array.CreateInstance(elementType, items.Length);
            Array.Copy(items, array, items.Length);
            return array;
        }

        /// <summary>
        /// Writes each item's XML into <paramref name="node"/>, which names the items' class.
        /// </summary>
        public static void SerializeDTOArray(XElement node, DataTransferObject2[] array)
        {
            if (array == null)
            {
                return;
            }
            node.SetAttributeValue("class", array.GetType().GetElementType().FullName);
            foreach (DataTransferObject2 item in array)
            {
                node.Add(new XElement("item", item.ToXml().Root));
            }
        }

        /// <summary>
        /// Reads the items SerializeDTOArray wrote into an array of their own class.
        /// </summary>
        public static Array DeserializeDTOArray(XElement node)
        {
            Type type = Type.GetType((string)node.Attribute("class"), true);
            XElement[] items = node.Elements().ToArray();
            Array array = Array.CreateInstance(type, items.Length);
            for (int i = 0; i < items.Length; i++)
            {
                DataTransferObject2 item = (DataTransferObject2)Activator.CreateInstance(type);
                item.FillFromXml(items[i].Element("root"));
                array.SetValue(item, i);
            }
            return array;
        }
    }
}
