// Stand-in for the LiquidTechnologies XML data-binding runtime (LiquidTechnologies.Runtime.Net40):
// the serialization settings (default namespace, namespace aliases, extra root attributes, what
// to do with unknown items) and the helpers the generated class factories call.
using System.Collections.Generic;
using System.Xml;

namespace LiquidTechnologies.Runtime.Net40
{
	public class XmlSerializationContext
	{
		static readonly XmlSerializationContext s_Default = new XmlSerializationContext();

		/// <summary>The settings used when a call names no context of its own.</summary>
		public static XmlSerializationContext Default { get { return s_Default; } }

		public SchemaType SchemaType = SchemaType.XSD;
		public string DefaultNamespaceURI = "";
		/// <summary>Prefix to namespace URI, declared on the root element.</summary>
		public Dictionary<string, string> NamespaceAliases = new Dictionary<string, string>();
		public RootAttributeList AdditionalRootAttributes = new RootAttributeList();
		/// <summary>Leave out an optional attribute whose value equals its default.</summary>
		public bool NoOptionalAttributeDefaultOutput;
		public bool IgnoreUnknownAttributes;
		public bool IgnoreUnknownElements;

		public class RootAttribute
		{
			public string Name;
			public string Value;
			public string NamespaceURI;
		}

		/// <summary>Attributes written on the root element besides the object's own.</summary>
		public class RootAttributeList : List<RootAttribute>
		{
			public void Add(string name, string value, string namespaceUri)
			{
				RemoveAll(a => a.Name == name && a.NamespaceURI == namespaceUri);
				Add(new RootAttribute { Name = name, Value = value, NamespaceURI = namespaceUri });
			}
		}
	}

	/// <summary>Helpers for class factories that pick a class from an element's xsi:type.</summary>
	public class ClassFactoryBase
	{
		const string XsiNamespace = "http://www.w3.org/2001/XMLSchema-instance";

		/// <summary>Local name of the type an element declares with xsi:type, or "" when it declares none.</summary>
		public static string GetElementType(XmlElement element)
		{
			string value = element.GetAttribute("type", XsiNamespace);
			if (string.IsNullOrEmpty(value)) return "";
			int colon = value.IndexOf(':');
			return colon < 0 ? value : value.Substring(colon + 1);
		}

		/// <summary>Namespace of the type an element declares with xsi:type, resolved through its prefix.</summary>
		public static string GetElementTypeNamespaceUri(XmlElement element)
		{
			string value = element.GetAttribute("type", XsiNamespace);
			if (string.IsNullOrEmpty(value)) return "";
			int colon = value.IndexOf(':');
			string prefix = colon < 0 ? "" : value.Substring(0, colon);
			return element.GetNamespaceOfPrefix(prefix);
		}
	}
}
