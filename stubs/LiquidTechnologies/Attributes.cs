// Stand-in for the LiquidTechnologies XML data-binding runtime (LiquidTechnologies.Runtime.Net40):
// the metadata attributes the generated classes put on themselves and on their properties. The
// serializer in XmlObjectBase reads them to know each item's XML name, namespace, kind and facets.
// Enumeration-typed arguments are taken as object, since the generated files name the runtime's
// enumerations in several spellings and through several scopes.
using System;

namespace LiquidTechnologies.Runtime.Net40
{
	/// <summary>Describes a generated class: its element name and namespace, and whether it is a group.</summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class XmlObjectInfoAttribute : Attribute
	{
		public readonly int GroupType;
		public readonly int ElementType;
		public readonly string ElementName;
		public readonly string ElementNamespace;

		public XmlObjectInfoAttribute(object groupType, object elementType, string elementName, string elementNamespace, bool derived, bool simpleContent)
		{
			// This stub drops derived and simpleContent, and the longer overload also drops
			// primitiveType, pattern and isAbstract. Code reading this attribute therefore sees
			// only the group type, element type, name and namespace, while the runtime's attribute
			// carries all of them.
			GroupType = Convert.ToInt32(groupType);
			ElementType = Convert.ToInt32(elementType);
			ElementName = elementName;
			ElementNamespace = elementNamespace;
		}

		public XmlObjectInfoAttribute(object groupType, object elementType, string elementName, string elementNamespace, bool derived, bool simpleContent, object primitiveType, string pattern, bool isAbstract)
			: this(groupType, elementType, elementName, elementNamespace, derived, simpleContent)
		{
		}

		/// <summary>A choice group is written inline, inside its parent's element.</summary>
		public bool IsChoiceGroup
		{
			get { return GroupType == (int)XmlObjectBase.XmlElementGroupType.Choice; }
		}
	}

	/// <summary>How often an item may occur.</summary>
	public enum ItemOccurs { Mandatory, Optional, Collection }

	/// <summary>What kind of value an item holds.</summary>
	public enum ItemKind { Class, Primitive, Enumeration }

	/// <summary>Common part of the element and attribute metadata.</summary>
	public abstract class ItemInfoAttribute : Attribute
	{
		public string Name;
		public string Namespace;
		public ItemKind Kind;
		public ItemOccurs Occurs;
		/// <summary>The item belongs to a choice: only the selected branch is written.</summary>
		public bool InChoice;
		/// <summary>Name of the bool property that says whether an optional value is present.</summary>
		public string IsValidName;
		public Type ClassType;
		public bool IsElement = true;
		public WhitespaceUtils.WhitespaceRule Whitespace = WhitespaceUtils.WhitespaceRule.Preserve;
		public PrimitiveRestrictions Restrictions;
		public string DefaultValue;
		public Type EnumerationsType;
		public string FromStringMethod;
		public string ToStringMethod;

		protected void SetPrimitive(object whitespace, string pattern, int minLength, int maxLength, string minIncl, string maxIncl, string minExcl, string maxExcl, int totalDigits)
		{
			Kind = ItemKind.Primitive;
			Whitespace = (WhitespaceUtils.WhitespaceRule)Convert.ToInt32(whitespace);
			Restrictions = new PrimitiveRestrictions(pattern, minLength, maxLength, minIncl, maxIncl, minExcl, maxExcl, totalDigits);
		}

		protected void SetEnumeration(Type enumerations, string fromString, string toString)
		{
			Kind = ItemKind.Enumeration;
			EnumerationsType = enumerations;
			FromStringMethod = fromString;
			ToStringMethod = toString;
		}
	}

	/// <summary>Metadata of a property written as a child element.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public abstract class ElementInfoAttribute : ItemInfoAttribute
	{
	}

	/// <summary>Metadata of a property written as an XML attribute.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public abstract class AttributeInfoAttribute : ItemInfoAttribute
	{
	}

	public class ElementInfoSeqClsMndAttribute : ElementInfoAttribute
	{
		public ElementInfoSeqClsMndAttribute(string name, string ns, object elementType, Type type, bool isElement)
		{
			Name = name; Namespace = ns; Kind = ItemKind.Class; Occurs = ItemOccurs.Mandatory; ClassType = type; IsElement = isElement;
		}
	}

	public class ElementInfoSeqClsOptAttribute : ElementInfoAttribute
	{
		public ElementInfoSeqClsOptAttribute(string name, string ns, object elementType, Type type)
		{
			Name = name; Namespace = ns; Kind = ItemKind.Class; Occurs = ItemOccurs.Optional; ClassType = type;
		}
	}

	public class ElementInfoSeqClsColAttribute : ElementInfoAttribute
	{
		public ElementInfoSeqClsColAttribute(string name, string ns, object elementType)
		{
			Name = name; Namespace = ns; Kind = ItemKind.Class; Occurs = ItemOccurs.Collection;
		}
	}

	public class ElementInfoChoiceClsOptAttribute : ElementInfoAttribute
	{
		public ElementInfoChoiceClsOptAttribute(string name, string ns, object elementType, Type type)
		{
			Name = name; Namespace = ns; Kind = ItemKind.Class; Occurs = ItemOccurs.Optional; ClassType = type; InChoice = true;
		}
	}

