/*
 * Converts each value list of the NS3459 format between its enum member and the text written in
 * XML. Each list has three static helpers: ToString switches over the members and returns the
 * code, FromString collapses whitespace in the input and then matches codes exactly and
 * case-sensitively, and Names runs Enum.GetValues through ToString to build a StringCollection of
 * every code. Unknown members or unknown text end in an LtInvalidValueException that quotes the
 * offending value. The methods keep no state, so they can be called in any order.
 */
using System;
namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 { // ns3459.Enumerations
	using System.Collections.Specialized;
	using LiquidTechnologies.Runtime.Net40;
/// <summary>
/// Maps each fixed value list of the format to and from its text code. Every ToString/FromString
/// pair must stay exact inverses, and each Names list follows enum declaration order.
/// </summary>
// The value lists of the element classes (NstKravA_Gruppe, ...) stand in the base class, so they
// are reached under both names.
public class Enumerations : Welralio.ByggOffice.NS3459.v2012Lib.Enumerations {
	/// <summary>
	/// NseVersjon has a single member, so NseVersjonNames always returns exactly one code, "2012".
	/// </summary>
	public enum NseVersjon {
		n2012 // 0 
	}
	/// <summary>
	/// Any value outside the declared members, such as a cast (NseVersjon)5, reaches the default
	/// branch and throws with "5" in the message, because Enum.ToString prints undefined values as
	/// digits.
	/// </summary>
	public static string NseVersjonToString(NseVersjon enumValue) {
		switch (enumValue) {
		case NseVersjon.n2012 : return "2012";
		default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseVersjon [" + enumValue.ToString() + "]");
		}
	}
	public static NseVersjon NseVersjonFromString(string enumValue) {
		// The ?? turns a null result into an empty string, which matches no case and so throws
		// like any other unknown text; for example "2012" returns n2012, while "2013" throws.
		switch (WhitespaceUtils.Collapse(enumValue) ?? string.Empty) {
		case "2012": return NseVersjon.n2012;
		default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseVersjon [" + enumValue + "]");
		}
	}
	/// <summary>
	/// Builds a new collection on every call, so a caller can change it without affecting later
	/// calls; the entries come from ToString, not from the member names.
	/// </summary>
	public static StringCollection NseVersjonNames() {
		StringCollection sc = new StringCollection();
		Type t = typeof(NseVersjon);
		foreach (NseVersjon itme in Enum.GetValues(t)) sc.Add(NseVersjonToString(itme));
		return sc;
	}

	/// <summary>
	/// Nineteen members; here every code equals its member name, so NseRolletypeNames gives 19
	/// strings from "Udefinert" to "GodkjMyndighet".
	/// </summary>
	public enum NseRolletype {
		Udefinert, // 0 
		Oppdragsgiver, // 1 
		Arkitekt, // 2 
		Landskapsarkitekt, // 3 
		Interiorarkitekt, // 4 
		BygtekIng, // 5 
		GeotekIng, // 6 
		ElektroIng, // 7 
		VvsIng, // 8 
		Prosjektleder, // 9 
		Byggeleder, // 10 
		Anleggsleder, // 11 
		Kontaktperson, // 12 
		Tiltakshaver, // 13 
		AnsvSoker, // 14 
		AnsvProsjekterende, // 15 
		AnsvUtforende, // 16 
		AnsvKontrollerende, // 17 
		GodkjMyndighet // 18 
	}
	/// <summary>
	/// A new member needs a case here and in NseRolletypeFromString; without the case here, the new
	/// member throws in ToString and also makes NseRolletypeNames throw, because Names calls
	/// ToString on every declared value.
	/// </summary>
	public static string NseRolletypeToString(NseRolletype enumValue) {
		switch (enumValue) {
		case NseRolletype.Udefinert : return "Udefinert";
		case NseRolletype.Oppdragsgiver : return "Oppdragsgiver";
		case NseRolletype.Arkitekt : return "Arkitekt";
		case NseRolletype.Landskapsarkitekt : return "Landskapsarkitekt";
		case NseRolletype.Interiorarkitekt : return "Interiorarkitekt";
		case NseRolletype.BygtekIng : return "BygtekIng";
		case NseRolletype.GeotekIng : return "GeotekIng";
		case NseRolletype.ElektroIng : return "ElektroIng";
		case NseRolletype.VvsIng : return "VvsIng";
		case NseRolletype.Prosjektleder : return "Prosjektleder";
		case NseRolletype.Byggeleder : return "Byggeleder";
		case NseRolletype.Anleggsleder : return "Anleggsleder";
		case NseRolletype.Kontaktperson : return "Kontaktperson";
		case NseRolletype.Tiltakshaver : return "Tiltakshaver";
		case NseRolletype.AnsvSoker : return "AnsvSoker";
		case NseRolletype.AnsvProsjekterende : return "AnsvProsjekterende";
		case NseRolletype.AnsvUtforende : return "AnsvUtforende";
		case NseRolletype.AnsvKontrollerende : return "AnsvKontrollerende";
		case NseRolletype.GodkjMyndighet : return "GodkjMyndighet";
		default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseRolletype [" + enumValue.ToString() + "]");
		}
	}
	public static NseRolletype NseRolletypeFromString(string enumValue) {
		// Without a ?? here, a null value still matches no case constant in a C# string switch, so
		// it reaches the default branch and throws. Matching is ordinal, so "arkitekt" throws
		// while "Arkitekt" returns Arkitekt.
		switch (WhitespaceUtils.Collapse(enumValue)) {
		case "Udefinert" : return NseRolletype.Udefinert;
		case "Oppdragsgiver" : return NseRolletype.Oppdragsgiver;
		case "Arkitekt" : return NseRolletype.Arkitekt;
		case "Landskapsarkitekt" : return NseRolletype.Landskapsarkitekt;
		case "Interiorarkitekt" : return NseRolletype.Interiorarkitekt;
		case "BygtekIng" : return NseRolletype.BygtekIng;
		case "GeotekIng" : return NseRolletype.GeotekIng;
		case "ElektroIng" : return NseRolletype.ElektroIng;
		case "VvsIng" : return NseRolletype.VvsIng;
		case "Prosjektleder" : return NseRolletype.Prosjektleder;
		case "Byggeleder" : return NseRolletype.Byggeleder;
		case "Anleggsleder" : return NseRolletype.Anleggsleder;
		case "Kontaktperson" : return NseRolletype.Kontaktperson;
		case "Tiltakshaver" : return NseRolletype.Tiltakshaver;
		case "AnsvSoker" : return NseRolletype.AnsvSoker;
		case "AnsvProsjekterende" : return NseRolletype.AnsvProsjekterende;
		case "AnsvUtforende" : return NseRolletype.AnsvUtforende;
		case "AnsvKontrollerende" : return NseRolletype.AnsvKontrollerende;
		case "GodkjMyndighet" : return NseRolletype.GodkjMyndighet;
		default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseRolletype [" + enumValue + "]");
		}
	}
	/// <summary>
	/// Enum.GetValues returns an Array of boxed members; the foreach casts each one back to
	/// NseRolletype before it is passed to ToString.
	/// </summary>
	public static StringCollection NseRolletypeNames() {
		StringCollection sc = new StringCollection();
		Type t = typeof(NseRolletype);
		foreach (NseRolletype itme in Enum.GetValues(t)) sc.Add(NseRolletypeToString(itme));
		return sc;
	}

	/// <summary>
	/// A C# identifier cannot contain '-', so these member names differ from their codes:
	/// ProsessMinusV is written as "Prosess-V". NseKodetypeProsessNames therefore yields
	/// "Prosess-V" and "Prosess-J", not the member names.
	/// </summary>
	public enum NseKodetypeProsess {
		ProsessMinusV, // 0 Prosess-V
		ProsessMinusJ // 1 Prosess-J
	}
	public static string NseKodetypeProsessToString(NseKodetypeProsess enumValue) {
		switch (enumValue) {
		case NseKodetypeProsess.ProsessMinusV : return "Prosess-V";
		case NseKodetypeProsess.ProsessMinusJ : return "Prosess-J";
		default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseKodetypeProsess [" + enumValue.ToString() + "]");
		}
	}
	public static NseKodetypeProsess NseKodetypeProsessFromString(string enumValue) {
		// Only the hyphenated codes are accepted; the member-name text "ProsessMinusV" matches no
		// case and throws.
		switch (WhitespaceUtils.Collapse(enumValue) ?? string.Empty) {
		case "Prosess-V" : return NseKodetypeProsess.ProsessMinusV;
		case "Prosess-J" : return NseKodetypeProsess.ProsessMinusJ;
		default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseKodetypeProsess [" + enumValue + "]");
		}
	}
	public static StringCollection NseKodetypeProsessNames() {
		StringCollection sc = new StringCollection();
		Type t = typeof(NseKodetypeProsess);
		foreach (NseKodetypeProsess itme in Enum.GetValues(t)) sc.Add(NseKodetypeProsessToString(itme));
		return sc;
	}

	public enum NsePostnrdeltype {
		Fagkapittel, // 0 
		Bygningsdel, // 1 
		Hovedlopenr, // 2 
		Underlopenr, // 3 
		Hovedgruppe, // 4 
		Undergruppe, // 5 
		Sted, // 6 
		Element, // 7 
		Prosess, // 8 
		RekvID, // 9 
		Type1, // 10 
		Type2, // 11 
		Type3, // 12 
		Type4, // 13 
		Type5, // 14 
		Type6 // 15 
	}
	public static string NsePostnrdeltypeToString(NsePostnrdeltype enumValue) {
		switch (enumValue) {
		case NsePostnrdeltype.Fagkapittel : return "Fagkapittel";
		case NsePostnrdeltype.Bygningsdel : return "Bygningsdel";
		case NsePostnrdeltype.Hovedlopenr : return "Hovedlopenr";
		case NsePostnrdeltype.Underlopenr : return "Underlopenr";
		case NsePostnrdeltype.Hovedgruppe : return "Hovedgruppe";
		case NsePostnrdeltype.Undergruppe : return "Undergruppe";
		case NsePostnrdeltype.Sted : return "Sted";
		case NsePostnrdeltype.Element : return "Element";
		case NsePostnrdeltype.Prosess : return "Prosess";
		case NsePostnrdeltype.RekvID : return "RekvID";
		case NsePostnrdeltype.Type1 : return "Type1";
		case NsePostnrdeltype.Type2 : return "Type2";
		case NsePostnrdeltype.Type3 : return "Type3";
		case NsePostnrdeltype.Type4 : return "Type4";
		case NsePostnrdeltype.Type5 : return "Type5";
		case NsePostnrdeltype.Type6 : return "Type6";
		default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype [" + enumValue.ToString() + "]");
		}
	}
	public static NsePostnrdeltype NsePostnrdeltypeFromString(string enumValue) {
		// As in NseRolletypeFromString, null or unmatched text reaches the default and throws, and
		// the message shows the input as received, not its collapsed form.
		switch (WhitespaceUtils.Collapse(enumValue)) {
		case "Fagkapittel" : return NsePostnrdeltype.Fagkapittel;
		case "Bygningsdel" : return NsePostnrdeltype.Bygningsdel;
		case "Hovedlopenr" : return NsePostnrdeltype.Hovedlopenr;
		case "Underlopenr" : return NsePostnrdeltype.Underlopenr;
		case "Hovedgruppe" : return NsePostnrdeltype.Hovedgruppe;
		case "Undergruppe" : return NsePostnrdeltype.Undergruppe;
		case "Sted" : return NsePostnrdeltype.Sted;
		case "Element" : return NsePostnrdeltype.Element;
		case "Prosess" : return NsePostnrdeltype.Prosess;
		case "RekvID" : return NsePostnrdeltype.RekvID;
		case "Type1" : return NsePostnrdeltype.Type1;
		case "Type2" : return NsePostnrdeltype.Type2;
		case "Type3" : return NsePostnrdeltype.Type3;
		case "Type4" : return NsePostnrdeltype.Type4;
		case "Type5" : return NsePostnrdeltype.Type5;
		case "Type6" : return NsePostnrdeltype.Type6;
		default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype [" + enumValue + "]");
		}
	}
	/// <summary>
	/// Yields 16 codes, from "Fagkapittel" through "Type6", one per member.
	/// </summary>
	public static StringCollection NsePostnrdeltypeNames() {
		StringCollection sc = new StringCollection();
		Type t = typeof(NsePostnrdeltype);
		foreach (NsePostnrdeltype itme in Enum.GetValues(t)) sc.Add(NsePostnrdeltypeToString(itme));
		return sc;
	}

	public enum NseAvgifttype {
		Udefinert, // 0 
		MVA // 1 
	}
	public static string NseAvgifttypeToString(NseAvgifttype enumValue) {
		switch (enumValue) {
		case NseAvgifttype.Udefinert : return "Udefinert";
		case NseAvgifttype.MVA : return "MVA";
		default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseAvgifttype [" + enumValue.ToString() + "]");
		}
	}
	public static NseAvgifttype NseAvgifttypeFromString(string enumValue) {
		// Codes are case-sensitive: "MVA" parses, while "mva" or "Mva" throws; Udefinert is only
		// returned for the text "Udefinert", never as a fallback for unknown input.
		switch (WhitespaceUtils.Collapse(enumValue) ?? string.Empty) {
		case "Udefinert" : return NseAvgifttype.Udefinert;
		case "MVA" : return NseAvgifttype.MVA;
		default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseAvgifttype [" + enumValue + "]");
		}
	}
	public static StringCollection NseAvgifttypeNames() {
		StringCollection sc = new StringCollection();
		Type t = typeof(NseAvgifttype);
		foreach (NseAvgifttype itme in Enum.GetValues(t)) sc.Add(NseAvgifttypeToString(itme));
		return sc;
	}

	public enum NseTekstformat {
		Uformatert, // 0 
		RTF, // 1 
		HTML // 2 
	}
	/// <summary>
	/// The three codes equal the member names, so NseTekstformatNames gives Uformatert, RTF and
	/// HTML, in that order.
	/// </summary>
	public static string NseTekstformatToString(NseTekstformat enumValue) {
		switch (enumValue) {
		case NseTekstformat.Uformatert : return "Uformatert";
		case NseTekstformat.RTF : return "RTF";
		case NseTekstformat.HTML : return "HTML";
		default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseTekstformat [" + enumValue.ToString() + "]");
		}
	}
	public static NseTekstformat NseTekstformatFromString(string enumValue) {
		// RTF and HTML must be upper case; text such as "html" or "Rtf" throws.
		switch (WhitespaceUtils.Collapse(enumValue) ?? string.Empty) {
		case "Uformatert" : return NseTekstformat.Uformatert;
		case "RTF" : return NseTekstformat.RTF;
		case "HTML" : return NseTekstformat.HTML;
		default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseTekstformat [" + enumValue + "]");
		}
	}
	public static StringCollection NseTekstformatNames() {
		StringCollection sc = new StringCollection();
		Type t = typeof(NseTekstformat);
		foreach (NseTekstformat itme in Enum.GetValues(t)) sc.Add(NseTekstformatToString(itme));
		return sc;
	}

	public enum NseStruktur {
		Flat, // 0 
		Hierarkisk // 1 
	}
	public static string NseStrukturToString(NseStruktur enumValue) {
		switch (enumValue) {
		case NseStruktur.Flat : return "Flat";
		case NseStruktur.Hierarkisk : return "Hierarkisk";
		default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseStruktur [" + enumValue.ToString() + "]");
		}
	}
	public static NseStruktur NseStrukturFromString(string enumValue) {
		switch (WhitespaceUtils.Collapse(enumValue) ?? string.Empty) {
		case "Flat" : return NseStruktur.Flat;
		case "Hierarkisk" : return NseStruktur.Hierarkisk;
		default: throw new LtInvalidValueException("Unknown enumeration value for Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseStruktur [" + enumValue + "]");
		}
	}
	/// <summary>
	/// Yields two codes, "Flat" then "Hierarkisk", following their values 0 and 1.
	/// </summary>
	public static StringCollection NseStrukturNames() {
		StringCollection sc = new StringCollection();
		Type t = typeof(NseStruktur);
		foreach (NseStruktur itme in Enum.GetValues(t)) sc.Add(NseStrukturToString(itme));
		return sc;
	}
} // ns3459.Enumerations
} // Welralio.ByggOffice.NS3459.v2012Lib.ns3459
