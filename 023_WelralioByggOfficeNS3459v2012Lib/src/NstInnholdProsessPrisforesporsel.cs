/*
 * Holds the list of Post children of an nstInnholdProsessPrisforesporsel element and deep-copies
 * it on demand. Each constructor sets the element name before calling Init, which builds an empty
 * Post collection. Code outside this class reaches the collection only through the getter. Clone
 * creates a new instance and fills that instance's own empty collection with clones of these
 * items.
 */
using Welralio.ByggOffice.NS3459.v2012Lib;
using LiquidTechnologies.Runtime.Net40;
using LiquidTechnologies.Runtime.Net40.Conversions;

#pragma warning disable 1591

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.NotAGroup, XmlObjectBase.XmlElementType.Unknown, "nstInnholdProsessPrisforesporsel", @"http://www.standard.no/ns3459", true, false, ConversionType.Unknown, null, false)]
	public class NstInnholdProsessPrisforesporsel : XmlCommonBase {
		public NstInnholdProsessPrisforesporsel() {
			_elementName = "nstInnholdProsessPrisforesporsel";
			Init();
		}
		public NstInnholdProsessPrisforesporsel(string elementName) {
			_elementName = elementName;
			Init();
		}

		protected override void Init() {
			Registration.iRegistrationIndicator = 0;

			// The collection is made once, empty, with the bounds 1 and -1. Within this class
			// nothing reassigns it later, so every caller of Post works on this one object.
			m_Post = new XmlObjectCollection<NstPostProsessPrisforesporsel>("Post", @"http://www.standard.no/ns3459", 1, -1, false);

		}

		public override object Clone() {
			NstInnholdProsessPrisforesporsel _outObj = new NstInnholdProsessPrisforesporsel(_elementName);
			
			// Each item is cloned before it is added, so the two instances end up with separate
			// Post objects in the same order. If the list is empty, the copy's list is also empty.
			foreach (NstPostProsessPrisforesporsel inObj in m_Post) {
				_outObj.m_Post.Add((NstPostProsessPrisforesporsel) inObj.Clone());
			}

			return _outObj;

		}



		protected override string TargetNamespace { get { return @"http://www.standard.no/ns3459"; } }

		// -------------------------
		// Begin Child Element Details

		#region Property Definition: 'Post'

		[ElementInfoSeqClsColAttribute("Post", @"http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Unknown)]
		public XmlObjectCollection<NstPostProsessPrisforesporsel> Post {
			// This is read-only. Items are added to or removed from the returned collection
			// itself.
			get { return m_Post; }
		}
		protected XmlObjectCollection<NstPostProsessPrisforesporsel> m_Post;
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
