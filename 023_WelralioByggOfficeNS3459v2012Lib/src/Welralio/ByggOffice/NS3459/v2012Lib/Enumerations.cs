/*
 * Maps each of a set of fixed texts to an int-backed enumeration value and back, through static
 * methods grouped per enumeration. Every block has the same three parts: a switch from value to
 * text, a switch from whitespace-collapsed text to value, and a names method that runs every
 * declared value through the value-to-text switch. Both switches throw LtInvalidValueException for
 * anything they do not list, so an unmatched value or text never yields a default. The two
 * switches in a block are separate tables, so a new member or a changed text must be edited in the
 * enum and in both switches to keep round trips working.
 */
using System;
using System.Collections.Specialized;
using LiquidTechnologies.Runtime.Net40;

namespace Welralio.ByggOffice.NS3459.v2012Lib
{
	/// <summary>
	/// Holds no fields. Every member is a nested enum or a static method, so calls need no instance
	/// and no particular order.
	/// </summary>
	public class Enumerations
	{
		#region Enumeration NstAndreKravJa_Tekst

		#region Enum

		/// <summary>
		/// Members take the implicit values 0 and 1 in declaration order. The trailing comment on
		/// each member gives the text that the ToString and FromString switches below pair with it.
		/// </summary>
		public enum NstAndreKravJa_Tekst : int
		{
			AndreSpacekravColon, // = "Andre krav:",
			AndreSpacekravSpacepåSpaceelementnivåColon, // = "Andre krav på elementnivå:"
		}
		#endregion
		#region Name Methods

