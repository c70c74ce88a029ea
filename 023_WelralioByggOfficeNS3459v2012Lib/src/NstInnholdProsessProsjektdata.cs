/*
 * Holds the Post list of an nstInnholdProsessProsjektdata element and deep-copies it when asked.
 * Each constructor sets the element name and then calls Init, which creates an empty collection.
 * Items are added through the read-only Post property. Clone builds a new instance and appends a
 * clone of every item to its own collection.
 */
using Welralio.ByggOffice.NS3459.v2012Lib;
using LiquidTechnologies.Runtime.Net40;
using LiquidTechnologies.Runtime.Net40.Conversions;

#pragma warning disable 1591

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.NotAGroup, XmlObjectBase.XmlElementType.Unknown, "nstInnholdProsessProsjektdata", @"http://www.standard.no/ns3459", true, false, ConversionType.Unknown, null, false)]
	public class NstInnholdProsessProsjektdata : XmlCommonBase {
		public NstInnholdProsessProsjektdata() {
			_elementName = "nstInnholdProsessProsjektdata";
			Init();
		}
		public NstInnholdProsessProsjektdata(string elementName) {
			_elementName = elementName;
			Init();
		}

		protected override void Init() {
			Registration.iRegistrationIndicator = 0;

			// The collection starts empty, with the bounds 1 and -1. This class assigns it nowhere
			// else, so Post always returns this object.
			m_Post = new XmlObjectCollection<NstPostProsessProsjektdata>("Post", @"http://www.standard.no/ns3459", 1, -1, false);

		}

		public override object Clone() {
			NstInnholdProsessProsjektdata _outObj = new NstInnholdProsessProsjektdata(_elementName);
			
			// The constructor's Init has already given the copy an empty list. Cloning each item
			// here keeps the two instances' Post objects independent, and an empty list gives an
			// empty copy.
			foreach (NstPostProsessProsjektdata inObj in m_Post) {
				_outObj.m_Post.Add((NstPostProsessProsjektdata) inObj.Clone());
			}

			return _outObj;

		}



		protected override string TargetNamespace { get { return @"http://www.standard.no/ns3459"; } }

		// -------------------------
		// Begin Child Element Details

		#region Property Definition: 'Post'

		[ElementInfoSeqClsColAttribute("Post", @"http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Unknown)]
		public XmlObjectCollection<NstPostProsessProsjektdata> Post {
			// Callers edit the returned collection directly, because the property cannot be
			// assigned.
			get { return m_Post; }
		}
		protected XmlObjectCollection<NstPostProsessProsjektdata> m_Post;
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