	public class ElementInfoChoiceClsColAttribute : ElementInfoAttribute
	{
		public ElementInfoChoiceClsColAttribute(string name, string ns, object elementType)
		{
			Name = name; Namespace = ns; Kind = ItemKind.Class; Occurs = ItemOccurs.Collection; InChoice = true;
		}
	}

	public class ElementInfoSeqPrimMndAttribute : ElementInfoAttribute
	{
		public ElementInfoSeqPrimMndAttribute(string name, string ns, object type, object primitiveType, string format, object whitespace, string pattern)
			: this(name, ns, type, primitiveType, format, whitespace, pattern, -1, -1, "", "", "", "", -1)
		{
		}

		public ElementInfoSeqPrimMndAttribute(string name, string ns, object type, object primitiveType, string format, object whitespace, string pattern, int minLength, int maxLength, string minIncl, string maxIncl, string minExcl, string maxExcl, int totalDigits)
		{
			// The elementType, primitiveType and format arguments are ignored here, as in every
			// element and attribute constructor of this stub. A primitive item keeps only its
			// whitespace rule and facets, so nothing here formats values the way the runtime does
			// with the format string it is given.
			Name = name; Namespace = ns; Occurs = ItemOccurs.Mandatory;
			SetPrimitive(whitespace, pattern, minLength, maxLength, minIncl, maxIncl, minExcl, maxExcl, totalDigits);
		}
	}

	public class ElementInfoSeqPrimOptAttribute : ElementInfoAttribute
	{
		public ElementInfoSeqPrimOptAttribute(string name, string ns, string isValidName, object type, object primitiveType, string format, object whitespace)
			: this(name, ns, isValidName, type, primitiveType, format, whitespace, "", -1, -1, "", "", "", "", -1)
		{
		}

		public ElementInfoSeqPrimOptAttribute(string name, string ns, string isValidName, object type, object primitiveType, string format, object whitespace, string pattern, int minLength, int maxLength, string minIncl, string maxIncl, string minExcl, string maxExcl, int totalDigits)
		{
			Name = name; Namespace = ns; Occurs = ItemOccurs.Optional; IsValidName = isValidName;
			SetPrimitive(whitespace, pattern, minLength, maxLength, minIncl, maxIncl, minExcl, maxExcl, totalDigits);
		}
	}

	public class ElementInfoChoicePrimOptAttribute : ElementInfoAttribute
	{
		public ElementInfoChoicePrimOptAttribute(string name, string ns, string isValidName, object type, object primitiveType, string format, object whitespace, string pattern, int minLength, int maxLength, string minIncl, string maxIncl, string minExcl, string maxExcl, int totalDigits)
		{
			Name = name; Namespace = ns; Occurs = ItemOccurs.Optional; IsValidName = isValidName; InChoice = true;
			SetPrimitive(whitespace, pattern, minLength, maxLength, minIncl, maxIncl, minExcl, maxExcl, totalDigits);
		}
	}

	/// <summary>A list of simple values held in an XmlSimpleTypeCollection.</summary>
	public class ElementInfoSeqPrimColAttribute : ElementInfoAttribute
	{
		public ElementInfoSeqPrimColAttribute(string name, string ns)
		{
			Name = name; Namespace = ns; Kind = ItemKind.Primitive; Occurs = ItemOccurs.Collection;
		}
	}

	public class ElementInfoSeqEnumMndAttribute : ElementInfoAttribute
	{
		public ElementInfoSeqEnumMndAttribute(string name, string ns, string defaultValue, Type enumerations, string fromString, string toString)
		{
			Name = name; Namespace = ns; Occurs = ItemOccurs.Mandatory; DefaultValue = defaultValue;
			SetEnumeration(enumerations, fromString, toString);
		}
	}

	public class AttributeInfoEnumAttribute : AttributeInfoAttribute
	{
		public AttributeInfoEnumAttribute(string name, string ns, Type enumerations, string fromString, string toString, string defaultValue)
		{
			Name = name; Namespace = ns; Occurs = ItemOccurs.Mandatory; DefaultValue = defaultValue;
			SetEnumeration(enumerations, fromString, toString);
		}

		public AttributeInfoEnumAttribute(string name, string ns, string isValidName, Type enumerations, string fromString, string toString, string defaultValue)
			: this(name, ns, enumerations, fromString, toString, defaultValue)
		{
			Occurs = ItemOccurs.Optional; IsValidName = isValidName;
		}
	}

	public class AttributeInfoPrimitiveAttribute : AttributeInfoAttribute
	{
		public AttributeInfoPrimitiveAttribute(string name, string ns, object primitiveType, string format, object whitespace, string defaultValue, string pattern, int minLength, int maxLength, string minIncl, string maxIncl, string minExcl, string maxExcl, int totalDigits)
		{
			Name = name; Namespace = ns; Occurs = ItemOccurs.Mandatory; DefaultValue = defaultValue;
			SetPrimitive(whitespace, pattern, minLength, maxLength, minIncl, maxIncl, minExcl, maxExcl, totalDigits);
		}

		public AttributeInfoPrimitiveAttribute(string name, string ns, string isValidName, object primitiveType, string format, object whitespace, string defaultValue, string pattern, int minLength, int maxLength, string minIncl, string maxIncl, string minExcl, string maxExcl, int totalDigits)
			: this(name, ns, primitiveType, format, whitespace, defaultValue, pattern, minLength, maxLength, minIncl, maxIncl, minExcl, maxExcl, totalDigits)
		{
			Occurs = ItemOccurs.Optional; IsValidName = isValidName;
		}
	}
}
