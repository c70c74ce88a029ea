namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
	using System;
	using LiquidTechnologies.Runtime.Net40;

	///<summary>
	/// <p>Class that represents &lt;nstDelmengdeListeProsjektdata&gt;.
	/// The XML schema type is unnamed. </p>
	///</summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "nstDelmengdeListeProsjektdata", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.type_none, null, false)]
	public class NstDelmengdeListeProsjektdata: XmlCommonBase {

		// Member elements 
		protected XmlObjectCollection<NstDelmengdeProsjektdata> m_Delmengde;


		#region constructors
		/// <summary>
		/// Construct an XML object of type NstDelmengdeListeProsjektdata
		/// </summary>
		public NstDelmengdeListeProsjektdata() {
		   _elementName = "nstDelmengdeListeProsjektdata";
		   Init();
		}

		/// <summary>
		/// Construct an XML object of type NstDelmengdeListeProsjektdata, with a specified element name
		/// </summary>
		public NstDelmengdeListeProsjektdata(string elementName) {
		   _elementName = elementName;
		   Init();
		}
		#endregion

	    #region Init
		protected override void Init() {
			Registration.iRegistrationIndicator = 0;
			// The schema bounds are minimum 1 and unbounded (-1), so an empty list does not meet
			// the minimum occurrence.
			m_Delmengde = new XmlObjectCollection<NstDelmengdeProsjektdata>("Delmengde", "http://www.standard.no/ns3459", 1, -1, /* recursive */ false);
		}
		#endregion // Init

		/// <summary>
		/// Each item is deep-cloned and added in order, so the clone keeps the original sequence
		/// without sharing entries.
		/// </summary>
		public override System.Object Clone() {
			NstDelmengdeListeProsjektdata theClone = new NstDelmengdeListeProsjektdata(_elementName);

			foreach (NstDelmengdeProsjektdata arrayItem in m_Delmengde)
			{
				theClone.m_Delmengde.Add((NstDelmengdeProsjektdata)arrayItem.Clone());
			}
			return theClone;
		}

		///<exclude />
		protected override string TargetNamespace {
			get {
				return "http://www.standard.no/ns3459";
			}
		}


		#region Delmengde
		//<summary>
		/// Gets the Delmengde property.
		/// </summary>
		[ElementInfoSeqClsCol("Delmengde", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element)]
		public XmlObjectCollection<NstDelmengdeProsjektdata> Delmengde {
			// Read-only: the collection is created once in Init and edited in place rather than
			// replaced.
			get {
				return m_Delmengde;
			}
		}
		#endregion 		

		///<exclude />
		public override string Namespace
		{
			get {
				return "http://www.standard.no/ns3459";
			}
		}


		#region IXmlObject
		///<exclude / >//</Excluded because its helper method and not a property or method>//
		public override XmlObjectBase GetBase() {
			return this;
		}
		#endregion

	}
}
