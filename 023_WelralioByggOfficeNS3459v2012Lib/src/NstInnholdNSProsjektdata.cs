/*
 * Holds the list of Post children of an nstInnholdNSProsjektdata element and can deep-copy it.
 * Either constructor stores the element name and then runs Init, which builds the empty Post
 * collection. Callers fill that collection through the read-only Post property. Clone makes a
 * fresh instance and adds a clone of each item to its collection.
 */
using Welralio.ByggOffice.NS3459.v2012Lib;
using LiquidTechnologies.Runtime.Net40;
using LiquidTechnologies.Runtime.Net40.Conversions;

#pragma warning disable 1591

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.NotAGroup, XmlObjectBase.XmlElementType.Unknown, "nstInnholdNSProsjektdata", @"http://www.standard.no/ns3459", true, false, ConversionType.Unknown, null, false)]
	public class NstInnholdNSProsjektdata : XmlCommonBase {
		public NstInnholdNSProsjektdata() {
			_elementName = "nstInnholdNSProsjektdata";
			Init();
		}
		public NstInnholdNSProsjektdata(string elementName) {
			_elementName = elementName;
			Init();
		}

		protected override void Init() {
			Registration.iRegistrationIndicator = 0;

			// Post starts empty even though it is created with 1 and -1. Within this class the
			// field is assigned only here, so the Post getter hands out this same collection for
			// the object's whole life.
			m_Post = new XmlObjectCollection<NstPostNSProsjektdata>("Post", @"http://www.standard.no/ns3459", 1, -1, false);

		}

		public override object Clone() {
			NstInnholdNSProsjektdata _outObj = new NstInnholdNSProsjektdata(_elementName);
			
			// The new instance already has an empty Post from its constructor's Init, so each item
			// is cloned and appended in order. The copy and the original share no Post items, and
			// editing one does not change the other.
			foreach (NstPostNSProsjektdata inObj in m_Post) {
				_outObj.m_Post.Add((NstPostNSProsjektdata) inObj.Clone());
			}

			return _outObj;

		}



		protected override string TargetNamespace { get { return @"http://www.standard.no/ns3459"; } }

		// -------------------------
		// Begin Child Element Details

		#region Property Definition: 'Post'

		[ElementInfoSeqClsColAttribute("Post", @"http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Unknown)]
		public XmlObjectCollection<NstPostNSProsjektdata> Post {
			// There is no setter. To change the list, call Add and the other members on the
			// returned collection rather than replacing it.
			get { return m_Post; }
		}
		protected XmlObjectCollection<NstPostNSProsjektdata> m_Post;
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
