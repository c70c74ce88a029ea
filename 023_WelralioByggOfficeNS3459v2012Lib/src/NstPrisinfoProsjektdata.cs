/*
 * Holds the project-data variant of a price-information record, behind the same InstPrisinfo
 * interface as the tender variant but with different optionality. Enhet is a mandatory string with
 * no flag, Enhetspris and Sum are optional decimals guarded by IsValid flags, and a third optional
 * list, Anbyderpriser, is added. Both constructors run Init, which leaves every optional item
 * invalid or null, Enhet empty, Mengde zero and Opsjon false but set. Optional getters throw
 * LtInvalidStateException until a value is assigned or the flag is raised. Clone copies each value
 * with its flag and replaces each non-null list by its own Clone.
 */
using System;

using LiquidTechnologies.Runtime.Net40;
using System.Xml.Serialization;
using System.Net.Cache;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
    /// <summary>
    /// Binds the type to the nstPrisinfoProsjektdata element as its default name; the second
    /// constructor can store a different one.
    /// </summary>
    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.none, XmlObjectBase.XmlElementType.UseClassElement,
                            "nstPrisinfoProsjektdata", "http://www.standard.no/ns3459",
                            true, true, Conversions.ConversionType.None, null, false)]
    public class NstPrisinfoProsjektdata : XmlCommonBase, InstPrisinfo
    {
        
        #region Private Fields for Properties on this class
        /// <summary>
        /// Each optional item pairs a flag with its value, and the getter checks the flag, not the
        /// content.
        /// </summary>
        protected Boolean m_IsValidAlternativID;
        protected String m_AlternativID;      

        protected Boolean m_IsValidValuta;
        protected String m_Valuta;      

        protected Boolean m_IsValidMengderegel;
        protected String m_Mengderegel;      

protected Boolean m_IsValidOpsjon    ;
protected Boolean   m_Opsjon;
        
        
        /// <summary>
        /// Enhet has no validity flag here. It is a mandatory element, so its getter never throws
        /// and returns "" until assigned.
        /// </summary>
        protected String   m_Enhet;

        protected Decimal   m_Mengde;

        protected NstDelmengdeListeProsjektdata   m_Delmengder;

        /// <summary>
        /// Enhetspris and Sum are optional in this variant, so each carries a flag. While a flag is
        /// false the decimal stays stored as zero but cannot be read.
        /// </summary>
        protected Boolean m_IsValidEnhetspris;
        protected Decimal   m_Enhetspris;

        protected Boolean m_IsValidSum;
        protected Decimal   m_Sum;

        protected NstAvgiftListeProsjektdata   m_Avgifter;

        /// <summary>
        /// An optional third child list; null means the element is absent.
        /// </summary>
        protected NstAnbyderprisListe   m_Anbyderpriser;

        #endregion

        #region Constructors and methods to initialise the Properties

        public NstPrisinfoProsjektdata() 
        {
            _elementName = "nstPrisinfoProsjektdata";
            this.Init();
        }

        /// <summary>
        /// Used by Clone to keep the original's element name; Init runs after the name is stored.
        /// </summary>
        public NstPrisinfoProsjektdata(string elementName)
        {
            _elementName = elementName;
            this.Init();
        }

        /// <summary>
        /// Resets every field. Clone's fresh instance starts from this state before each field is
        /// overwritten.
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

// The default "0" converts under XSD boolean rules to false, with the flag already set.
m_Opsjon = Conversions.booleanFromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
m_IsValidOpsjon = true;
        
        
        m_Enhet = "";


m_Mengde                = new Decimal(0);
m_Delmengder                    = null;

// Decimals start at zero with their flags false, the same state the IsValidEnhetspris and
// IsValidSum setters leave behind when cleared.
m_Enhetspris                = new Decimal(0);
m_IsValidEnhetspris = false;

m_Sum                = new Decimal(0);
m_IsValidSum = false;

m_Avgifter                    = null;
m_Anbyderpriser                    = null;

}
        /// <summary>
        /// Copies under the same element name, assigning strings, decimals and flags directly and
        /// cloning each non-null list.
        /// </summary>
        public override Object Clone()
        {
            NstPrisinfoProsjektdata oclone = new NstPrisinfoProsjektdata(this._elementName);
oclone.m_AlternativID         = m_AlternativID;
oclone.m_IsValidAlternativID  = m_IsValidAlternativID;

oclone.m_Valuta         = m_Valuta;
oclone.m_IsValidValuta  = m_IsValidValuta;

oclone.m_Mengderegel         = m_Mengderegel;
oclone.m_IsValidMengderegel  = m_IsValidMengderegel;

oclone.m_Opsjon = m_Opsjon;
oclone.m_IsValidOpsjon = m_IsValidOpsjon;
        
        

// Enhet is copied without a flag, since it has none.
oclone.m_Enhet = m_Enhet;
        
oclone.m_Mengde = m_Mengde;
oclone.m_Delmengder = null;
    
if (m_Delmengder != null)
    oclone.m_Delmengder = (NstDelmengdeListeProsjektdata)m_Delmengder.Clone();

oclone.m_Enhetspris = m_Enhetspris;
oclone.m_IsValidEnhetspris = m_IsValidEnhetspris;

oclone.m_Sum = m_Sum;
oclone.m_IsValidSum = m_IsValidSum;

oclone.m_Avgifter = null;
    
if (m_Avgifter != null)
    oclone.m_Avgifter = (NstAvgiftListeProsjektdata)m_Avgifter.Clone();

// Nulled first so that an absent Anbyderpriser list stays absent in the copy.
oclone.m_Anbyderpriser = null;
    
if (m_Anbyderpriser != null)
    oclone.m_Anbyderpriser = (NstAnbyderprisListe)m_Anbyderpriser.Clone();

return oclone;
}
        #endregion
        #region Implementation of the LiquidTech interface

        protected override string TargetNamespace { get { return "http://www.standard.no/ns3459"; } }
        
        #endregion
        #region Public Properties for the class NstPrisinfoProsjektdata
        
        /// <summary>
        /// The pattern asks for five hyphen-separated groups of 8, 4, 4, 4 and 12 characters from
        /// the hex-digit class.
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
            // The raw value is checked with index 0 before whitespace is collapsed, and the flag
            // is raised only after the check returns.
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
            set
            {
                // Toggling resets the stored value to "", which is not checked against the
                // pattern, and sets the flag to the requested value.
                if (value != m_IsValidAlternativID)
                {
                   m_AlternativID = "";
                   m_IsValidAlternativID = value;
                }
            }
        }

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
            // Valuta is checked with index 1 against a three-uppercase-letter pattern before
            // collapsing, so "NOK" passes where "nok" does not.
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
            set
            {
                // Assigning "" through the Mengderegel setter raises the flag; the next line then
                // sets it to the requested value, so clearing ends invalid with "" stored.
                if (value != m_IsValidMengderegel)
                {
                   this.Mengderegel = "";
                   m_IsValidMengderegel = value;
                }
            }
        }

