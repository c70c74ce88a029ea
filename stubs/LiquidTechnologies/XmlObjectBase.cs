// Stand-in for the LiquidTechnologies XML data-binding runtime (LiquidTechnologies.Runtime.Net40):
// the base class of the generated classes. It writes an object to XML and reads it back, driven by
// the metadata attributes on the generated class and its properties (names, namespaces, order,
// optional and mandatory items, collections, choices, enumerations, dates).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;

namespace LiquidTechnologies.Runtime.Net40
{
	/// <summary>What every generated class and interface offers.</summary>
	public interface XmlObjectInterface
	{
		XmlObjectBase GetBase();
		string Namespace { get; }
	}

	public abstract class XmlObjectBase : XmlObjectInterface, ICloneable
	{
		/// <summary>Model group of a class; Choice groups are written inside their parent's element.</summary>
		public enum XmlElementGroupType
		{
			Sequence = 0,
			Choice = 1, ChoiceGroup = 1,
			All = 2, AllGroup = 2,
			Element = 3, ELEMENT = 3, NotAGroup = 3, NotGroup = 3, NO_ELEMENT_GROUP = 3, None = 3, none = 3, Standard = 3, Undefined = 3
		}

		/// <summary>Kind of element an item is written as (informative only).</summary>
		public enum XmlElementType
		{
			Element = 0, Basic = 0, ClassElement = 0, ComplexElement = 0, UseClassElement = 0,
			ChoiceGroup = 1, ChoiceGroupElement = 1, Group = 1, ElementAnon = 1, PseudoElement = 1, UseDontCareElement = 1,
			Any = 2,
			Unknown = 3, UNKNOWN = 3, Undefined = 3, NotProperty = 3, NO_ELEMENT_TYPE = 3
		}

		/// <summary>The primitive types, reachable as Conversions.ConversionType inside generated classes.</summary>
		public static class Conversions
		{
			public enum ConversionType
			{
				None = 0, type_none = 0, Unknown = 0, NoConversion = 0, ConversionCode_NotSet = 0, CustomClass = 0, BASE64BINARY = 0,
				String = 23, type_string = 23, STRING = 23, Chars = 23, IXsdString = 23, ConversionCode_String = 23, SchemaXsdString = 23,
				XSDStringType = 23, XmlString = 23, m_String = 23, ToString = 23,
				Boolean = 24, type_boolean = 24, XSDBooleanType = 24,
				DECIMAL = 25, type_decimal = 25, XSDDecimalType = 25,
				type_integer = 26,
				type_date = 27,
				type_dateTime = 28, XmlDateTime = 28, XsdDateTimeTimezone = 28,
				XsdGYear = 29
			}

			/// <summary>Reads an xs:boolean ("true", "false", "1", "0").</summary>
			public static bool booleanFromString(string value, WhitespaceUtils.WhitespaceRule rule)
			{
				return XmlConvert.ToBoolean(WhitespaceUtils.Apply(value, rule).Trim());
			}

			/// <summary>Reads an xs:integer.</summary>
			public static BigInteger integerFromString(string value, WhitespaceUtils.WhitespaceRule rule)
			{
				return BigInteger.Parse(WhitespaceUtils.Apply(value, rule).Trim());
			}
		}

		static string s_Licensee;
		static string s_SchemaName;

		/// <summary>Records who the generated library is registered to and for which schema.</summary>
		public static void Register(string licensee, string schemaName, string key)
		{
			// The key argument is ignored in this stub, so any key is accepted; the
			// LiquidTechnologies runtime takes it as the license key that the generated library is
			// registered with.
			s_Licensee = licensee;
			s_SchemaName = schemaName;
		}

		protected string _elementName;

		protected XmlObjectBase()
		{
		}

		protected abstract void Init();
		public abstract object Clone();
		protected abstract string TargetNamespace { get; }
		public abstract string Namespace { get; }
		public abstract XmlObjectBase GetBase();

		/// <summary>Element name this object is written under.</summary>
		public string ElementName
		{
			get { return _elementName; }
		}

		/// <summary>Renames a child object to the element name its parent writes it under.</summary>
		protected void SetElementName(XmlObjectInterface child, string elementName)
		{
			if (child != null)
				child.GetBase()._elementName = elementName;
		}

		internal static void SetElementNameOf(object child, string elementName)
		{
			XmlObjectInterface xo = child as XmlObjectInterface;
			if (xo != null)
				xo.GetBase()._elementName = elementName;
		}

