using LiquidTechnologies.Runtime.Net40;
using System;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, 
		XmlObjectBase.XmlElementType.PseudoElement, "nstMatrisevalgPost_Type", "http://www.standard.no/ns3459", 
		false, false, Conversions.ConversionType.ConversionCode_NotSet, null, false)]
	public class NstMatrisevalgPost_Type : XmlCommonBase
	{
		#region protected fields
		protected bool m_IsValidTekst;
		protected string m_Tekst;

		protected XmlObjectCollection<NstDelpost> m_Delpost;

		#endregion protected fields

		#region choice fields and properties
		protected  string _validElement;
	  
		#endregion choice fields and properties

		#region public members
		#region constructors

		public  NstMatrisevalgPost_Type() 
		{
           _elementName = "nstMatrisevalgPost_Type";
			Init();
		}
		public  NstMatrisevalgPost_Type(string elementName) 
		{
            _elementName = elementName;
			Init();
		}
		#endregion constructors

		#region properties
		#region nstMatrisevalgPost_Type

		protected override void Init() 
		{ 
          Registration.iRegistrationIndicator =  0;
              m_Tekst = "";
              m_IsValidTekst = false;
			// The collection is created with 1 and -1 as its count arguments. The change handler
			// keeps the two sides of the choice exclusive whenever items are added or removed.
			m_Delpost = new XmlObjectCollection<NstDelpost>("Delpost", "http://www.standard.no/ns3459",1, -1, false); 
			m_Delpost.OnCollectionChange += 
					new XmlCollectionBase.OnCollectionChangeEvent(this.Delpost_OnChange);
			_validElement = "";
		}

 		/// <summary>
 		/// Always drops Tekst and marks it absent. It empties Delpost only when another side is
 		/// chosen, so choosing "Delpost" keeps the items being added.
 		/// </summary>
 		protected void ClearChoice(string selectedElement)
		{
			// Clear elements from other sides of the choice
        m_Tekst = "";
        m_IsValidTekst = false;
			if (m_Delpost != null && "Delpost" != selectedElement)
			{
				m_Delpost.Clear();
			}

			// note the new 'valid' element
			_validElement = selectedElement;

		}
		public override object Clone()
		{
			NstMatrisevalgPost_Type NstMatrisevalgPost_Type = new NstMatrisevalgPost_Type(_elementName);
                NstMatrisevalgPost_Type.m_Tekst = m_Tekst;
                NstMatrisevalgPost_Type.m_IsValidTekst = m_IsValidTekst;
			// Adding to the copy's collection fires its change handler, which switches the copy's
			// choice to Delpost and clears its Tekst.
			foreach (NstDelpost item in m_Delpost) 
			{
				NstMatrisevalgPost_Type.m_Delpost.Add((NstDelpost)item.Clone());
			}
			// Assigned after the loop so the source's choice overrides the one the change handler
			// set during copying.
			NstMatrisevalgPost_Type._validElement = _validElement;

			return NstMatrisevalgPost_Type;
		}
		protected override string TargetNamespace 
		{ 
			get { 
                return "http://www.standard.no/ns3459";
			} 
		}
		[ElementInfoChoicePrimOpt("Tekst", "http://www.standard.no/ns3459", "IsValidTekst", null,
		 Conversions.ConversionType.ConversionCode_String, null, WhitespaceUtils.WhitespaceRule.WSC_Collapse,
            "", 1, -1, "", "", "", "", -1)]
		public  string Tekst
		{
			set
			{ 
				// The value is collapsed before the restriction is checked, so a value made only of
				// whitespace is checked as "" and fails the minimum length.
				value = WhitespaceUtils.Collapse(value);
				CheckElementRestriction(0,value);
				// Choosing Tekst empties any Delpost items first, which keeps the choice
				// exclusive.
				ClearChoice("Tekst");
				this.m_IsValidTekst = true;
				m_Tekst = value;
			}
			get
			{
				// Reading Tekst throws when it is not the selected side, so check IsValidTekst
				// first.
				if (! m_IsValidTekst)
				{
					throw new LtInvalidStateException("The Property Tekst is not valid. Set TekstValid = true");
				}
				return m_Tekst;	
			}
		}
		public bool IsValidTekst
		{
			get {return m_IsValidTekst;}
			set {
				if (value != this.m_IsValidTekst)
				{
					// Clears the choice as the Tekst setter does, without its length check. Setting
					// false therefore still drops all sub-items before Tekst is marked absent.
					ClearChoice("Tekst");
					this.m_IsValidTekst = value;
				}
				}
		}
		[ElementInfoChoiceClsCol("Delpost", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element)]
		public XmlObjectCollection<NstDelpost> Delpost
		{ 
			get
			{
				return m_Delpost;
			}
		}
		private void Delpost_OnChange(Object o, System.EventArgs args)
		{
			// ensure that we only clear delpost choices, if we are setting,
			// not updating it (i.e. are about to add an element).
			if (_validElement != "Delpost")
			{
				ClearChoice(m_Delpost.Count == 0 ? "" : "Delpost");
			}
		}
		public string ChoiceSelectedElement
		{
			get { return _validElement;}
		}
		#endregion nstMatrisevalgPost_Type
		#endregion properties

		#region XmlObjectInterface Implementation

		public override string Namespace
		{
			get {
                return "http://www.standard.no/ns3459";
			}
		}

		public override XmlObjectBase GetBase()
		{
			return this;
		}
		#endregion XmlObjectInterface Implementation

		#endregion public members
	}

}
