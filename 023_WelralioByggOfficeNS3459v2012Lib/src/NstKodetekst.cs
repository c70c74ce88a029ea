/*
 * Holds an nstKodetekst element: a list of Overskrift strings, lists of Matrisevalg and
 * Stikkordvalg children, and a required nstKodetekst_Choice group. It can deep-copy all of them.
 * The constructors set the element name and then call Init, which creates the three collections
 * empty and creates a default choice group. The collections are exposed through read-only
 * properties that callers fill. Clone appends copies into the new instance's own collections.
 */
using Welralio.ByggOffice.NS3459.v2012Lib;
using LiquidTechnologies.Runtime.Net40;
using LiquidTechnologies.Runtime.Net40.Conversions;

#pragma warning disable 1591

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.NotAGroup, XmlObjectBase.XmlElementType.Unknown, "nstKodetekst", @"http://www.standard.no/ns3459", false, false, ConversionType.Unknown, null, false)]
	public class NstKodetekst : XmlCommonBase {
		public NstKodetekst() {
			_elementName = "nstKodetekst";
			Init();
		}
		public NstKodetekst(string elementName) {
			_elementName = elementName;
			Init();
		}

		protected override void Init() {
			Registration.iRegistrationIndicator = 0;

			// The strings are created with a whitespace-collapse rule and a PrimitiveRestrictions
			// object. The collection is created with bounds of 1 and -1, while the two object
			// collections below pass 0 and -1.
			m_Overskrift = new XmlSimpleTypeCollection<string> ("Overskrift", @"http://www.standard.no/ns3459", ConversionType.SchemaXsdString, 1, -1, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", 1, -1, "", "", "", "", -1));
			// Both object collections start empty and are assigned only here, so the getters
			// always return these same instances.
			m_Matrisevalg = new XmlObjectCollection<NstMatrisevalgPost>("Matrisevalg", @"http://www.standard.no/ns3459", 0, -1, false);
			m_Stikkordvalg = new XmlObjectCollection<NstStikkordvalg>("Stikkordvalg", @"http://www.standard.no/ns3459", 0, -1, false);
			// The group exists from the start, so the property is non-null even before any
			// assignment.
			m_NstKodetekst_Choice =new NstKodetekst_Choice("nstKodetekst_Choice");

		}

		public override object Clone() {
			NstKodetekst _outObj = new NstKodetekst(_elementName);
			
			// Strings are immutable, so they are added as they are. The object collections below
			// need Clone to keep the copies independent.
			foreach (string inObj in m_Overskrift) {
				_outObj.m_Overskrift.Add(inObj);
			}
			foreach (NstMatrisevalgPost inObj in m_Matrisevalg) {
				_outObj.m_Matrisevalg.Add((NstMatrisevalgPost) inObj.Clone());
			}
			foreach (NstStikkordvalg inObj in m_Stikkordvalg) {
				_outObj.m_Stikkordvalg.Add((NstStikkordvalg) inObj.Clone());
			}
			// The copy's default group from Init is discarded first. A clone is stored only when
			// this instance has a group.
			_outObj.m_NstKodetekst_Choice =null;
			if (m_NstKodetekst_Choice != null) {
				_outObj.m_NstKodetekst_Choice = (NstKodetekst_Choice) m_NstKodetekst_Choice.Clone();
			}

			return _outObj;

		}



		protected override string TargetNamespace { get { return @"http://www.standard.no/ns3459"; } }

		// -------------------------
		// Begin Child Element Details

		#region Property Definition: 'Overskrift'

		[ElementInfoSeqPrimColAttribute("Overskrift", @"http://www.standard.no/ns3459")]
		public XmlSimpleTypeCollection<string> Overskrift {
			get { return m_Overskrift; }
		}
		protected XmlSimpleTypeCollection<string> m_Overskrift;
		#endregion

		#region Property Definition: 'Matrisevalg'

		[ElementInfoSeqClsColAttribute("Matrisevalg", @"http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Unknown)]
		public XmlObjectCollection<NstMatrisevalgPost> Matrisevalg {
			get { return m_Matrisevalg; }
		}
		protected XmlObjectCollection<NstMatrisevalgPost> m_Matrisevalg;
		#endregion

		#region Property Definition: 'Stikkordvalg'

		[ElementInfoSeqClsColAttribute("Stikkordvalg", @"http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Unknown)]
		public XmlObjectCollection<NstStikkordvalg> Stikkordvalg {
			get { return m_Stikkordvalg; }
		}
		protected XmlObjectCollection<NstStikkordvalg> m_Stikkordvalg;
		#endregion

		#region Property Definition: 'nstKodetekst_Choice'

		[ElementInfoSeqClsMndAttribute("nstKodetekst_Choice", @"", XmlObjectBase.XmlElementType.ChoiceGroup, typeof(NstKodetekst_Choice), false)]
		public NstKodetekst_Choice NstKodetekst_Choice {
			get { return m_NstKodetekst_Choice; }
			set {
				// The choice group is mandatory: a null assignment is passed to
				// Throw_IfPropertyIsNull before the field is written. A non-null group is stored
				// by reference.
				Throw_IfPropertyIsNull(value, "nstKodetekst_Choice");
				m_NstKodetekst_Choice = value;
			}
		}
		protected NstKodetekst_Choice m_NstKodetekst_Choice;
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
