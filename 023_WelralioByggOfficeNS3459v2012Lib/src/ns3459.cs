/*
 * Models the root element NS3459: a Versjon attribute plus at most one of four child elements,
 * Prosjektdata, Prisforesporsel, Pristilbud and Avregning. Each child setter first calls
 * ClearChoice, which nulls all four and records the chosen element name, so the object never holds
 * two children at once. Clone copies the version and clones whichever child is set, and ToXml
 * serializes under the invariant culture. Every constructor runs Init, which also triggers the
 * library registration before any serialization.
 */
using System;
namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
	using LiquidTechnologies.Runtime.Net40;
	
	#region ns3459.NS3459
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.Element,"NS3459","http://www.standard.no/ns3459",true,false,Conversions.ConversionType.type_none,null,false)]
	public class NS3459 : XmlCommonBase {
		protected Enumerations.NseVersjon m_Versjon;
		protected NstProsjektdata m_Prosjektdata;
		protected NstPrisforesporsel m_Prisforesporsel;
		protected NstPristilbud m_Pristilbud;
		protected NstAvregning m_Avregning;
		protected string _validElement;
		public NS3459() : base(){
			_elementName = "NS3459";
			Init ();
		}
		public NS3459(string elementName) : base(){
			_elementName = elementName;
			Init ();
		}

		protected override void Init() {
			// Writing this static field forces the Registration static initializer, and with it
			// RegisterLicense, to run first; the stored 0 is not used by this class.
			Registration.iRegistrationIndicator = 0;

			// A new document starts at version 2012, the only NseVersjon member.
			m_Versjon = Enumerations.NseVersjon.n2012;
			m_Prosjektdata = null;
			m_Prisforesporsel = null;
			m_Pristilbud = null;
			m_Avregning = null;
			_validElement = "";
		}

		/// <summary>
		/// Runs in every child setter before the value is stored, so choosing one child discards
		/// any other; for example, setting Prosjektdata and then Avregning leaves Prosjektdata null
		/// and ChoiceSelectedElement "Avregning".
		/// </summary>
		protected void ClearChoice(string selectedElement) {
			m_Prosjektdata = null;
			m_Prisforesporsel = null;
			m_Pristilbud = null;
			m_Avregning = null;
			_validElement = selectedElement;
		}

		/// <summary>
		/// Each child that is set is replaced in the copy by its own Clone result rather than
		/// shared; the element name and the selected-choice name carry over unchanged.
		/// </summary>
		public override Object Clone() {
			NS3459 target = new NS3459(_elementName);
			target.m_Versjon = m_Versjon;
			target.m_Prosjektdata = null;
			if (m_Prosjektdata != null) {
				target.m_Prosjektdata = (ns3459.NstProsjektdata)((XmlObjectBase)m_Prosjektdata).Clone();
			}
			target.m_Prisforesporsel = null;
			if (m_Prisforesporsel != null) {
				target.m_Prisforesporsel = (ns3459.NstPrisforesporsel)((XmlObjectBase)m_Prisforesporsel).Clone();
			}
			target.m_Pristilbud = null;
			if (m_Pristilbud != null) {
				target.m_Pristilbud = (ns3459.NstPristilbud)((XmlObjectBase)m_Pristilbud).Clone();
			}
			target.m_Avregning = null;
			if (m_Avregning != null) {
				target.m_Avregning = (ns3459.NstAvregning)((XmlObjectBase)m_Avregning).Clone();
			}
			target._validElement = _validElement;
			return target;
		}

		protected override string TargetNamespace {
			get { return "http://www.standard.no/ns3459"; }
		}
		#region ns3459.NS3459.Versjon

		/// <summary>
		/// The converters are named as strings, so renaming NseVersjonFromString or
		/// NseVersjonToString in Enumerations is not caught by the compiler.
		/// </summary>
		[
		AttributeInfoEnum("Versjon","",typeof(ns3459.Enumerations),"NseVersjonFromString","NseVersjonToString",null)
		]
		public Enumerations.NseVersjon Versjon {
			get { return m_Versjon; }
			set { m_Versjon = value; }
		}
		#endregion // ns3459.NS3459.Versjon

		#region ns3459.NS3459.Prosjektdata

		[
		ElementInfoChoiceClsOpt("Prosjektdata", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(ns3459.NstProsjektdata))
		]
		public NstProsjektdata Prosjektdata {
			get { return m_Prosjektdata; }
			set {
				// Assigning null also clears whichever other child was set and empties
				// ChoiceSelectedElement, because ClearChoice runs with "" before the null is
				// stored.
				ClearChoice((value == null ? "" : "Prosjektdata"));
				if (value == null) m_Prosjektdata = null;
				else {
					SetElementName(value, "Prosjektdata");
					m_Prosjektdata = value;
				}
			}
		}
		#endregion // ns3459.NS3459.Prosjektdata

		#region ns3459.NS3459.Prisforesporsel

		[
		ElementInfoChoiceClsOpt("Prisforesporsel", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(ns3459.NstPrisforesporsel))
		]
		public NstPrisforesporsel Prisforesporsel {
			get { return m_Prisforesporsel; }
			set {
				ClearChoice((value == null ? "" : "Prisforesporsel"));
				if (value == null) m_Prisforesporsel = null;
				else {
					SetElementName(value, "Prisforesporsel");
					m_Prisforesporsel = value;
				}
			}
		}
		#endregion // ns3459.NS3459.Prisforesporsel

		#region ns3459.NS3459.Pristilbud

		[
		ElementInfoChoiceClsOpt("Pristilbud", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(ns3459.NstPristilbud))
		]
		public NstPristilbud Pristilbud {
			get { return m_Pristilbud; }
			set {
				ClearChoice((value == null ? "" : "Pristilbud"));
				if (value == null) m_Pristilbud = null;
				else {
					SetElementName(value, "Pristilbud");
					m_Pristilbud = value;
				}
			}
		}
		#endregion // ns3459.NS3459.Pristilbud

		#region ns3459.NS3459.Avregning

		[
		ElementInfoChoiceClsOpt("Avregning", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(ns3459.NstAvregning))
		]
		public NstAvregning Avregning {
			get { return m_Avregning; }
			set {
				ClearChoice((value == null ? "" : "Avregning"));
				if (value == null) m_Avregning = null;
				else {
					SetElementName(value, "Avregning");
					m_Avregning = value;
				}
			}
		}
		#endregion // ns3459.NS3459.Avregning

		/// <summary>
		/// Returns "" while no child is set; otherwise it returns the name of the single child that
		/// is set.
		/// </summary>
		public string ChoiceSelectedElement {
			get {
				return _validElement;
			}
		}
		/// <summary>
		/// Must stay equal to TargetNamespace and to the namespace in the class attribute.
		/// </summary>
		public override string Namespace { get { return "http://www.standard.no/ns3459"; } }
		public override XmlObjectBase GetBase() { return this; }

		public override string ToXml(bool includeDocHeader, System.Xml.Formatting formatting, EOLType eol, XmlSerializationContext context) {

			// We need to save and restore culture
			var previousCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
			try {
				// The invariant culture keeps number and date text independent of the thread's
				// locale, e.g. 1.5 rather than 1,5 under a comma-decimal culture; the finally
				// restores the caller's culture even if serialization throws.
				System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
				return base.ToXml(includeDocHeader, formatting, eol, context);
			} finally {
				System.Threading.Thread.CurrentThread.CurrentCulture = previousCulture;
			}
		}
	}
	#endregion // ns3459.NS3459
} // Welralio.ByggOffice.NS3459.v2012Lib.ns3459
