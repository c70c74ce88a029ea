/*
 * Holds one price-information record as an XML-bound object: optional AlternativID, Valuta,
 * Mengderegel and Enhet strings, each paired with an IsValid flag, an Opsjon attribute that always
 * counts as set, three mandatory decimals and two optional child lists. Both constructors run
 * Init. A new instance therefore has every optional string invalid, the decimals at zero, the
 * lists null and Opsjon false. Getters of the optional strings throw LtInvalidStateException until
 * a value is assigned or the flag is raised. Clone copies each value together with its flag and
 * replaces each non-null list by that list's own Clone.
 */
using System;

using LiquidTechnologies.Runtime.Net40;
using System.Xml.Serialization;
using System.Net.Cache;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
    /// <summary>
    /// Binds the type to the nstPrisinfoPristilbud element in the ns3459 namespace as its default
    /// name; each constructor stores either that default or a caller-given name in _elementName.
    /// </summary>
    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.none, XmlObjectBase.XmlElementType.UseClassElement,
                            "nstPrisinfoPristilbud", "http://www.standard.no/ns3459",
                            true, true, Conversions.ConversionType.None, null, false)]
    public class NstPrisinfoPristilbud : XmlCommonBase, InstPrisinfo
    {
        
        #region Private Fields for Properties on this class
        /// <summary>
        /// Each optional item pairs a validity flag with its stored value. The flag, not the
        /// content, decides whether the getter throws, so an empty string can still be a set value.
        /// </summary>
        protected Boolean m_IsValidAlternativID;
        protected String m_AlternativID;      

        protected Boolean m_IsValidValuta;
        protected String m_Valuta;      

        protected Boolean m_IsValidMengderegel;
        protected String m_Mengderegel;      

/// <summary>
/// Opsjon is an attribute with a schema default, so its flag starts true and the IsValidOpsjon
/// setter refuses to clear it.
/// </summary>
protected Boolean m_IsValidOpsjon    ;
protected Boolean   m_Opsjon;
        
        
        protected Boolean m_IsValidEnhet;
        protected String   m_Enhet;

        /// <summary>
        /// Mengde, Enhetspris and Sum are mandatory elements with no flag; they read as zero until
        /// assigned.
        /// </summary>
        protected Decimal   m_Mengde;

        /// <summary>
        /// Both child lists are optional: null means the element is absent.
        /// </summary>
        protected NstDelmengdeListe   m_Delmengder;

        protected Decimal   m_Enhetspris;

        protected Decimal   m_Sum;

        protected NstAvgiftListe   m_Avgifter;

        #endregion

        #region Constructors and methods to initialise the Properties

        public NstPrisinfoPristilbud() 
        {
            _elementName = "nstPrisinfoPristilbud";
            this.Init();
        }

        /// <summary>
        /// Lets a parent keep this object under another element name, as Clone does to preserve the
        /// copy's name; Init runs after the name is stored.
        /// </summary>
        public NstPrisinfoPristilbud(string elementName)
        {
            _elementName = elementName;
            this.Init();
        }

        /// <summary>
        /// Resets every field to its empty state. Clone depends on this, since it builds a fresh
        /// instance and then overwrites each field.
        /// </summary>
        protected override void Init()
        {
                Registration.iRegistrationIndicator = 0;
m_AlternativID            = "";
m_IsValidAlternativID = false;

m_Valuta            = "";
m_IsValidValuta = false;

m_Mengderegel            = "";
m_IsValidMengderegel = false;

// The schema default "0" is converted under the XSD boolean rules, so Opsjon starts false while
// already counting as set.
m_Opsjon = Conversions.booleanFromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
m_IsValidOpsjon = true;
        
        
        m_Enhet = "";
m_IsValidEnhet = false;

m_Mengde                = new Decimal(0);
m_Delmengder                    = null;

m_Enhetspris                = new Decimal(0);
m_Sum                = new Decimal(0);
m_Avgifter                    = null;

}
        /// <summary>
        /// Copies under the same element name. Strings, decimals and flags are assigned directly,
        /// while each non-null list is replaced by the result of its own Clone rather than by the
        /// original list.
        /// </summary>
        public override Object Clone()
        {
            NstPrisinfoPristilbud oclone = new NstPrisinfoPristilbud(this._elementName);
oclone.m_AlternativID         = m_AlternativID;
oclone.m_IsValidAlternativID  = m_IsValidAlternativID;

oclone.m_Valuta         = m_Valuta;
oclone.m_IsValidValuta  = m_IsValidValuta;

oclone.m_Mengderegel         = m_Mengderegel;
oclone.m_IsValidMengderegel  = m_IsValidMengderegel;

oclone.m_Opsjon = m_Opsjon;
oclone.m_IsValidOpsjon = m_IsValidOpsjon;
        
        
        
oclone.m_Enhet = m_Enhet;
oclone.m_IsValidEnhet = m_IsValidEnhet;

oclone.m_Mengde = m_Mengde;
// Nulled first so that an absent list stays absent in the copy.
oclone.m_Delmengder = null;
    
if (m_Delmengder != null)
    oclone.m_Delmengder = (NstDelmengdeListe)m_Delmengder.Clone();

oclone.m_Enhetspris = m_Enhetspris;
oclone.m_Sum = m_Sum;
oclone.m_Avgifter = null;
    
if (m_Avgifter != null)
    oclone.m_Avgifter = (NstAvgiftListe)m_Avgifter.Clone();

return oclone;
}
        #endregion
        #region Implementation of the LiquidTech interface

        protected override string TargetNamespace { get { return "http://www.standard.no/ns3459"; } }
        
        #endregion
        #region Public Properties for the class NstPrisinfoPristilbud
        
        /// <summary>
        /// The pattern asks for five hyphen-separated groups of 8, 4, 4, 4 and 12 characters taken
        /// from the hex-digit class.
        /// </summary>
        [ElementInfoSeqPrimOptAttribute("AlternativID", "http://www.standard.no/ns3459", "IsValidAlternativID", null,
                                    Conversions.ConversionType.XSDStringType, null, WhitespaceUtils.WhitespaceRule.Collapse, "[0-9,A-F,a-f]{8}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{12}", -1, -1, "", "", "", "", -1)]
        public String AlternativID
        {
            get
            {
                if (!m_IsValidAlternativID)
                    throw new LtInvalidStateException("The Property AlternativID is not valid. Set AlternativIDValid = true");
                
                return m_AlternativID ;
            }
            // The raw value reaches CheckElementRestriction before whitespace is collapsed, and
            // the flag is raised only after that call returns. Index 0 matches AlternativID's
            // place as the first element in the sequence, just as Valuta uses 1 and Mengde uses 4.
            set
            {
                 this.CheckElementRestriction(0, value);
                value = WhitespaceUtils.Collapse(value);
                m_IsValidAlternativID = true;
                m_AlternativID= value;
            }
        }
        
        
        public Boolean IsValidAlternativID
        {
            get
            {
                   return m_IsValidAlternativID;
            }
            // Changing the flag in either direction clears the text to "", so re-enabling yields
            // an empty but readable value. Assigning the current value does nothing.
            set
            {
                if (value != m_IsValidAlternativID)
                {
                   m_AlternativID = "";
                   m_IsValidAlternativID = value;
                }
            }
        }

        /// <summary>
        /// The pattern asks for three uppercase letters, for example NOK rather than nok.
        /// </summary>
        [ElementInfoSeqPrimOptAttribute("Valuta", "http://www.standard.no/ns3459", "IsValidValuta", null,
                                    Conversions.ConversionType.XSDStringType, null, WhitespaceUtils.WhitespaceRule.Collapse, "\\p{Lu}{3}", -1, -1, "", "", "", "", -1)]
        public String Valuta
        {
            get
            {
                if (!m_IsValidValuta)
                    throw new LtInvalidStateException("The Property Valuta is not valid. Set ValutaValid = true");
                
                return m_Valuta ;
            }
            set
            {
                 this.CheckElementRestriction(1, value);
                value = WhitespaceUtils.Collapse(value);
                m_IsValidValuta = true;
                m_Valuta= value;
            }
        }
        
        
        public Boolean IsValidValuta
        {
            get
            {
                   return m_IsValidValuta;
            }
            set
            {
                if (value != m_IsValidValuta)
                {
                   m_Valuta = "";
                   m_IsValidValuta = value;
                }
            }
        }

        [ElementInfoSeqPrimOptAttribute("Mengderegel", "http://www.standard.no/ns3459", "IsValidMengderegel", null,
                                    Conversions.ConversionType.XSDStringType, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public String Mengderegel
        {
            get
            {
                if (!m_IsValidMengderegel)
                    throw new LtInvalidStateException("The Property Mengderegel is not valid. Set MengderegelValid = true");
                
                return m_Mengderegel ;
            }
            // No pattern is declared, so the setter only collapses whitespace and marks the value
            // as set.
            set
            {
                value = WhitespaceUtils.Collapse(value);
                m_IsValidMengderegel = true;
                m_Mengderegel= value;
            }
        }
        
        
        public Boolean IsValidMengderegel
        {
            get
            {
                   return m_IsValidMengderegel;
            }
            // This goes through the Mengderegel setter, which raises the flag. The following
            // assignment then replaces it with the requested value, so setting false still ends
            // invalid with "" stored.
            set
            {
                if (value != m_IsValidMengderegel)
                {
                   this.Mengderegel = "";
                   m_IsValidMengderegel = value;
                }
            }
        }

/// <summary>
/// Declared with an empty namespace and the default "0", which Init applies.
/// </summary>
[AttributeInfoPrimitiveAttribute("Opsjon", "", "IsValidOpsjon", Conversions.ConversionType.XSDBooleanType, 
                                    null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", -1, -1, "", "", "", "", -1)]

public Boolean Opsjon
        {
            get
            {
                if (!m_IsValidOpsjon)
                    throw new LtInvalidStateException("The Property Opsjon is not valid. Set OpsjonValid = true");
                return m_Opsjon;
            }
            // Assigning Opsjon re-asserts the flag that Init already set to true.
            set
            {
                m_IsValidOpsjon= true;
                m_Opsjon= value;
            }
        }
        
        public Boolean IsValidOpsjon
        {
            get
            {
                return m_IsValidOpsjon;
            }
            // Only false is rejected. Assigning true changes nothing, because no shown code ever
            // sets the flag to false.
            set
            {
                if (value == false)
                    throw new LtInvalidStateException("The Property Opsjon has a a default value, and is an attribute, because of this it can not be removed from the schema");
            }        
        }
        
 
        [ElementInfoSeqPrimOptAttribute("Enhet", "http://www.standard.no/ns3459", "IsValidEnhet", null,
                                    Conversions.ConversionType.XSDStringType, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public String Enhet
        {
            get
            {
                if (!m_IsValidEnhet)
                    throw new LtInvalidStateException("The Property Enhet is not valid. Set EnhetValid = true");
                
                return m_Enhet ;
            }
            set
            {
                value = WhitespaceUtils.Collapse(value);
                m_IsValidEnhet = true;
                m_Enhet= value;
            }
        }
        
        
        public Boolean IsValidEnhet
        {
            get
            {
                   return m_IsValidEnhet;
            }
            // Follows the same path as IsValidMengderegel: the Enhet setter raises the flag, and
            // the requested value then overwrites it.
            set
            {
                if (value != m_IsValidEnhet)
                {
                   this.Enhet = "";
                   m_IsValidEnhet = value;
                }
            }
        }

        [ElementInfoSeqPrimMndAttribute("Mengde", "http://www.standard.no/ns3459", null, 
                                    Conversions.ConversionType.XSDDecimalType, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]		
        public Decimal   Mengde
        {
            get
            {
                return m_Mengde;
            }
            // The decimal passes through CheckElementRestriction with index 4 before it is stored;
            // Enhetspris and Sum are stored without any check.
            set
            {
                this.CheckElementRestriction(4, value);
                m_Mengde= value;
            }
        }
        
        [ElementInfoSeqClsOptAttribute("Delmengder", "http://www.standard.no/ns3459", 
                                    XmlObjectBase.XmlElementType.UseClassElement, typeof(NstDelmengdeListe))]		
        public NstDelmengdeListe   Delmengder
        {
            get
            {
                return m_Delmengder;
            }
            // Null removes the optional element without calling SetElementName. A non-null list is
            // handed to SetElementName with "Delmengder", the name declared in the attribute
            // above, before it is stored.
            set
            {
                if (value == null)
                {
                    m_Delmengder = null;
                    return;
                }
            
                this.SetElementName(value, "Delmengder");
                
                m_Delmengder= value;
            }
        }
        

        
        [ElementInfoSeqPrimMndAttribute("Enhetspris", "http://www.standard.no/ns3459", null, 
                                    Conversions.ConversionType.XSDDecimalType, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]		
        public Decimal   Enhetspris
        {
            get
            {
                return m_Enhetspris;
            }
            set
            {
                m_Enhetspris= value;
            }
        }
        
        [ElementInfoSeqPrimMndAttribute("Sum", "http://www.standard.no/ns3459", null, 
                                    Conversions.ConversionType.XSDDecimalType, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]		
        public Decimal   Sum
        {
            get
            {
                return m_Sum;
            }
            set
            {
                m_Sum= value;
            }
        }
        
        [ElementInfoSeqClsOptAttribute("Avgifter", "http://www.standard.no/ns3459", 
                                    XmlObjectBase.XmlElementType.UseClassElement, typeof(NstAvgiftListe))]		
        public NstAvgiftListe   Avgifter
        {
            get
            {
                return m_Avgifter;
            }
            // Same rule as Delmengder, using the name "Avgifter".
            set
            {
                if (value == null)
                {
                    m_Avgifter = null;
                    return;
                }
            
                this.SetElementName(value, "Avgifter");
                
                m_Avgifter= value;
            }
        }
        
		#endregion
        #region Namespace and Base

        // Returns the namespace for the class 
        public override string Namespace { get { return "http://www.standard.no/ns3459"; } }

        // Note this is one for C# does not allow direct access to the base 
        public override XmlObjectBase GetBase() { return this; }

        #endregion
    } // End Class 
} // End namespace
