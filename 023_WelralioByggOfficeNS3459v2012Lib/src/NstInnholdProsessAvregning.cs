/*
 * Holds an Avregningsdato timestamp and a list of Post children, and can deep-copy both. The
 * constructors store the element name and then call Init. Init creates the timestamp as a
 * date-time-with-timezone value and creates an empty Post collection. Clone builds a new instance,
 * swaps its fresh timestamp for a clone of this one, and appends a clone of each Post item.
 */
using System;
using Welralio.ByggOffice.NS3459.v2012Lib;
using LiquidTechnologies.Runtime.Net40;
using LiquidTechnologies.Runtime.Net40.Conversions;

#pragma warning disable 1591

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.NotAGroup, XmlObjectBase.XmlElementType.Unknown, "nstInnholdProsessAvregning", @"http://www.standard.no/ns3459", true, false, ConversionType.Unknown, null, false)]
	public class NstInnholdProsessAvregning : XmlCommonBase {
		public NstInnholdProsessAvregning() {
			_elementName = "nstInnholdProsessAvregning";
			Init();
		}
		public NstInnholdProsessAvregning(string elementName) {
			_elementName = elementName;
			Init();
		}

		protected override void Init() {
			Registration.iRegistrationIndicator = 0;

			// The DateTimeTimezone type chosen here is kept by the Avregningsdato setter, which
			// passes the field's own Type on every assignment. Later values are therefore stored
			// with this type.
			m_Avregningsdato = new XmlDateTime(XmlDateTime.DateType.DateTimeTimezone);
			m_Post = new XmlObjectCollection<NstPostProsessAvregning>("Post", @"http://www.standard.no/ns3459", 1, -1, false);

		}

		public override object Clone() {
			NstInnholdProsessAvregning _outObj = new NstInnholdProsessAvregning(_elementName);
			
			// This is cloned rather than shared, because the setter changes the existing
			// XmlDateTime in place. A shared instance would let an edit to the copy's date show up
			// in the original.
			_outObj.m_Avregningsdato = (XmlDateTime) m_Avregningsdato.Clone();
			foreach (NstPostProsessAvregning inObj in m_Post) {
				_outObj.m_Post.Add((NstPostProsessAvregning) inObj.Clone());
			}

			return _outObj;

		}



		protected override string TargetNamespace { get { return @"http://www.standard.no/ns3459"; } }

		// -------------------------
		// Begin Child Element Details

		#region Property Definition: 'Avregningsdato'

		[ElementInfoSeqPrimMndAttribute("Avregningsdato", @"http://www.standard.no/ns3459", null, ConversionType.XsdDateTimeTimezone, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
		public XmlDateTime Avregningsdato {
			get { return m_Avregningsdato; }
			// SetDateTime runs on the existing field, and the field is never reassigned here. A
			// reference taken from the getter before the assignment therefore sees the new value
			// afterwards.
			set { m_Avregningsdato.SetDateTime(value, m_Avregningsdato.Type); }
		}
		protected XmlDateTime m_Avregningsdato;
		#endregion

		#region Property Definition: 'Post'

		[ElementInfoSeqClsColAttribute("Post", @"http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Unknown)]
		public XmlObjectCollection<NstPostProsessAvregning> Post {
			get { return m_Post; }
		}
		/// <summary>
		/// This is filled only through the Post getter and through Clone, which appends to it.
		/// </summary>
		protected XmlObjectCollection<NstPostProsessAvregning> m_Post;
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
