/*
 * Holds the nstKodeNS_Choice group, in which at most one of Tekst or Kodetekst is set at a time.
 * ChoiceSelectedElement records which one is set. Each setter first calls ClearChoice, which nulls
 * both children and records the new selection, and then stores its own value. Init starts the
 * group with neither child set and an empty selection. Clone copies whichever child is present,
 * together with the recorded selection.
 */
using Welralio.ByggOffice.NS3459.v2012Lib;
using LiquidTechnologies.Runtime.Net40;
using LiquidTechnologies.Runtime.Net40.Conversions;

#pragma warning disable 1591

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.ChoiceGroup, "nstKodeNS_Choice", @"http://www.standard.no/ns3459", false, false, ConversionType.Unknown, null, false)]
	public class NstKodeNS_Choice : XmlCommonBase {
		public NstKodeNS_Choice() {
			_elementName = "nstKodeNS_Choice";
			Init();
		}
		public NstKodeNS_Choice(string elementName) {
			_elementName = elementName;
			Init();
		}

		protected override void Init() {
			Registration.iRegistrationIndicator = 0;

			m_Tekst = null;
			m_Kodetekst = null;
			// An empty string means that no child has been chosen yet.
			_validElement = "";

		}
		/// <summary>
		/// Both children are nulled on every call, whichever one is being set. For example, after
		/// Tekst = t, assigning Kodetekst = k leaves Tekst null and ChoiceSelectedElement equal to
		/// "Kodetekst".
		/// </summary>
		protected void ClearChoice(string selectedElement) {
			m_Tekst = null;
			m_Kodetekst = null;
			_validElement = selectedElement;
		}

		public override object Clone() {
			NstKodeNS_Choice _outObj = new NstKodeNS_Choice(_elementName);
			
			_outObj.m_Tekst = null;
			if (m_Tekst != null) {
				_outObj.m_Tekst = (NstTekst) m_Tekst.Clone();
			}
			_outObj.m_Kodetekst = null;
			if (m_Kodetekst != null) {
				_outObj.m_Kodetekst = (NstKodetekst) m_Kodetekst.Clone();
			}
			// The selection string is copied as it stands, so the clone reports the same choice as
			// the child it holds.
			_outObj._validElement	= _validElement;

			return _outObj;

		}



		protected override string TargetNamespace { get { return @"http://www.standard.no/ns3459"; } }

		// -------------------------
		// Begin Child Element Details

		#region Property Definition: 'Tekst'

		[ElementInfoChoiceClsOptAttribute("Tekst", @"http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Unknown, typeof(NstTekst))]
		public NstTekst Tekst {
			get { return m_Tekst; }
			set {
				// Even a null assignment clears both children, because ClearChoice runs first. For
				// example, with Kodetekst = k set, assigning Tekst = null leaves both children
				// null and the selection "".
				ClearChoice(value == null ? "" : "Tekst");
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


		#region Property Definition: 'Kodetekst'

		[ElementInfoChoiceClsOptAttribute("Kodetekst", @"http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Unknown, typeof(NstKodetekst))]
		public NstKodetekst Kodetekst {
			get { return m_Kodetekst; }
			set {
				// This mirrors the Tekst setter: a non-null value records "Kodetekst" and drops
				// any Tekst. A null value resets the whole group.
				ClearChoice(value == null ? "" : "Kodetekst");
				if (value == null) {
					m_Kodetekst = null;
				} else {
					SetElementName(value, "Kodetekst");
					m_Kodetekst = value;
				}
			}
		}
		protected NstKodetekst m_Kodetekst;
		#endregion

		#region Property Definition: 'ChoiceSelectedElement'
		/// <summary>
		/// This is read-only. It changes only when a child setter calls ClearChoice, or when Clone
		/// copies it.
		/// </summary>
		public string ChoiceSelectedElement { get { return _validElement; } }
		protected string _validElement;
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
