// Stand-in for the LiquidTechnologies XML data-binding runtime (LiquidTechnologies.Runtime.Net40):
// XmlDateTime, a date/time value that knows which XML Schema type (date, dateTime, gYear) it is
// written as.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace LiquidTechnologies.Runtime.Net40
{
	public class XmlDateTime : ICloneable
	{
		public enum DateType
		{
			DateTime = 0, XdDateTime = 0,
			Date = 1, date = 1,
			DateTimeTimezone = 2,
			SchemaGYear = 3
		}

		int m_Year = 1, m_Month = 1, m_Day = 1, m_Hour, m_Minute, m_Second;
		/// <summary>Offset from UTC in minutes, or null when the value carries no time zone.</summary>
		int? m_Offset;
		DateType m_Type;

		public XmlDateTime(DateType type)
		{
			m_Type = type;
		}

		public XmlDateTime(int year, int month, int day)
		{
			m_Type = DateType.Date;
			SetDate((short)year, (byte)month, (byte)day);
		}

		public XmlDateTime(DateTime value, DateType type)
		{
			m_Type = type;
			SetDate((short)value.Year, (byte)value.Month, (byte)value.Day);
			SetTime((byte)value.Hour, (byte)value.Minute, (byte)value.Second);
		}

		public DateType Type { get { return m_Type; } }

		public int Year { get { return m_Year; } }
		public int Month { get { return m_Month; } }
		public int Day { get { return m_Day; } }

		/// <summary>Sets the date part; the date must exist in the calendar.</summary>
		public void SetDate(short year, byte month, byte day)
		{
			if (year < 1 || month < 1 || month > 12 || day < 1 || day > DateTime.DaysInMonth(year, month))
				throw new LtInvalidValueException("Invalid date " + year + "-" + month + "-" + day);
			m_Year = year;
			m_Month = month;
			m_Day = day;
		}

		public void SetTime(byte hour, byte minute, byte second)
		{
			if (hour > 23 || minute > 59 || second > 59)
				throw new LtInvalidValueException("Invalid time " + hour + ":" + minute + ":" + second);
			m_Hour = hour;
			m_Minute = minute;
			m_Second = second;
		}

		/// <summary>Takes the value of another XmlDateTime and keeps it as the given type.</summary>
		public void SetDateTime(XmlDateTime value, DateType type)
		{
			if (value == null)
				throw new LtInvalidValueException("The date value may not be null");
			m_Year = value.m_Year; m_Month = value.m_Month; m_Day = value.m_Day;
			m_Hour = value.m_Hour; m_Minute = value.m_Minute; m_Second = value.m_Second;
			m_Offset = value.m_Offset;
			m_Type = type;
		}

		public DateTime ToDateTime()
		{
			return new DateTime(m_Year, m_Month, m_Day, m_Hour, m_Minute, m_Second);
		}

		public object Clone()
		{
			XmlDateTime copy = new XmlDateTime(m_Type);
			copy.SetDateTime(this, m_Type);
			return copy;
		}

		/// <summary>The lexical form of the value's schema type.</summary>
		public override string ToString()
		{
			string date = string.Format(CultureInfo.InvariantCulture, "{0:0000}-{1:00}-{2:00}", m_Year, m_Month, m_Day);
			string time = string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00}", m_Hour, m_Minute, m_Second);
			switch (m_Type)
			{
				case DateType.SchemaGYear: return m_Year.ToString("0000", CultureInfo.InvariantCulture) + Zone();
				case DateType.Date: return date + Zone();
				default: return date + "T" + time + Zone();
			}
		}

		string Zone()
		{
			if (m_Offset == null) return "";
			int o = m_Offset.Value;
			if (o == 0) return "Z";
			return (o < 0 ? "-" : "+") + string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}", Math.Abs(o) / 60, Math.Abs(o) % 60);
		}

		static readonly Regex s_Lexical = new Regex(@"^(-?\d{4,})(?:-(\d{2})-(\d{2}))?(?:T(\d{2}):(\d{2}):(\d{2})(?:\.\d+)?)?(Z|[+-]\d{2}:\d{2})?$");

		/// <summary>Reads the lexical form of a date, dateTime or gYear into a value of the given type.</summary>
		public static XmlDateTime Parse(string text, DateType type)
		{
			Match m = s_Lexical.Match(text ?? "");
			if (!m.Success || (type != DateType.SchemaGYear && !m.Groups[2].Success))
				throw new LtInvalidValueException("'" + text + "' is not a valid " + type + " value");
			XmlDateTime v = new XmlDateTime(type);
			int year = int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
			if (m.Groups[2].Success)
				v.SetDate((short)year, byte.Parse(m.Groups[2].Value), byte.Parse(m.Groups[3].Value));
			else
				v.m_Year = year;
			if (m.Groups[4].Success)
				v.SetTime(byte.Parse(m.Groups[4].Value), byte.Parse(m.Groups[5].Value), byte.Parse(m.Groups[6].Value));
			if (m.Groups[7].Success)
			{
				string z = m.Groups[7].Value;
				v.m_Offset = z == "Z" ? 0 : (z[0] == '-' ? -1 : 1) * (int.Parse(z.Substring(1, 2)) * 60 + int.Parse(z.Substring(4, 2)));
			}
			return v;
		}
	}
}