		/// <summary>A mandatory item may not be set to null.</summary>
		protected void Throw_IfPropertyIsNull(object value, string propertyName)
		{
			if (value == null)
				throw new LtInvalidValueException("The property " + propertyName + " is mandatory and may not be set to null");
		}

		/// <summary>Checks a value against the facets of the index'th element item of this class.</summary>
		protected void CheckElementRestriction(int index, string value)
		{
			CheckRestriction(ClassMap.Get(GetType()).Elements, index, value);
		}

		protected void CheckElementRestriction(int index, object value)
		{
			CheckElementRestriction(index, FormatPrimitive(value));
		}

		/// <summary>Checks a value against the facets of the index'th attribute item of this class.</summary>
		protected void CheckAttributeRestriction(int index, string value)
		{
			CheckRestriction(ClassMap.Get(GetType()).Attributes, index, value);
		}

		static void CheckRestriction(List<Item> items, int index, string value)
		{
			if (index < 0 || index >= items.Count)
				throw new LtInvalidParamException("No item with restriction index " + index);
			Item item = items[index];
			if (item.Info.Restrictions != null)
				item.Info.Restrictions.Check(item.Info.Name, value);
		}

		#region Writing

		public string ToXml()
		{
			return ToXml(true, Formatting.Indented, EOLType.CRLF, XmlSerializationContext.Default);
		}

		public string ToXml(bool includeDocHeader, Formatting formatting)
		{
			return ToXml(includeDocHeader, formatting, EOLType.CRLF, XmlSerializationContext.Default);
		}

		public string ToXml(bool includeDocHeader, Formatting formatting, EOLType eol)
		{
			return ToXml(includeDocHeader, formatting, eol, XmlSerializationContext.Default);
		}

		/// <summary>Writes this object as a document whose root element is this object's element.</summary>
		public virtual string ToXml(bool includeDocHeader, Formatting formatting, EOLType eol, XmlSerializationContext context)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = !includeDocHeader;
			settings.Indent = formatting == Formatting.Indented;
			settings.IndentChars = "\t";
			settings.NewLineChars = eol == EOLType.LF ? "\n" : "\r\n";
			settings.NewLineHandling = NewLineHandling.Replace;
			settings.Encoding = new UTF8Encoding(false);
			Utf8StringWriter sw = new Utf8StringWriter();
			using (XmlWriter w = XmlWriter.Create(sw, settings))
			{
				w.WriteStartDocument();
				WriteElement(w, context, true);
				w.WriteEndDocument();
			}
			return sw.ToString();
		}

		public void ToXmlFile(string fileName)
		{
			ToXmlFile(fileName, true, Formatting.Indented, Encoding.UTF8, EOLType.CRLF, XmlSerializationContext.Default);
		}

		public void ToXmlFile(string fileName, bool includeDocHeader, Formatting formatting, Encoding encoding, EOLType eol, XmlSerializationContext context)
		{
			File.WriteAllText(fileName, ToXml(includeDocHeader, formatting, eol, context), encoding);
		}

		class Utf8StringWriter : StringWriter
		{
			public Utf8StringWriter() : base(CultureInfo.InvariantCulture) { }
			public override Encoding Encoding { get { return Encoding.UTF8; } }
		}

		void WriteElement(XmlWriter w, XmlSerializationContext context, bool isRoot)
		{
			ClassMap map = ClassMap.Get(GetType());
			string ns = isRoot ? (map.Namespace ?? Namespace) : null;
			if (isRoot)
			{
				w.WriteStartElement(_elementName, ns);
				foreach (KeyValuePair<string, string> alias in context.NamespaceAliases)
					w.WriteAttributeString("xmlns", alias.Key, null, alias.Value);
				foreach (XmlSerializationContext.RootAttribute a in context.AdditionalRootAttributes)
					w.WriteAttributeString(a.Name, a.NamespaceURI, a.Value);
			}
			WriteAttributes(w, context);
			WriteChildren(w, context);
			if (isRoot)
				w.WriteEndElement();
		}

		void WriteAttributes(XmlWriter w, XmlSerializationContext context)
		{
			foreach (Item item in ClassMap.Get(GetType()).Attributes)
			{
				if (!item.IsPresent(this))
					continue;
				object value = item.Property.GetValue(this, null);
				string text = item.FormatValue(value);
				if (item.Info.Occurs == ItemOccurs.Optional && context.NoOptionalAttributeDefaultOutput && item.IsDefault(value, text))
					continue;
				w.WriteAttributeString(item.Info.Name, item.Info.Namespace ?? "", text);
			}
		}

