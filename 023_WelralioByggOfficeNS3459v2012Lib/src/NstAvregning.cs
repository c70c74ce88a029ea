namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
	using System;
	using LiquidTechnologies.Runtime.Net40;

	///<summary>
	/// <p>Class that represents &lt;nstAvregning&gt;.
	/// The XML schema type is unnamed. </p>
	///</summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "nstAvregning", "http://www.standard.no/ns3459", false, false, Conversions.ConversionType.type_none, null, false)]
	public class NstAvregning: XmlCommonBase {

		// Member elements 
		protected NstGenerelt m_Generelt;
		/// <summary>
		/// Both members are created in Init, so a new settlement always holds an empty Generelt and
		/// an empty choice wrapper rather than nulls.
		/// </summary>
		protected NstAvregning_Choice m_NstAvregning_Choice;


		#region constructors
		/// <summary>
		/// Construct an XML object of type NstAvregning
		/// </summary>
		public NstAvregning() {
		   _elementName = "nstAvregning";
		   // Init must run after the element name is set, because it builds the child objects this
		   // element serialises.
		   Init();
		}

		/// <summary>
		/// Construct an XML object of type NstAvregning, with a specified element name
		/// </summary>
		public NstAvregning(string elementName) {
		   _elementName = elementName;
		   Init();
		}
		#endregion

	    #region Init
		protected override void Init() {
			Registration.iRegistrationIndicator = 0;
			// The child is created under the element name "Generelt", the same name the Generelt
			// setter applies to replacement values.
			m_Generelt = new NstGenerelt("Generelt");
			m_NstAvregning_Choice = new NstAvregning_Choice("nstAvregning_Choice");
		}
		#endregion // Init

		/// <summary>
		/// Deep copy: each child is cloned through XmlObjectBase, so editing the clone never
		/// touches this object's children. A null child stays null in the clone.
		/// </summary>
		public override System.Object Clone() {
			NstAvregning theClone = new NstAvregning(_elementName);

			theClone.m_Generelt = null;
			if (m_Generelt != null) {
				theClone.m_Generelt = (NstGenerelt)((XmlObjectBase)m_Generelt).Clone();
			}
			theClone.m_NstAvregning_Choice = null;
			if (m_NstAvregning_Choice != null) {
				theClone.m_NstAvregning_Choice = (NstAvregning_Choice)((XmlObjectBase)m_NstAvregning_Choice).Clone();
			}
			return theClone;
		}

		///<exclude />
		protected override string TargetNamespace {
			get {
				return "http://www.standard.no/ns3459";
			}
		}

		#region Generelt
		///<summary>
		/// Gets and sets the Generelt property.
		/// </summary>
		[ElementInfoSeqClsMnd("Generelt", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstGenerelt), true)]
		public NstGenerelt Generelt {
			get {
				return m_Generelt;
			}
			set {
				// Generelt is mandatory in the sequence, so a null value is rejected here and
				// never stored.
				Throw_IfPropertyIsNull(value, "Generelt");
				if (value != null) {
					SetElementName(value, "Generelt");
				}
				m_Generelt = value;
			}
		}
		#endregion	

		#region NstAvregning_Choice
		///<summary>
		/// Gets and sets the NstAvregning_Choice property.
		/// </summary>
		[ElementInfoSeqClsMnd("nstAvregning_Choice", "", XmlObjectBase.XmlElementType.ChoiceGroupElement, typeof(NstAvregning_Choice), false)]
		public NstAvregning_Choice NstAvregning_Choice {
			get {
				return m_NstAvregning_Choice;
			}
			set {
				// The choice wrapper is required, so null is rejected. Unlike Generelt, its
				// element name is not reset, because it is a choice group rather than a named
				// element.
				Throw_IfPropertyIsNull(value, "nstAvregning_Choice");
				m_NstAvregning_Choice = value; 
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