		/// <summary>
		/// Returns the fixed text for a declared member; for example, AndreSpacekravColon gives
		/// "Andre krav:". The text comes from the case, not from the member name, so renaming a
		/// member leaves its text unchanged.
		/// </summary>
		public static string NstAndreKravJa_TekstToString(NstAndreKravJa_Tekst enumValue)
		{
			switch( enumValue)
			{
				case NstAndreKravJa_Tekst.AndreSpacekravColon: return "Andre krav:";
				case NstAndreKravJa_Tekst.AndreSpacekravSpacepåSpaceelementnivåColon: return "Andre krav på elementnivå:";
				// Reached only by a value outside the declared members, such as
				// (NstAndreKravJa_Tekst)2 cast from an int. The message then shows the number 2,
				// because the enum has no name for that value.
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstAndreKravJa_Tekst [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Inverse of the switch above: the collapsed input is compared with the same texts. No two
		/// texts in this block are equal, so each accepted text maps to exactly one member.
		/// </summary>
		public static NstAndreKravJa_Tekst NstAndreKravJa_TekstFromString( string enumValue)
		{
			// Matching uses the result of WhitespaceUtils.Collapse, not the raw input. C# string
			// switches compare ordinally, so letter case and the å must match exactly, and only
			// differences that Collapse removes are tolerated.
			switch( WhitespaceUtils.Collapse( enumValue))
			{
				case "Andre krav:" : return NstAndreKravJa_Tekst.AndreSpacekravColon;
				case "Andre krav på elementnivå:" : return NstAndreKravJa_Tekst.AndreSpacekravSpacepåSpaceelementnivåColon;
				// The message is built from the raw argument, so it shows the input as the caller
				// passed it rather than its collapsed form.
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstAndreKravJa_Tekst [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Builds a new StringCollection on each call, holding the text of every declared member.
		/// The caller owns the result, and changes to it do not affect later calls.
		/// </summary>
		public static StringCollection NstAndreKravJa_TekstNames()
		{
			StringCollection enumVals = new StringCollection();
			Type enumType = typeof( NstAndreKravJa_Tekst);

			// Enum.GetValues returns the values sorted by numeric value, here 0 then 1, so the
			// list is in declaration order: "Andre krav:" then "Andre krav på elementnivå:".
			foreach( NstAndreKravJa_Tekst enumValue in Enum.GetValues(enumType))
			{
				// Goes through the ToString switch rather than the member names, so a member added
				// to the enum without a matching case there makes this method throw.
				enumVals.Add( NstAndreKravJa_TekstToString( enumValue));
			}
			return enumVals;
		}
        #endregion
		#endregion
		#region Enumeration NstAndreKravNei_Tekst

		#region Enum

		/// <summary>
		/// Each text here is the text of the member at the same position in NstAndreKravJa_Tekst
		/// followed by " Nei", and both enums use the values 0 and 1. No method in this class
		/// converts between the two enums.
		/// </summary>
		public enum NstAndreKravNei_Tekst : int
		{
			AndreSpacekravColonSpaceNei, // = "Andre krav: Nei",
			AndreSpacekravSpacepåSpaceelementnivåColonSpaceNei, // = "Andre krav på elementnivå: Nei"
		}
		#endregion
		#region Name Methods

		public static string NstAndreKravNei_TekstToString(NstAndreKravNei_Tekst enumValue)
		{
			switch( enumValue)
			{
				case NstAndreKravNei_Tekst.AndreSpacekravColonSpaceNei: return "Andre krav: Nei";
				case NstAndreKravNei_Tekst.AndreSpacekravSpacepåSpaceelementnivåColonSpaceNei: return "Andre krav på elementnivå: Nei";
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstAndreKravNei_Tekst [" + enumValue + "]");
			}
		}

		public static NstAndreKravNei_Tekst NstAndreKravNei_TekstFromString( string enumValue)
		{
			switch( WhitespaceUtils.Collapse( enumValue))
			{
				// The space after the colon is part of the key, so "Andre krav:Nei" matches
				// neither case, reaches the default and throws.
				case "Andre krav: Nei" : return NstAndreKravNei_Tekst.AndreSpacekravColonSpaceNei;
				case "Andre krav på elementnivå: Nei" : return NstAndreKravNei_Tekst.AndreSpacekravSpacepåSpaceelementnivåColonSpaceNei;
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstAndreKravNei_Tekst [" + enumValue + "]");
			}
		}

		public static StringCollection NstAndreKravNei_TekstNames()
		{
			StringCollection enumVals = new StringCollection();
			Type enumType = typeof( NstAndreKravNei_Tekst);

			foreach( NstAndreKravNei_Tekst enumValue in Enum.GetValues(enumType))
			{
				enumVals.Add( NstAndreKravNei_TekstToString( enumValue));
			}
			return enumVals;
		}
        #endregion
		#endregion
		#region Enumeration NstKravA_Gruppe

		#region Enum

		/// <summary>
		/// Has a single member with value 0. Every conversion in this block therefore has exactly
		/// one valid outcome, and any other int value reaches the throwing default.
		/// </summary>
		public enum NstKravA_Gruppe : int
		{
			ARBracket, // = "a)",
		}
		#endregion
		#region Name Methods

		public static string NstKravA_GruppeToString(NstKravA_Gruppe enumValue)
		{
			switch( enumValue)
			{
				case NstKravA_Gruppe.ARBracket: return "a)";
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravA_Gruppe [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Only text that collapses to "a)" is accepted. "A)", or "a" without the bracket, falls to
		/// the default and throws.
		/// </summary>
		public static NstKravA_Gruppe NstKravA_GruppeFromString( string enumValue)
		{
			switch( WhitespaceUtils.Collapse( enumValue))
			{
				case "a)" : return NstKravA_Gruppe.ARBracket;
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravA_Gruppe [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Returns a collection with the single entry "a)", since the enum has one value.
		/// </summary>
		public static StringCollection NstKravA_GruppeNames()
		{
			StringCollection enumVals = new StringCollection();
			Type enumType = typeof( NstKravA_Gruppe);

			foreach( NstKravA_Gruppe enumValue in Enum.GetValues(enumType))
			{
				enumVals.Add( NstKravA_GruppeToString( enumValue));
			}
			return enumVals;
		}
        #endregion
		#endregion
		#region Enumeration NstKravA_Overskrift

		#region Enum

		public enum NstKravA_Overskrift : int
		{
			OmfangSpaceogSpaceprisgrunnlag, // = "Omfang og prisgrunnlag",
		}
		#endregion
		#region Name Methods

		public static string NstKravA_OverskriftToString(NstKravA_Overskrift enumValue)
		{
			switch( enumValue)
			{
				case NstKravA_Overskrift.OmfangSpaceogSpaceprisgrunnlag: return "Omfang og prisgrunnlag";
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravA_Overskrift [" + enumValue + "]");
			}
		}

		/// <summary>
		/// The inner spaces are part of the key, so input with different spacing matches only if
		/// Collapse turns it into this exact text.
		/// </summary>
		public static NstKravA_Overskrift NstKravA_OverskriftFromString( string enumValue)
		{
			switch( WhitespaceUtils.Collapse( enumValue))
			{
				case "Omfang og prisgrunnlag" : return NstKravA_Overskrift.OmfangSpaceogSpaceprisgrunnlag;
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravA_Overskrift [" + enumValue + "]");
			}
		}

		public static StringCollection NstKravA_OverskriftNames()
		{
			StringCollection enumVals = new StringCollection();
			Type enumType = typeof( NstKravA_Overskrift);

			foreach( NstKravA_Overskrift enumValue in Enum.GetValues(enumType))
			{
				enumVals.Add( NstKravA_OverskriftToString( enumValue));
			}
			return enumVals;
		}
        #endregion
		#endregion
		#region Enumeration NstKravB_Gruppe

		#region Enum

		public enum NstKravB_Gruppe : int
		{
			BRBracket, // = "b)",
		}
		#endregion
		#region Name Methods

		/// <summary>
		/// The default is kept even though the enum has only one member, so a value cast from any
		/// int other than 0 throws instead of returning "b)".
		/// </summary>
		public static string NstKravB_GruppeToString(NstKravB_Gruppe enumValue)
		{
			switch( enumValue)
			{
				case NstKravB_Gruppe.BRBracket: return "b)";
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravB_Gruppe [" + enumValue + "]");
			}
		}

		public static NstKravB_Gruppe NstKravB_GruppeFromString( string enumValue)
		{
			switch( WhitespaceUtils.Collapse( enumValue))
			{
				case "b)" : return NstKravB_Gruppe.BRBracket;
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravB_Gruppe [" + enumValue + "]");
			}
		}

		public static StringCollection NstKravB_GruppeNames()
		{
			StringCollection enumVals = new StringCollection();
			Type enumType = typeof( NstKravB_Gruppe);

			foreach( NstKravB_Gruppe enumValue in Enum.GetValues(enumType))
			{
				enumVals.Add( NstKravB_GruppeToString( enumValue));
			}
			return enumVals;
		}
        #endregion
		#endregion
		#region Enumeration NstKravB_Overskrift

		#region Enum

		public enum NstKravB_Overskrift : int
		{
			Materialer, // = "Materialer",
		}
		#endregion
		#region Name Methods

		/// <summary>
		/// Here the text and the member name are spelled the same, but the text still comes from
		/// the case, so renaming the member would not change the returned "Materialer".
		/// </summary>
		public static string NstKravB_OverskriftToString(NstKravB_Overskrift enumValue)
		{
			switch( enumValue)
			{
				case NstKravB_Overskrift.Materialer: return "Materialer";
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravB_Overskrift [" + enumValue + "]");
			}
		}

		public static NstKravB_Overskrift NstKravB_OverskriftFromString( string enumValue)
		{
			switch( WhitespaceUtils.Collapse( enumValue))
			{
				case "Materialer" : return NstKravB_Overskrift.Materialer;
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravB_Overskrift [" + enumValue + "]");
			}
		}

		public static StringCollection NstKravB_OverskriftNames()
		{
			StringCollection enumVals = new StringCollection();
			Type enumType = typeof( NstKravB_Overskrift);

			foreach( NstKravB_Overskrift enumValue in Enum.GetValues(enumType))
			{
				enumVals.Add( NstKravB_OverskriftToString( enumValue));
			}
			return enumVals;
		}
        #endregion
		#endregion
		#region Enumeration NstKravC_Gruppe

		#region Enum

		public enum NstKravC_Gruppe : int
		{
			CRBracket, // = "c)",
		}
		#endregion
		#region Name Methods

		public static string NstKravC_GruppeToString(NstKravC_Gruppe enumValue)
		{
			switch( enumValue)
			{
				case NstKravC_Gruppe.CRBracket: return "c)";
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravC_Gruppe [" + enumValue + "]");
			}
		}

		public static NstKravC_Gruppe NstKravC_GruppeFromString( string enumValue)
		{
			// As in the other groups, "c)" is matched case-sensitively after Collapse, so "C)"
			// throws.
			switch( WhitespaceUtils.Collapse( enumValue))
			{
				case "c)" : return NstKravC_Gruppe.CRBracket;
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravC_Gruppe [" + enumValue + "]");
			}
		}

		public static StringCollection NstKravC_GruppeNames()
		{
			StringCollection enumVals = new StringCollection();
			Type enumType = typeof( NstKravC_Gruppe);

			foreach( NstKravC_Gruppe enumValue in Enum.GetValues(enumType))
			{
				enumVals.Add( NstKravC_GruppeToString( enumValue));
			}
			return enumVals;
		}
        #endregion
		#endregion
		#region Enumeration NstKravC_Overskrift

		#region Enum

		public enum NstKravC_Overskrift : int
		{
			Utførelse, // = "Utførelse",
		}
		#endregion
		#region Name Methods

		public static string NstKravC_OverskriftToString(NstKravC_Overskrift enumValue)
		{
			switch( enumValue)
			{
				case NstKravC_Overskrift.Utførelse: return "Utførelse";
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravC_Overskrift [" + enumValue + "]");
			}
		}

		public static NstKravC_Overskrift NstKravC_OverskriftFromString( string enumValue)
		{
			switch( WhitespaceUtils.Collapse( enumValue))
			{
				// The ø is compared ordinally as one character, so a text that spells it another
				// way, such as o followed by a separate combining mark, does not match and throws.
				case "Utførelse" : return NstKravC_Overskrift.Utførelse;
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravC_Overskrift [" + enumValue + "]");
			}
		}

		public static StringCollection NstKravC_OverskriftNames()
		{
			StringCollection enumVals = new StringCollection();
			Type enumType = typeof( NstKravC_Overskrift);

			foreach( NstKravC_Overskrift enumValue in Enum.GetValues(enumType))
			{
				enumVals.Add( NstKravC_OverskriftToString( enumValue));
			}
			return enumVals;
		}
        #endregion
		#endregion
		#region Enumeration NstKravD_Gruppe

		#region Enum

		public enum NstKravD_Gruppe : int
		{
			DRBracket, // = "d)",
		}
		#endregion
		#region Name Methods

		public static string NstKravD_GruppeToString(NstKravD_Gruppe enumValue)
		{
			switch( enumValue)
			{
				case NstKravD_Gruppe.DRBracket: return "d)";
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravD_Gruppe [" + enumValue + "]");
			}
		}

		public static NstKravD_Gruppe NstKravD_GruppeFromString( string enumValue)
		{
			switch( WhitespaceUtils.Collapse( enumValue))
			{
				case "d)" : return NstKravD_Gruppe.DRBracket;
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravD_Gruppe [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Returns a collection holding only "d)". As in every names method, a missing ToString
		/// case would surface here as an exception.
		/// </summary>
		public static StringCollection NstKravD_GruppeNames()
		{
			StringCollection enumVals = new StringCollection();
			Type enumType = typeof( NstKravD_Gruppe);

			foreach( NstKravD_Gruppe enumValue in Enum.GetValues(enumType))
			{
				enumVals.Add( NstKravD_GruppeToString( enumValue));
			}
			return enumVals;
		}
        #endregion
		#endregion
		#region Enumeration NstKravD_Overskrift

		#region Enum

		public enum NstKravD_Overskrift : int
		{
			Toleranser, // = "Toleranser",
		}
		#endregion
		#region Name Methods

		public static string NstKravD_OverskriftToString(NstKravD_Overskrift enumValue)
		{
			switch( enumValue)
			{
				case NstKravD_Overskrift.Toleranser: return "Toleranser";
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravD_Overskrift [" + enumValue + "]");
			}
		}

		public static NstKravD_Overskrift NstKravD_OverskriftFromString( string enumValue)
		{
			// Only the exact text "Toleranser" after Collapse maps to the single member. A
			// lowercase "toleranser" falls through to the throw.
			switch( WhitespaceUtils.Collapse( enumValue))
			{
				case "Toleranser" : return NstKravD_Overskrift.Toleranser;
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravD_Overskrift [" + enumValue + "]");
			}
		}

		public static StringCollection NstKravD_OverskriftNames()
		{
			StringCollection enumVals = new StringCollection();
			Type enumType = typeof( NstKravD_Overskrift);

			foreach( NstKravD_Overskrift enumValue in Enum.GetValues(enumType))
			{
				enumVals.Add( NstKravD_OverskriftToString( enumValue));
			}
			return enumVals;
		}
        #endregion
		#endregion
		#region Enumeration NstKravE_Gruppe

		#region Enum

		public enum NstKravE_Gruppe : int
		{
			ERBracket, // = "e)",
		}
		#endregion
		#region Name Methods

		public static string NstKravE_GruppeToString(NstKravE_Gruppe enumValue)
		{
			switch( enumValue)
			{
				case NstKravE_Gruppe.ERBracket: return "e)";
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravE_Gruppe [" + enumValue + "]");
			}
		}

		public static NstKravE_Gruppe NstKravE_GruppeFromString( string enumValue)
		{
			switch( WhitespaceUtils.Collapse( enumValue))
			{
				case "e)" : return NstKravE_Gruppe.ERBracket;
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravE_Gruppe [" + enumValue + "]");
			}
		}

		public static StringCollection NstKravE_GruppeNames()
		{
			StringCollection enumVals = new StringCollection();
			Type enumType = typeof( NstKravE_Gruppe);

			foreach( NstKravE_Gruppe enumValue in Enum.GetValues(enumType))
			{
				enumVals.Add( NstKravE_GruppeToString( enumValue));
			}
			return enumVals;
		}
        #endregion
		#endregion
		#region Enumeration NstKravE_Overskrift

		#region Enum

		/// <summary>
		/// Two members, values 0 and 1, whose texts differ only in how the two words are joined.
		/// Each text is its own key, so input may use either form and gets back the member that
		/// reproduces it exactly.
		/// </summary>
		public enum NstKravE_Overskrift : int
		{
			PrøvingCommaSpacekontroll, // = "Prøving, kontroll",
			PrøvingSpaceogSpacekontroll, // = "Prøving og kontroll"
		}
		#endregion
		#region Name Methods

		public static string NstKravE_OverskriftToString(NstKravE_Overskrift enumValue)
		{
			switch( enumValue)
			{
				case NstKravE_Overskrift.PrøvingCommaSpacekontroll: return "Prøving, kontroll";
				case NstKravE_Overskrift.PrøvingSpaceogSpacekontroll: return "Prøving og kontroll";
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravE_Overskrift [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Worked case: "Prøving og kontroll" skips the first case and returns
		/// PrøvingSpaceogSpacekontroll, value 1. Passing that value to NstKravE_OverskriftToString
		/// gives the same text back, so the pair round-trips.
		/// </summary>
		public static NstKravE_Overskrift NstKravE_OverskriftFromString( string enumValue)
		{
			switch( WhitespaceUtils.Collapse( enumValue))
			{
				case "Prøving, kontroll" : return NstKravE_Overskrift.PrøvingCommaSpacekontroll;
				case "Prøving og kontroll" : return NstKravE_Overskrift.PrøvingSpaceogSpacekontroll;
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravE_Overskrift [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Returns the two texts in value order, with the comma form first.
		/// </summary>
		public static StringCollection NstKravE_OverskriftNames()
		{
			StringCollection enumVals = new StringCollection();
			Type enumType = typeof( NstKravE_Overskrift);

			foreach( NstKravE_Overskrift enumValue in Enum.GetValues(enumType))
			{
				enumVals.Add( NstKravE_OverskriftToString( enumValue));
			}
			return enumVals;
		}
        #endregion
		#endregion
		#region Enumeration NstKravX_Gruppe

		#region Enum

		public enum NstKravX_Gruppe : int
		{
			XRBracket, // = "x)",
		}
		#endregion
		#region Name Methods

		public static string NstKravX_GruppeToString(NstKravX_Gruppe enumValue)
		{
			switch( enumValue)
			{
				case NstKravX_Gruppe.XRBracket: return "x)";
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravX_Gruppe [" + enumValue + "]");
			}
		}

		public static NstKravX_Gruppe NstKravX_GruppeFromString( string enumValue)
		{
			// Accepts only text that collapses to "x)" and returns the enum's single member, value
			// 0. Any other text throws.
			switch( WhitespaceUtils.Collapse( enumValue))
			{
				case "x)" : return NstKravX_Gruppe.XRBracket;
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravX_Gruppe [" + enumValue + "]");
			}
		}

		public static StringCollection NstKravX_GruppeNames()
		{
			StringCollection enumVals = new StringCollection();
			Type enumType = typeof( NstKravX_Gruppe);

			foreach( NstKravX_Gruppe enumValue in Enum.GetValues(enumType))
			{
				enumVals.Add( NstKravX_GruppeToString( enumValue));
			}
			return enumVals;
		}
        #endregion
		#endregion
		#region Enumeration NstKravX_Overskrift

		#region Enum

		public enum NstKravX_Overskrift : int
		{
			Mengderegler, // = "Mengderegler",
		}
		#endregion
		#region Name Methods

		public static string NstKravX_OverskriftToString(NstKravX_Overskrift enumValue)
		{
			switch( enumValue)
			{
				case NstKravX_Overskrift.Mengderegler: return "Mengderegler";
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravX_Overskrift [" + enumValue + "]");
			}
		}

		public static NstKravX_Overskrift NstKravX_OverskriftFromString( string enumValue)
		{
			switch( WhitespaceUtils.Collapse( enumValue))
			{
				case "Mengderegler" : return NstKravX_Overskrift.Mengderegler;
				default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravX_Overskrift [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Returns a new collection holding only "Mengderegler" on each call, like the other names
		/// methods.
		/// </summary>
		public static StringCollection NstKravX_OverskriftNames()
		{
			StringCollection enumVals = new StringCollection();
			Type enumType = typeof( NstKravX_Overskrift);

			foreach( NstKravX_Overskrift enumValue in Enum.GetValues(enumType))
			{
				enumVals.Add( NstKravX_OverskriftToString( enumValue));
			}
			return enumVals;
		}
        #endregion
		#endregion
	}
}