		/// <summary>Writes the child elements in the order the class declares them.</summary>
		void WriteChildren(XmlWriter w, XmlSerializationContext context)
		{
			ClassMap map = ClassMap.Get(GetType());
			foreach (Item item in map.Elements)
			{
				ItemInfoAttribute info = item.Info;
				if (!item.IsPresent(this))
					continue;
				object value = item.Property.GetValue(this, null);
				if (info.Occurs == ItemOccurs.Collection)
				{
					ICollectionInfo col = (ICollectionInfo)value;
					if (!info.InChoice || col.Count > 0)
						col.CheckCount(info.Name, map.ElementName);
					foreach (object child in (IEnumerable)value)
					{
						if (info.Kind == ItemKind.Class)
							WriteChild(w, context, info, child);
						else
							w.WriteElementString(info.Name, info.Namespace, item.FormatValue(child));
					}
					continue;
				}
				if (info.Kind == ItemKind.Class)
				{
					if (value == null)
					{
						if (info.Occurs == ItemOccurs.Mandatory)
							throw new LtInvalidStateException("The mandatory element " + info.Name + " of " + map.ElementName + " is not set");
						continue;
					}
					WriteChild(w, context, info, value);
					continue;
				}
				if (value == null)
					throw new LtInvalidStateException("The mandatory element " + info.Name + " of " + map.ElementName + " has no value");
				w.WriteElementString(info.Name, info.Namespace, item.FormatValue(value));
			}
		}

		static void WriteChild(XmlWriter w, XmlSerializationContext context, ItemInfoAttribute info, object child)
		{
			XmlObjectBase obj = ((XmlObjectInterface)child).GetBase();
			ClassMap map = ClassMap.Get(obj.GetType());
			if (map.IsChoiceGroup)
			{
				// A choice group has no element of its own: its selected branch stands in the parent.
				if (!obj.HasSelectedBranch())
					throw new LtInvalidStateException("No item of the choice " + map.ElementName + " is selected");
				obj.WriteChildren(w, context);
				return;
			}
			w.WriteStartElement(info.Name, info.Namespace);
			obj.WriteAttributes(w, context);
			obj.WriteChildren(w, context);
			w.WriteEndElement();
		}

		bool HasSelectedBranch()
		{
			foreach (Item item in ClassMap.Get(GetType()).Elements)
			{
				if (!item.IsPresent(this))
					continue;
				object value = item.Property.GetValue(this, null);
				if (item.Info.Occurs == ItemOccurs.Collection ? ((ICollectionInfo)value).Count > 0 : (item.Info.Kind != ItemKind.Class || value != null))
					return true;
			}
			return false;
		}

		#endregion

		#region Reading

		public void FromXml(string xmlIn)
		{
			FromXml(xmlIn, XmlSerializationContext.Default);
		}

		public void FromXml(string xmlIn, XmlSerializationContext context)
		{
			XmlDocument doc = new XmlDocument();
			doc.PreserveWhitespace = true;
			doc.XmlResolver = null;
			doc.LoadXml(xmlIn);
			FromXmlElement(doc.DocumentElement, context);
		}

		public void FromXmlFile(string fileName)
		{
			FromXml(File.ReadAllText(fileName), XmlSerializationContext.Default);
		}

		public void FromXmlElement(XmlElement xmlParent)
		{
			FromXmlElement(xmlParent, XmlSerializationContext.Default);
		}

		/// <summary>Loads this object from an element whose attributes and children follow the class's metadata.</summary>
		public virtual void FromXmlElement(XmlElement xmlParent, XmlSerializationContext context)
		{
			Init();
			_elementName = xmlParent.LocalName;
			ReadAttributes(xmlParent, context);
			List<XmlElement> children = xmlParent.ChildNodes.OfType<XmlElement>().ToList();
			int pos = 0;
			ReadChildren(children, ref pos, context);
			if (pos < children.Count && !context.IgnoreUnknownElements)
				throw new LtException("Unexpected element " + children[pos].Name + " in " + xmlParent.Name);
		}

