// Stand-in for the LiquidTechnologies XML data-binding runtime (LiquidTechnologies.Runtime.Net40):
// the enumerations, exceptions, whitespace helpers and the metadata attributes that the generated
// NS 3459 classes carry. Written from those classes' own calls.
using System;
using System.Text.RegularExpressions;

namespace LiquidTechnologies.Runtime.Net40.Conversions
{
	/// <summary>
	/// Primitive type of a simple value. The generated code names the members in several spellings,
	/// so synonyms share one number; values are written from the property's own CLR type.
	/// </summary>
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
}

namespace LiquidTechnologies.Runtime.Net40
{
	/// <summary>Schema language of the generated classes.</summary>
	public enum SchemaType { XSD, XDR, DTD }

	/// <summary>Line ending used when a document is written.</summary>
	public enum EOLType { CRLF, LF }

	public class LtException : Exception
	{
		public LtException(string message) : base(message) { }
	}

	public class LtInvalidParamException : LtException
	{
		public LtInvalidParamException(string message) : base(message) { }
	}

	public class LtInvalidStateException : LtException
	{
		public LtInvalidStateException(string message) : base(message) { }
	}

	public class LtInvalidValueException : LtException
	{
		public LtInvalidValueException(string message) : base(message) { }
	}

	/// <summary>
	/// Whitespace handling of XML Schema simple values (xs:whiteSpace preserve, replace, collapse).
	/// </summary>
	public static class WhitespaceUtils
	{
		public enum WhitespaceRule
		{
			None = 0,
			Preserve = 1, m_Preserve = 1,
			Replace = 2,
			Collapse = 3, COLLAPSE = 3, WSC_Collapse = 3, m_Collapse = 3
		}

		public static string Preserve(string value)
		{
			return value;
		}

		/// <summary>Tabs and line breaks become spaces.</summary>
		public static string Replace(string value)
		{
			if (value == null) return null;
			return value.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
		}

		/// <summary>Runs of whitespace become one space, and leading and trailing spaces go.</summary>
		public static string Collapse(string value)
		{
			if (value == null) return null;
			return Regex.Replace(value, @"[ \t\r\n]+", " ").Trim(' ');
		}

		public static string Apply(string value, WhitespaceRule rule)
		{
			switch (rule)
			{
				case WhitespaceRule.Replace: return Replace(value);
				case WhitespaceRule.Collapse: return Collapse(value);
				default: return value;
			}
		}
	}

	/// <summary>
	/// Facets of a simple value: pattern, length bounds, value bounds and total digits. Empty
	/// strings and -1 mean "no facet".
	/// </summary>
	public class PrimitiveRestrictions
	{
		public string Pattern;
		public int MinLength;
		public int MaxLength;
		public string MinInclusive;
		public string MaxInclusive;
		public string MinExclusive;
		public string MaxExclusive;
		public int TotalDigits;

		public PrimitiveRestrictions(string pattern, int minLength, int maxLength, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, int totalDigits)
		{
			Pattern = pattern;
			MinLength = minLength;
			MaxLength = maxLength;
			MinInclusive = minInclusive;
			MaxInclusive = maxInclusive;
			MinExclusive = minExclusive;
			MaxExclusive = maxExclusive;
			TotalDigits = totalDigits;
		}

		/// <summary>Throws LtInvalidValueException naming the item when the value breaks a facet.</summary>
		public void Check(string itemName, string value)
		{
			string v = value ?? "";
			if (!string.IsNullOrEmpty(Pattern) && !Regex.IsMatch(v, "^(?:" + Pattern + ")$"))
				throw new LtInvalidValueException("The value '" + v + "' of " + itemName + " does not match the pattern " + Pattern);
			if (MinLength >= 0 && v.Length < MinLength)
				throw new LtInvalidValueException("The value '" + v + "' of " + itemName + " is shorter than the minimum length " + MinLength);
			if (MaxLength >= 0 && v.Length > MaxLength)
				throw new LtInvalidValueException("The value '" + v + "' of " + itemName + " is longer than the maximum length " + MaxLength);
			decimal d;
			if (HasBound() && decimal.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d))
			{
				if (Below(d, MinInclusive, true) || Below(d, MinExclusive, false) || Above(d, MaxInclusive, true) || Above(d, MaxExclusive, false))
					throw new LtInvalidValueException("The value '" + v + "' of " + itemName + " is out of range");
			}
			if (TotalDigits > 0 && Regex.Replace(v, "[^0-9]", "").TrimStart('0').Length > TotalDigits)
				throw new LtInvalidValueException("The value '" + v + "' of " + itemName + " has more than " + TotalDigits + " digits");
		}

		bool HasBound()
		{
			return !string.IsNullOrEmpty(MinInclusive) || !string.IsNullOrEmpty(MaxInclusive) || !string.IsNullOrEmpty(MinExclusive) || !string.IsNullOrEmpty(MaxExclusive);
		}

		static bool Below(decimal d, string bound, bool inclusive)
		{
			if (string.IsNullOrEmpty(bound)) return false;
			decimal b = decimal.Parse(bound, System.Globalization.CultureInfo.InvariantCulture);
			return inclusive ? d < b : d <= b;
		}

		static bool Above(decimal d, string bound, bool inclusive)
		{
			if (string.IsNullOrEmpty(bound)) return false;
			decimal b = decimal.Parse(bound, System.Globalization.CultureInfo.InvariantCulture);
			return inclusive ? d > b : d >= b;
		}
	}

	/// <summary>
	/// Assigns each generated class a number of its own, keyed by assembly, namespace prefix and
	/// class name.
	/// </summary>
	public static class NamespacesList
	{
		static readonly System.Collections.Generic.Dictionary<string, int> s_Ids = new System.Collections.Generic.Dictionary<string, int>();

		public static int GetInternalClassId(string assemblyName, string prefix, string className)
		{
			string key = assemblyName + "|" + prefix + "|" + className;
			lock (s_Ids)
			{
				int id;
				if (!s_Ids.TryGetValue(key, out id))
				{
					id = s_Ids.Count + 1;
					s_Ids.Add(key, id);
				}
				return id;
			}
		}
	}
}