/// <summary>
/// An attribute with an empty namespace and default "0", applied by Init.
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
            set
            {
                // Only false is rejected. True is accepted silently, since the flag is set by Init
                // and is never cleared by the shown code.
                if (value == false)
                    throw new LtInvalidStateException("The Property Opsjon has a a default value, and is an attribute, because of this it can not be removed from the schema");
            }        
        }
        
 
        /// <summary>
        /// Declared as a mandatory element, unlike the optional Enhet of the tender variant, so
        /// there is no IsValidEnhet to pair with it.
        /// </summary>
        [ElementInfoSeqPrimMndAttribute("Enhet", "http://www.standard.no/ns3459", null, 
                                    Conversions.ConversionType.XSDStringType, null, WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1)]		
        public String   Enhet
        {
            get
            {
                
                return m_Enhet;
            }
            // Whitespace is collapsed before CheckElementRestriction runs with index 3, so the
            // check sees the collapsed text. This is the reverse of the order used for
            // AlternativID and Valuta, which are checked raw.
            set
            {
                value = WhitespaceUtils.Collapse(value);
                            this.CheckElementRestriction(3, value);
                m_Enhet= value;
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
            // Unlike the tender variant, Mengde is stored here with no restriction check.
            set
            {
                m_Mengde= value;
            }
        }
        
        [ElementInfoSeqClsOptAttribute("Delmengder", "http://www.standard.no/ns3459", 
                                    XmlObjectBase.XmlElementType.UseClassElement, typeof(NstDelmengdeListeProsjektdata))]		
        public NstDelmengdeListeProsjektdata   Delmengder
        {
            get
            {
                return m_Delmengder;
            }
            set
            {
                // Null removes the optional element. A non-null list is handed to SetElementName
                // with "Delmengder" before it is stored.
                if (value == null)
                {
                    m_Delmengder = null;
                    return;
                }
            
                this.SetElementName(value, "Delmengder");
                
                m_Delmengder= value;
            }
        }
        

        
        [ElementInfoSeqPrimOptAttribute("Enhetspris", "http://www.standard.no/ns3459", "IsValidEnhetspris", null,
                                    Conversions.ConversionType.XSDDecimalType, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public Decimal Enhetspris
        {
            get
            {
                if (!m_IsValidEnhetspris)
                    throw new LtInvalidStateException("The Property Enhetspris is not valid. Set EnhetsprisValid = true");
                
                return m_Enhetspris ;
            }
            // Any assignment, including zero, makes the price readable.
            set
            {
                m_IsValidEnhetspris = true;
                m_Enhetspris= value;
            }
        }
        
        
        public Boolean IsValidEnhetspris
        {
            get
            {
                   return m_IsValidEnhetspris;
            }
            set
            {
                // A change of flag first calls the Enhetspris setter with zero, which raises the
                // flag, and then stores the requested flag. Going false to true makes 0 readable
                // until a price is assigned; going true to false leaves 0 stored and unreadable.
                if (value != m_IsValidEnhetspris)
                {
                   this.Enhetspris = new Decimal(0);
                   m_IsValidEnhetspris = value;
                }
            }
        }
        
        [ElementInfoSeqPrimOptAttribute("Sum", "http://www.standard.no/ns3459", "IsValidSum", null,
                                    Conversions.ConversionType.XSDDecimalType, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public Decimal Sum
        {
            get
            {
                if (!m_IsValidSum)
                    throw new LtInvalidStateException("The Property Sum is not valid. Set SumValid = true");
                
                return m_Sum ;
            }
            set
            {
                m_IsValidSum = true;
                m_Sum= value;
            }
        }
        
        
        public Boolean IsValidSum
        {
            get
            {
                   return m_IsValidSum;
            }
            set
            {
                // Same sequence as IsValidEnhetspris: Sum is reset to zero through its setter, and
                // then the flag takes the requested value.
                if (value != m_IsValidSum)
                {
                   this.Sum = new Decimal(0);
                   m_IsValidSum = value;
                }
            }
        }

        [ElementInfoSeqClsOptAttribute("Avgifter", "http://www.standard.no/ns3459", 
                                    XmlObjectBase.XmlElementType.UseClassElement, typeof(NstAvgiftListeProsjektdata))]		
        public NstAvgiftListeProsjektdata   Avgifter
        {
            get
            {
                return m_Avgifter;
            }
            set
            {
                // Same rule as Delmengder, using the name "Avgifter".
                if (value == null)
                {
                    m_Avgifter = null;
                    return;
                }
            
                this.SetElementName(value, "Avgifter");
                
                m_Avgifter= value;
            }
        }
        
        [ElementInfoSeqClsOptAttribute("Anbyderpriser", "http://www.standard.no/ns3459", 
                                    XmlObjectBase.XmlElementType.UseClassElement, typeof(NstAnbyderprisListe))]		
        public NstAnbyderprisListe   Anbyderpriser
        {
            get
            {
                return m_Anbyderpriser;
            }
            set
            {
                // Same rule as the other lists, using the name "Anbyderpriser".
                if (value == null)
                {
                    m_Anbyderpriser = null;
                    return;
                }
            
                this.SetElementName(value, "Anbyderpriser");
                
                m_Anbyderpriser= value;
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