		void ReadAttributes(XmlElement element, XmlSerializationContext context)
		{
			List<Item> items = ClassMap.Get(GetType()).Attributes;
			foreach (XmlAttribute a in element.Attributes)
			{
				if (a.Prefix == "xmlns" || a.Name == "xmlns" || a.NamespaceURI == "http://www.w3.org/2001/XMLSchema-instance")
					continue;
				Item item = items.FirstOrDefault(i => i.Info.Name == a.LocalName && (i.Info.Namespace ?? "") == a.NamespaceURI);
				if (item == null)
				{
					if (!context.IgnoreUnknownAttributes)
						throw new LtException("Unexpected attribute " + a.Name + " in " + element.Name);
					continue;
				}
				item.Property.SetValue(this, item.ParseValue(a.Value, item.CurrentDate(this)), null);
			}
		}

		void ReadChildren(List<XmlElement> children, ref int pos, XmlSerializationContext context)
		{
			ClassMap map = ClassMap.Get(GetType());
			foreach (Item item in map.Elements)
			{
				ItemInfoAttribute info = item.Info;
				if (info.Occurs == ItemOccurs.Collection)
				{
					object col = item.Property.GetValue(this, null);
					while (pos < children.Count && item.Matches(children[pos]))
					{
						if (info.Kind == ItemKind.Class)
						{
							XmlObjectBase child = (XmlObjectBase)Activator.CreateInstance(((ICollectionInfo)col).ItemType, info.Name);
							child.FromXmlElement(children[pos], context);
							((ICollectionInfo)col).AddItem(child);
						}
						else
						{
							((ICollectionInfo)col).AddItem(item.ParseValue(children[pos].InnerText, null));
						}
						pos++;
					}
					continue;
				}
				if (info.Kind == ItemKind.Class)
				{
					Type type = info.ClassType != null && !info.ClassType.IsAbstract ? info.ClassType : item.Property.PropertyType;
					if (ClassMap.Get(type).IsChoiceGroup)
					{
						XmlObjectBase group = (XmlObjectBase)Activator.CreateInstance(type, info.Name);
						int start = pos;
						group.ReadChildren(children, ref pos, context);
						if (pos > start)
							item.Property.SetValue(this, group, null);
						else if (info.Occurs == ItemOccurs.Mandatory && !info.InChoice && !map.IsChoiceGroup)
							throw new LtException("No item of the choice " + info.Name + " was found in " + map.ElementName);
						continue;
					}
					if (pos < children.Count && item.Matches(children[pos]))
					{
						XmlObjectBase child = (XmlObjectBase)Activator.CreateInstance(type, info.Name);
						child.FromXmlElement(children[pos], context);
						item.Property.SetValue(this, child, null);
						pos++;
					}
					else if (info.Occurs == ItemOccurs.Mandatory && !info.InChoice && !map.IsChoiceGroup)
					{
						throw new LtException("The mandatory element " + info.Name + " of " + map.ElementName + " is missing");
					}
					continue;
				}
				if (pos < children.Count && item.Matches(children[pos]))
				{
					item.Property.SetValue(this, item.ParseValue(children[pos].InnerText, item.CurrentDate(this)), null);
					pos++;
				}
				else if (info.Occurs == ItemOccurs.Mandatory && !info.InChoice && !map.IsChoiceGroup)
				{
					throw new LtException("The mandatory element " + info.Name + " of " + map.ElementName + " is missing");
				}
			}
		}

		#endregion

		#region Metadata

		/// <summary>One property of a generated class with its XML metadata.</summary>
		internal class Item
		{
			public PropertyInfo Property;
			public ItemInfoAttribute Info;
			PropertyInfo m_IsValid;

			public Item(PropertyInfo property, ItemInfoAttribute info)
			{
				Property = property;
				Info = info;
				if (!string.IsNullOrEmpty(info.IsValidName))
					m_IsValid = property.DeclaringType.GetProperty(info.IsValidName);
			}

			/// <summary>An optional simple value is present only while its IsValid flag is set.</summary>
			public bool IsPresent(object owner)
			{
				return m_IsValid == null || (bool)m_IsValid.GetValue(owner, null);
			}

			/// <summary>A date item's current value, whose date type the value read keeps.</summary>
			public XmlDateTime CurrentDate(object owner)
			{
				return Property.PropertyType == typeof(XmlDateTime) ? (XmlDateTime)Property.GetValue(owner, null) : null;
			}

			/// <summary>The value equals the schema default named in the metadata.</summary>
			public bool IsDefault(object value, string text)
			{
				if (Info.DefaultValue == null)
					return false;
				if (Info.Kind == ItemKind.Enumeration || value is string)
					return text == Info.DefaultValue;
				return Equals(ParsePrimitive(Info.DefaultValue, Property.PropertyType, null), value);
			}

			public bool Matches(XmlElement element)
			{
				return element.LocalName == Info.Name && element.NamespaceURI == (Info.Namespace ?? "");
			}

