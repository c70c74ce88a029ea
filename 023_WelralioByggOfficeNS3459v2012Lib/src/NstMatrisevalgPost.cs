/*
 * Represents one nstMatrisevalgPost element as an object with two parts: a collapsed Stikkord
 * attribute and a mandatory NstMatrisevalgPost_Type child that holds the element's content. Both
 * constructors run Init, which fills in empty defaults, so a new object never has a null data
 * child. Clone copies the attribute and deep-copies the data child through that child's own Clone.
 * The child's Clone in turn copies its Tekst, its flag, its selected choice and a clone of each
 * Delpost item.
 */
using LiquidTechnologies.Runtime.Net40;
using System;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, 
		XmlObjectBase.XmlElementType.Element, "nstMatrisevalgPost", "http://www.standard.no/ns3459", 
		false, true, Conversions.ConversionType.ConversionCode_NotSet, null, false)]
	public class NstMatrisevalgPost : XmlCommonBase, InstMatrisevalg, XmlObjectInterface, ICloneable
	{
		#region protected fields
		/// <summary>
		/// Holds the attribute value after whitespace collapse, and starts as "" from Init.
		/// </summary>
		protected string m_Stikkord;

		protected NstMatrisevalgPost_Type m_NstMatrisevalgPostData;

		#endregion protected fields

		#region public members

		#region constructors

		public  NstMatrisevalgPost() 
		{
            _elementName = "nstMatrisevalgPost";
			Init();
		}
		public  NstMatrisevalgPost(string elementName) 
		{
            _elementName = elementName;
			Init();
		}
		#endregion constructors

		#region properties
		#region nstMatrisevalgPost

		protected override void Init() 
		{ 
          Registration.iRegistrationIndicator =  0;
			m_Stikkord = "";
			// The child is created here so that the getter on a new object returns an empty child,
			// never null.
			m_NstMatrisevalgPostData = new NstMatrisevalgPost_Type("nstMatrisevalgPostData");
		}

		public override object Clone()
		{
			NstMatrisevalgPost NstMatrisevalgPost = new NstMatrisevalgPost(_elementName);
			NstMatrisevalgPost.m_Stikkord = m_Stikkord;
                NstMatrisevalgPost.m_NstMatrisevalgPostData = null;
                if ( m_NstMatrisevalgPostData != null )
                {
				NstMatrisevalgPost.m_NstMatrisevalgPostData = (NstMatrisevalgPost_Type) m_NstMatrisevalgPostData.Clone();
			}
			return NstMatrisevalgPost;
		}
		protected override  string TargetNamespace 
		{ 
			get { 
                return "http://www.standard.no/ns3459";
			} 
		}
		[AttributeInfoPrimitive("Stikkord", "",Conversions.ConversionType.ConversionCode_String, null,
		 WhitespaceUtils.WhitespaceRule.WSC_Collapse, null, "", 1, -1, "", "", "", "", -1)]
		public  string Stikkord
		{
			set
			{ 
				// Collapse runs first so that the restriction check at index 0 sees the same
				// string that gets stored; for example, "  a   b " is both checked and stored as
				// "a b".
				value = WhitespaceUtils.Collapse(value);
				CheckAttributeRestriction(0,value);
				m_Stikkord = value;
			}
			get
			{
				return m_Stikkord;	
			}
		}
		[ElementInfoSeqClsMnd("nstMatrisevalgPostData", "http://www.standard.no/ns3459",XmlObjectBase.XmlElementType.PseudoElement, typeof(NstMatrisevalgPost_Type), true)]
		public  NstMatrisevalgPost_Type NstMatrisevalgPostData
		{
			set
			{ 
				// This child is mandatory, so the value goes to Throw_IfPropertyIsNull before the
				// field is assigned.
				Throw_IfPropertyIsNull(value,"nstMatrisevalgPostData");
				m_NstMatrisevalgPostData = value;
			}
			get
			{
                return m_NstMatrisevalgPostData;
			}
		}
		#endregion nstMatrisevalgPost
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
