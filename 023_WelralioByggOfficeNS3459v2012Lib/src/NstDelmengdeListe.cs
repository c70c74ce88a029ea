namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
	using System;
	using LiquidTechnologies.Runtime.Net40;

	///<summary>
	/// <p>Class that represents &lt;nstDelmengdeListe&gt;.
	/// The XML schema type is unnamed. </p>
	///</summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "nstDelmengdeListe", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.type_none, null, false)]
	public class NstDelmengdeListe: XmlCommonBase {

		// Member elements 
		protected XmlObjectCollection<NstDelmengde> m_Delmengde;


		#region constructors
		/// <summary>
		/// Construct an XML object of type NstDelmengdeListe
		/// </summary>
		public NstDelmengdeListe() {
		   _elementName = "nstDelmengdeListe";
		   Init();
		}

		/// <summary>
		/// Construct an XML object of type NstDelmengdeListe, with a specified element name
		/// </summary>
		public NstDelmengdeListe(string elementName) {
		   _elementName = elementName;
		   Init();
		}
		#endregion

	    #region Init
		protected override void Init() {
			Registration.iRegistrationIndicator = 0;
			// The collection is given minimum 1 and no maximum (-1), so a valid list needs at
			// least one Delmengde.
			m_Delmengde = new XmlObjectCollection<NstDelmengde>("Delmengde", "http://www.standard.no/ns3459", 1, -1, /* recursive */ false);
		}
		#endregion // Init

		/// <summary>
		/// Items are cloned one at a time into the clone's own collection, so the two lists share
		/// no elements.
		/// </summary>
		public override System.Object Clone() {
			NstDelmengdeListe theClone = new NstDelmengdeListe(_elementName);

			foreach (NstDelmengde arrayItem in m_Delmengde)
			{
				theClone.m_Delmengde.Add((NstDelmengde)arrayItem.Clone());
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
		public XmlObjectCollection<NstDelmengde> Delmengde {
			// There is no setter; callers add and remove items through the returned collection,
			// which always exists after Init.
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
