/*
 * Holds three parts of an nstKodeNS element: a whitespace-collapsed ID string, a Revisjon year
 * value, and a required nstKodeNS_Choice group. It can deep-copy all three. The constructors set
 * the element name and then run Init, which gives every part a non-null starting value. The ID and
 * choice setters check their input before storing it. Revisjon is changed in place rather than
 * replaced.
 */
using System;
using Welralio.ByggOffice.NS3459.v2012Lib;
using LiquidTechnologies.Runtime.Net40;
using LiquidTechnologies.Runtime.Net40.Conversions;

#pragma warning disable 1591

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.NotAGroup, XmlObjectBase.XmlElementType.Unknown, "nstKodeNS", @"http://www.standard.no/ns3459", false, false, ConversionType.Unknown, null, false)]
	public class NstKodeNS : XmlCommonBase {
		public NstKodeNS() {
			_elementName = "nstKodeNS";
			Init();
		}
		public NstKodeNS(string elementName) {
			_elementName = elementName;
			Init();
		}

		protected override void Init() {
			Registration.iRegistrationIndicator = 0;

			// ID starts as an empty string, not null, so the getter returns a string before any
			// assignment.
			m_ID = "";
			// The SchemaGYear type set here is kept for good, because the Revisjon setter passes
			// the field's own Type back to SetDateTime.
			m_Revisjon = new XmlDateTime(XmlDateTime.DateType.SchemaGYear);
			m_NstKodeNS_Choice =new NstKodeNS_Choice("nstKodeNS_Choice");

		}

		public override object Clone() {
			NstKodeNS _outObj = new NstKodeNS(_elementName);
			
			_outObj.m_ID = m_ID;
			_outObj.m_Revisjon = (XmlDateTime) m_Revisjon.Clone();
			// The copy's default choice group from Init is first dropped to null. It is replaced
			// only when this instance has a group, which means a clone of a null group is null and
			// not a fresh empty one.
			_outObj.m_NstKodeNS_Choice =null;
			if (m_NstKodeNS_Choice != null) {
				_outObj.m_NstKodeNS_Choice = (NstKodeNS_Choice) m_NstKodeNS_Choice.Clone();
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
				// Whitespace is collapsed before the check, so the restriction sees the normalized
				// text. For example, "  A   B " is checked and stored as "A B".
				value = WhitespaceUtils.Collapse(value);
				// This runs before the store. If the check throws, m_ID keeps its previous value.
				CheckElementRestriction(0, value);
				m_ID = value;
			}
		}
		protected string m_ID;
		#endregion

		#region Property Definition: 'Revisjon'

		[ElementInfoSeqPrimMndAttribute("Revisjon", @"http://www.standard.no/ns3459", null, ConversionType.XsdGYear, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
		public XmlDateTime Revisjon {
			get { return m_Revisjon; }
			// This writes into the existing XmlDateTime and keeps its gYear type. The field object
			// stays the same, so Clone's copy of it remains a separate instance.
			set { m_Revisjon.SetDateTime(value, m_Revisjon.Type); }
		}
		protected XmlDateTime m_Revisjon;
		#endregion

		#region Property Definition: 'nstKodeNS_Choice'

		[ElementInfoSeqClsMndAttribute("nstKodeNS_Choice", @"", XmlObjectBase.XmlElementType.ChoiceGroup, typeof(NstKodeNS_Choice), false)]
		public NstKodeNS_Choice NstKodeNS_Choice {
			get { return m_NstKodeNS_Choice; }
			set {
				// The group is mandatory: a null assignment is passed to Throw_IfPropertyIsNull
				// before anything is stored. A non-null group is kept by reference, not copied.
				Throw_IfPropertyIsNull(value, "nstKodeNS_Choice");
				m_NstKodeNS_Choice = value;
			}
		}
		protected NstKodeNS_Choice m_NstKodeNS_Choice;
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
