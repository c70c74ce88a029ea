// Stand-in for the LiquidTechnologies XML data-binding runtime (LiquidTechnologies.Runtime.Net40):
// BigInteger, the value type of xs:integer items, kept in a System.Numerics.BigInteger.
using System;
using System.Globalization;

namespace LiquidTechnologies.Runtime.Net40
{
	/// <summary>
	/// Wraps a System.Numerics.BigInteger, parsing only an optional leading sign and digits with
	/// the invariant culture, and compares, hashes and prints by that value.
	/// </summary>
	public struct BigInteger : IFormattable, IComparable
	{
		readonly System.Numerics.BigInteger m_Value;

		public BigInteger(System.Numerics.BigInteger value)
		{
			m_Value = value;
		}

		public static implicit operator BigInteger(int value) { return new BigInteger(value); }
		public static implicit operator BigInteger(long value) { return new BigInteger(value); }
		public static explicit operator int(BigInteger value) { return (int)value.m_Value; }
		public static explicit operator long(BigInteger value) { return (long)value.m_Value; }

		public static BigInteger Parse(string text)
		{
			return new BigInteger(System.Numerics.BigInteger.Parse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture));
		}

		public int CompareTo(object obj)
		{
			return m_Value.CompareTo(((BigInteger)obj).m_Value);
		}

		public override bool Equals(object obj)
		{
			return obj is BigInteger && ((BigInteger)obj).m_Value == m_Value;
		}

		public override int GetHashCode()
		{
			return m_Value.GetHashCode();
		}

		public override string ToString()
		{
			return m_Value.ToString(CultureInfo.InvariantCulture);
		}

		public string ToString(string format, IFormatProvider provider)
		{
			return m_Value.ToString(format, provider);
		}
	}
}
