/*
 * Holds an nstKodeProsess element: a collapsed and checked ID, an enumerated Type, an optional
 * Revisjon year, and two optional NstTekst children named Overskrift and Tekst. Revisjon's
 * presence is tracked by the m_IsValidRevisjon flag. The getter refuses to read Revisjon while the
 * flag is false, and the setter turns the flag on. Init starts the element with an empty ID, a
 * default Type, an unset Revisjon and no text children. Clone copies every field, including the
 * flag, and deep-copies the children that are present.
 */
using System;
using Welralio.ByggOffice.NS3459.v2012Lib;
using LiquidTechnologies.Runtime.Net40;
using LiquidTechnologies.Runtime.Net40.Conversions;

#pragma warning disable 1591

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.NotAGroup, XmlObjectBase.XmlElementType.Unknown, "nstKodeProsess", @"http://www.standard.no/ns3459", true, false, ConversionType.Unknown, null, false)]
	public class NstKodeProsess : XmlCommonBase {
		public NstKodeProsess() {
			_elementName = "nstKodeProsess";
			Init();
		}
		public NstKodeProsess(string elementName) {
			_elementName = elementName;
			Init();
		}

		protected override void Init() {
			Registration.iRegistrationIndicator = 0;

			// The ID setter collapses whitespace and then calls CheckElementRestriction(0, value)
			// before storing. If that call throws, m_ID keeps its old value.
			m_ID = "";
			// Type is a value-type enum, so it always holds some value. Until a caller assigns
			// one, it holds ProsessMinusV.
			m_Type = Enumerations.NseKodetypeProsess.ProsessMinusV;
			m_Revisjon = new XmlDateTime(XmlDateTime.DateType.SchemaGYear);
			// Revisjon starts absent, so reading the Revisjon property right after construction
			// throws.
			m_IsValidRevisjon = false;
			m_Overskrift = null;
			m_Tekst = null;

		}

		public override object Clone() {
			NstKodeProsess _outObj = new NstKodeProsess(_elementName);
			
			_outObj.m_ID = m_ID;
			_outObj.m_Type = m_Type;
			_outObj.m_Revisjon = (XmlDateTime) m_Revisjon.Clone();
			// The flag is copied along with the value. A clone of an unset Revisjon still throws
			// on read, even though its XmlDateTime was cloned.
			_outObj.m_IsValidRevisjon = m_IsValidRevisjon;
			_outObj.m_Overskrift =null;
			if (m_Overskrift != null) {
				_outObj.m_Overskrift = (NstTekst) m_Overskrift.Clone();
			}
			_outObj.m_Tekst =null;
			if (m_Tekst != null) {
				_outObj.m_Tekst = (NstTekst) m_Tekst.Clone();
			}

			return _outObj;

		}



		protected override string TargetNamespace { get { return @"http://www.standard.no/ns3459"; } }

		// -------------------------
		// Begin Child Element Details

		#region Property Definition: 'ID'

		[ElementInfoSeqPrimMndAttribute("ID", @"http://www.standard.no/ns3459", null, ConversionType.SchemaXsdString, null, WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1)]
		public string ID {
			get { return m_ID; }
			set {
				value = WhitespaceUtils.Collapse(value);
				CheckElementRestriction(0, value);
				m_ID = value;
			}
		}
		protected string m_ID;
		#endregion

		#region Property Definition: 'Type'

		[ElementInfoSeqEnumMndAttribute("Type", @"http://www.standard.no/ns3459", null, typeof(Enumerations), "NseKodetypeProsessFromString", "NseKodetypeProsessToString")]
		public Enumerations.NseKodetypeProsess Type {
			get { return m_Type; }
			set { m_Type = value; }
		}
		protected Enumerations.NseKodetypeProsess m_Type;
		#endregion

		#region Property Definition: 'Revisjon'

		[ElementInfoSeqPrimOptAttribute("Revisjon", @"http://www.standard.no/ns3459", "IsValidRevisjon", null, ConversionType.XsdGYear, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
		public XmlDateTime Revisjon {
			get { 
				// Reading an unset Revisjon is an error, not a default value. Callers can test
				// IsValidRevisjon first to avoid the LtInvalidStateException.
				if (!m_IsValidRevisjon) {
					throw new LtInvalidStateException("The Property Revisjon is not valid. Set RevisjonValid = true");
				}
				return m_Revisjon;
			}
			set { 
				// Any assignment marks Revisjon as present before the value is written. The
				// existing XmlDateTime keeps its gYear type.
				m_IsValidRevisjon = true;
				m_Revisjon.SetDateTime(value, m_Revisjon.Type);
			}
		}


		public bool IsValidRevisjon {
			get { return m_IsValidRevisjon; }
			set {
				// Nothing happens when the flag already has the requested value, so setting true
				// again keeps the stored year.
				if (value != m_IsValidRevisjon) {
					// Each change of the flag resets the year by assigning a fresh gYear value.
					// Because the Revisjon setter forces the flag to true, the next line must
					// store the requested value afterwards. For example, turning the flag from
					// true to false clears the year and then leaves the flag false.
					Revisjon = new XmlDateTime( XmlDateTime.DateType.SchemaGYear);
					m_IsValidRevisjon = value;
				}
			}
		}
		protected bool m_IsValidRevisjon;
		protected XmlDateTime m_Revisjon;
		#endregion

		#region Property Definition: 'Overskrift'

		[ElementInfoSeqClsOptAttribute("Overskrift", @"http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Unknown, typeof(NstTekst))]
		public NstTekst Overskrift {
			get { return m_Overskrift; }
			set {
				// Null removes the optional child. A non-null value is passed to SetElementName
				// with "Overskrift" and kept by reference.
				if (value == null) {
					m_Overskrift = null;
				} else {
					SetElementName(value, "Overskrift");
					m_Overskrift = value;
				}
			}
		}
		protected NstTekst m_Overskrift;
		#endregion

		#region Property Definition: 'Tekst'

		[ElementInfoSeqClsOptAttribute("Tekst", @"http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Unknown, typeof(NstTekst))]
		public NstTekst Tekst {
			get { return m_Tekst; }
			set {
				// This works like Overskrift, but with the name "Tekst". Both children are
				// NstTekst, so the name passed to SetElementName is what tells them apart.
				if (value == null) {
					m_Tekst = null;
				} else {
					SetElementName(value, "Tekst");
					m_Tekst = value;
				}
			}
		}
		protected NstTekst m_Tekst;
		#endregion

		// End Child Element Details
		// -------------------------




		// ---------------------------
		// Begin Common to all classes

		public override string Namespace { get { return "http://www.standard.no/ns3459"; } }
		public override XmlObjectBase GetBase() { return this; }
		// End Common to all classes
		// ---------------------------
	} // End Class

}

#pragma warning restore 1591
