/*
 * Converts loosely typed values, such as database fields that may be null or DBNull, into bool,
 * int, string, DateTime and a three-state flag, falling back to a neutral value when input is
 * missing. It also pulls {name} placeholders out of template strings and substitutes them. Both
 * regexes are per-thread and built lazily, so each thread that calls IsNumeric or the placeholder
 * methods compiles its own copy on first use.
 */
using System;
using System.Text.RegularExpressions;

namespace GaldeVik
{
	public class FSConvert
	{
		#region Fields

		/// <summary>
		/// A ThreadStatic field initializer would run on only one thread, so each regex starts null
		/// and is created on demand by a null check.
		/// </summary>
		[ThreadStatic]
		private static Regex isNumericExpression;
		[ThreadStatic]
		private static Regex parseVariablesExpression;

		#endregion

		#region Conversion methods

		public static FSTriStateFlag ToTriState( object val )
		{
			// Treats null / Null as Indefinate
			if ( ( val == null ) ||
				 ( val == System.DBNull.Value ) ||
				 ( val.ToString() == string.Empty ) )
			{
				return FSTriStateFlagValue.Indefinite;
			}

			// Any other value goes through ToBoolean, so "0" gives False, "5" gives True and
			// "true" gives True.
			return new FSTriStateFlag( FSConvert.ToBoolean( val ) );
		}

		public static bool ToBoolean( object val )
		{
			if ( val == null )
			{
				return false;
			}

			if ( val == System.DBNull.Value )
			{
				return false;
			}

			if ( val.GetType().Equals( typeof( string ) ) )
			{
				string strVal = ( string )val;

				if ( strVal == string.Empty )
				{
					return false;
				}

				if ( FSConvert.IsNumeric( strVal ) )
				{
					// A numeric string is read as an integer, where zero is false and anything
					// else is true, e.g. "-3" gives true.
					return ( System.Convert.ToInt32( val ) == 0 ) ? false : true;
				}
				else
				{
					return System.Convert.ToBoolean( strVal );
				}
			}

			return System.Convert.ToBoolean( val );
		}

		/// <summary>
		/// The pattern is unanchored, so IsMatch is true for any string that contains at least one
		/// digit, not only for a whole integer.
		/// </summary>
		public static bool IsNumeric( string numeric )
		{
			if ( FSConvert.isNumericExpression == null )
			{
				FSConvert.isNumericExpression = new Regex(@"(\+|-)?[0-9]+", RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace );
			}

			return isNumericExpression.IsMatch( numeric );
		}

		public static int ToInt( object val )
		{
			if ( val == null )
			{
				return 0;
			}

			if ( val == System.DBNull.Value )
			{
				return 0;
			}

			// Do a straight case, not a convert in case you get ( bool )True or ( bool )False because 
			// Convert will turn it into 1 and 0

			if ( val is bool )
			{
				bool boolVal = System.Convert.ToBoolean( val );

				// True maps to -1 rather than 1, and false maps to 0.
				return ( !boolVal ) ? 0 : -1;
			}

			return System.Convert.ToInt32( val );
		}

		public static string ToString( object val )
		{
			if ( val == null )
			{
				return string.Empty;
			}

			if ( val == System.DBNull.Value )
			{
				return string.Empty;
			}

			return System.Convert.ToString( val );
		}

		/// <summary>
		/// Invariant formatting always uses '.' as the decimal separator, so 1.5 gives "1.5" even
		/// under a culture that writes "1,5".
		/// </summary>
		public static string ToInvariantNumberString( double number )
		{
			return number.ToString( System.Globalization.CultureInfo.InvariantCulture.NumberFormat );
		}

		public static DateTime ToDateTime( object val )
		{
			if ( val == null )
			{
				return DateTime.MinValue;
			}

			if ( val == System.DBNull.Value )
			{
				return DateTime.MinValue;
			}

			return System.Convert.ToDateTime( val );
		}

		#region Variables

		/// <summary>
		/// Sizes the array by counting '{' characters, then fills it from the regex matches with
		/// the braces trimmed off; "{a} x {b}" gives ["a", "b"], and a string with no '{' gives
		/// null. A '{' without a closing brace is counted but not matched, so its slot stays null
		/// at the end of the array.
		/// </summary>
		public static string[] ToVariableNameArray( string variableExpression )
		{
			string[] varNameArray = null;

			int variablesArrayCount = 0;

			for ( int openBracketPos = variableExpression.IndexOf( '{' ), expLength = variableExpression.Length;
			          openBracketPos >= 0 && openBracketPos < expLength;
			          openBracketPos = variableExpression.IndexOf( '{', openBracketPos + 1 ) )
			{
				variablesArrayCount++;
			}

			if ( variablesArrayCount > 0 )
			{
				varNameArray = new string[ variablesArrayCount ];

				int currentPos = 0;

				foreach ( Match m in FSConvert.ParseVariablesExpression.Matches( variableExpression ) )
				{
					varNameArray[ currentPos ] = m.Value.Trim( new char[] { '{', '}' } );
					currentPos++;
				}
			}

			return varNameArray;
		}

		/// <summary>
		/// The evaluator receives each match with its braces, and its return value replaces the
		/// whole token.
		/// </summary>
		public static string FormatExpression( string expression, MatchEvaluator evaluator )
		{
			return FSConvert.ParseVariablesExpression.Replace( expression, evaluator );
		}

		private static Regex ParseVariablesExpression
		{
			get
			{
				if ( parseVariablesExpression == null )
				{
					parseVariablesExpression = new Regex( @"\{[^\}]+}", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled );
				}

				return parseVariablesExpression;
			}
		}

		#endregion

		#endregion
	}
}
