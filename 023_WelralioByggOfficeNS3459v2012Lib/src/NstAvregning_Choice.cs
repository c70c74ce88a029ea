namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
	using System;
	using LiquidTechnologies.Runtime.Net40;

	///<summary>
	/// <p>Class that represents &lt;nstAvregning_Choice&gt;.
	/// The XML schema type is unnamed. </p>
	///</summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.ChoiceGroupElement, "nstAvregning_Choice", "http://www.standard.no/ns3459", false, false, Conversions.ConversionType.type_none, null, false)]
	public class NstAvregning_Choice: XmlCommonBase {

		// Member elements 
		protected NstProsjektNSAvregning m_ProsjektNS;
		/// <summary>
		/// Only one of the two project kinds should be set at a time; _validElement records which
		/// one.
		/// </summary>
		protected NstProsjektProsessAvregning m_ProsjektProsess;

		#region constructors
		/// <summary>
		/// Construct an XML object of type NstAvregning_Choice
		/// </summary>
		public NstAvregning_Choice() {
		   _elementName = "nstAvregning_Choice";
		   Init();
		}

		/// <summary>
		/// Construct an XML object of type NstAvregning_Choice, with a specified element name
		/// </summary>
		public NstAvregning_Choice(string elementName) {
		   _elementName = elementName;
		   Init();
		}
		#endregion

	    #region Init
		protected override void Init() {
			Registration.iRegistrationIndicator = 0;
			m_ProsjektNS = null;
			m_ProsjektProsess = null;
			// An empty _validElement means that neither choice has been selected yet.
			_validElement = "";
		}
		#endregion // Init

		// Choice on properties 	
	    protected string _validElement;

		#region ClearChoice
		// Clear all the properties for the choice elementss
		
		
		protected void ClearChoice(string selectedElement) {
			// Every setter calls this first, so selecting one branch drops the other. For example,
			// setting ProsjektProsess after ProsjektNS leaves ProsjektNS null.
			m_ProsjektNS = null;
			m_ProsjektProsess = null;
			_validElement = selectedElement;
		}
		#endregion // ClearChoice

		public override System.Object Clone() {
			NstAvregning_Choice theClone = new NstAvregning_Choice(_elementName);

			theClone.m_ProsjektNS = null;
			if (m_ProsjektNS != null) {
				theClone.m_ProsjektNS = (NstProsjektNSAvregning)((XmlObjectBase)m_ProsjektNS).Clone();
			}
			theClone.m_ProsjektProsess = null;
			if (m_ProsjektProsess != null) {
				theClone.m_ProsjektProsess = (NstProsjektProsessAvregning)((XmlObjectBase)m_ProsjektProsess).Clone();
			}
			// The selection marker is copied as well, so the clone reports the same
			// ChoiceSelectedElement as the original.
			theClone._validElement = _validElement;
			return theClone;
		}

		///<exclude />
		protected override string TargetNamespace {
			get {
				return "http://www.standard.no/ns3459";
			}
		}

		#region ProsjektNS
		///<summary>
		/// Gets and sets the ProsjektNS property.
		/// </summary>
		[ElementInfoChoiceClsOpt("ProsjektNS", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstProsjektNSAvregning))]
		public NstProsjektNSAvregning ProsjektNS {
			get {
				return m_ProsjektNS;
			}
			set {
				// Assigning null clears both branches and resets the marker to empty, not just
				// this property.
				ClearChoice(value == null ? "": "ProsjektNS");
				if (value == null) {
					m_ProsjektNS = null;
				} else {
					SetElementName(value, "ProsjektNS");
					m_ProsjektNS = value;
				}
			}
		}
		#endregion	

		#region ProsjektProsess
		///<summary>
		/// Gets and sets the ProsjektProsess property.
		/// </summary>
		[ElementInfoChoiceClsOpt("ProsjektProsess", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstProsjektProsessAvregning))]
		public NstProsjektProsessAvregning ProsjektProsess {
			get {
				return m_ProsjektProsess;
			}
			set {
				// As with ProsjektNS, any assignment here wipes the other branch before this value
				// is stored.
				ClearChoice(value == null ? "": "ProsjektProsess");
				if (value == null) {
					m_ProsjektProsess = null;
				} else {
					SetElementName(value, "ProsjektProsess");
					m_ProsjektProsess = value;
				}
			}
		}
		#endregion		

		///<summary>
		/// Gets which choice element was most recently selected
		/// </summary>
		public string ChoiceSelectedElement {
			// Returns "ProsjektNS", "ProsjektProsess", or an empty string when nothing is chosen.
			get { 
				return _validElement; 
			}
		}	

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