			public string FormatValue(object value)
			{
				if (Info.Kind == ItemKind.Enumeration)
					return (string)EnumMethod(Info.ToStringMethod).Invoke(null, new object[] { value });
				return FormatPrimitive(value);
			}

			public object ParseValue(string text, object current)
			{
				if (Info.Kind == ItemKind.Enumeration)
					return EnumMethod(Info.FromStringMethod).Invoke(null, new object[] { text });
				Type type = Info.Occurs == ItemOccurs.Collection ? typeof(string) : Property.PropertyType;
				if (Info.Occurs == ItemOccurs.Collection && current == null)
				{
					Type[] args = Property.PropertyType.IsGenericType ? Property.PropertyType.GetGenericArguments() : null;
					if (args != null && args.Length == 1)
						type = args[0];
				}
				return ParsePrimitive(text, type, current as XmlDateTime);
			}

			MethodInfo EnumMethod(string name)
			{
				MethodInfo m = Info.EnumerationsType.GetMethod(name, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
				if (m == null)
					throw new LtInvalidParamException("The enumeration method " + name + " was not found on " + Info.EnumerationsType.FullName);
				return m;
			}
		}

		internal static string FormatPrimitive(object value)
		{
			if (value == null) return "";
			if (value is string) return (string)value;
			if (value is bool) return (bool)value ? "true" : "false";
			if (value is double) return XmlConvert.ToString((double)value);
			if (value is float) return XmlConvert.ToString((float)value);
			if (value is decimal) return XmlConvert.ToString((decimal)value);
			if (value is XmlDateTime) return value.ToString();
			IFormattable f = value as IFormattable;
			return f != null ? f.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
		}

		internal static object ParsePrimitive(string text, Type type, XmlDateTime current)
		{
			if (type == typeof(string)) return text;
			string t = WhitespaceUtils.Collapse(text);
			if (type == typeof(bool)) return XmlConvert.ToBoolean(t);
			if (type == typeof(decimal)) return XmlConvert.ToDecimal(t);
			if (type == typeof(double)) return XmlConvert.ToDouble(t);
			if (type == typeof(BigInteger)) return BigInteger.Parse(t);
			if (type == typeof(XmlDateTime)) return XmlDateTime.Parse(t, current != null ? current.Type : XmlDateTime.DateType.DateTime);
			return Convert.ChangeType(t, type, CultureInfo.InvariantCulture);
		}

		/// <summary>The XML metadata of one generated class, in declaration order.</summary>
		internal class ClassMap
		{
			static readonly Dictionary<Type, ClassMap> s_Maps = new Dictionary<Type, ClassMap>();

			public string ElementName;
			public string Namespace;
			public bool IsChoiceGroup;
			public List<Item> Elements = new List<Item>();
			public List<Item> Attributes = new List<Item>();

			public static ClassMap Get(Type type)
			{
				lock (s_Maps)
				{
					ClassMap map;
					if (!s_Maps.TryGetValue(type, out map))
					{
						map = new ClassMap(type);
						s_Maps.Add(type, map);
					}
					return map;
				}
			}

			ClassMap(Type type)
			{
				XmlObjectInfoAttribute oi = (XmlObjectInfoAttribute)Attribute.GetCustomAttribute(type, typeof(XmlObjectInfoAttribute), false);
				if (oi != null)
				{
					ElementName = oi.ElementName;
					Namespace = oi.ElementNamespace;
					IsChoiceGroup = oi.IsChoiceGroup;
				}
				else
				{
					ElementName = type.Name;
				}
				// Base classes first, then each class's properties in the order they are declared.
				List<Type> chain = new List<Type>();
				for (Type t = type; t != null && t != typeof(XmlObjectBase); t = t.BaseType)
					chain.Insert(0, t);
				foreach (Type t in chain)
				{
					foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).OrderBy(p => p.MetadataToken))
					{
						ItemInfoAttribute info = (ItemInfoAttribute)Attribute.GetCustomAttribute(p, typeof(ItemInfoAttribute), true);
						if (info == null)
							continue;
						if (info is AttributeInfoAttribute)
							Attributes.Add(new Item(p, info));
						else
							Elements.Add(new Item(p, info));
					}
				}
			}
		}

		#endregion
	}

	/// <summary>Base of the classes a schema generates.</summary>
	public abstract class XmlGeneratedClass : XmlObjectBase
	{
		protected XmlGeneratedClass() : base() { }
	}
}
