/*
 * Holds price information for one ns3459 element as three optional strings, each paired with a
 * flag that records whether the value is present. A string setter stores a whitespace-collapsed
 * copy and sets the flag. A getter whose flag is false throws LtInvalidStateException, so callers
 * must check the matching IsValid property before reading. Turning a flag on or off empties the
 * stored string. Both constructors record the element name and then run Init, and Clone reuses
 * that element name for the copy.
 */
namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute((LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType)0, (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, "nstPrisinfo", "http://www.standard.no/ns3459", true, true, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)0, ((string)(null)), false)]
    public class NstPrisinfo : Welralio.ByggOffice.NS3459.v2012Lib.ns3459.XmlCommonBase, Welralio.ByggOffice.NS3459.v2012Lib.ns3459.InstPrisinfo,  LiquidTechnologies.Runtime.Net40.XmlObjectInterface, System.ICloneable {
        
        /// <summary>
        /// Presence flag for m_AlternativID. While it is false, the AlternativID getter throws and
        /// the stored string carries no meaning.
        /// </summary>
        protected bool m_IsValidAlternativID;
        
        protected System.String m_AlternativID;
        
        protected bool m_IsValidValuta;
        
        protected System.String m_Valuta;
        
        protected bool m_IsValidMengderegel;
        
        protected System.String m_Mengderegel;
        
        /// <summary>
        /// Uses the type's own element name. The other constructor lets a caller give the object a
        /// different element name.
        /// </summary>
        public NstPrisinfo() {
            this._elementName = "nstPrisinfo";
            this.Init();
        }
        
        public NstPrisinfo(System.String elementName) {
            this._elementName = elementName;
            this.Init();
        }
        
        /// <summary>
        /// Resets all three values to empty strings with their flags false, so a new object reports
        /// nothing present.
        /// </summary>
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            this.m_AlternativID = "";
            this.m_IsValidAlternativID = false;
            this.m_Valuta = "";
            this.m_IsValidValuta = false;
            this.m_Mengderegel = "";
            this.m_IsValidMengderegel = false;
        }
        
        /// <summary>
        /// Copies every field into a new object built with the same element name. Sharing the
        /// strings is harmless, because a string cannot be changed in place.
        /// </summary>
        public override System.Object Clone() {
            Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPrisinfo returnObject = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPrisinfo(this._elementName);
            returnObject.m_AlternativID = this.m_AlternativID;
            returnObject.m_IsValidAlternativID = this.m_IsValidAlternativID;
            returnObject.m_Valuta = this.m_Valuta;
            returnObject.m_IsValidValuta = this.m_IsValidValuta;
            returnObject.m_Mengderegel = this.m_Mengderegel;
            returnObject.m_IsValidMengderegel = this.m_IsValidMengderegel;
            return returnObject;
        }
        
        protected override string TargetNamespace {
            get {
                return "http://www.standard.no/ns3459";
            }
        }
        
        /// <summary>
        /// The attribute ties the element to IsValidAlternativID and declares a pattern of hex
        /// groups 8-4-4-4-12 characters long.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("AlternativID", "http://www.standard.no/ns3459", "IsValidAlternativID", ((string)(null)), (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)(23), ((string)(null)), (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)(3), @"[0-9,A-F,a-f]{8}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{12}", - 1, - 1, "", "", "", "", - 1)]
        public string AlternativID {
            get {
                if ((this.m_IsValidAlternativID == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property AlternativID is not valid. Set AlternativIDValid = true");
                }
                return this.m_AlternativID;
            }
            set {
                // The raw value goes to CheckElementRestriction with index 0 before whitespace is
                // collapsed, so the check sees the value as passed in. If the check throws, the
                // lines below do not run, and the old value and flag stay as they were.
                this.CheckElementRestriction(0, value);
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                this.m_IsValidAlternativID = true;
                this.m_AlternativID = value;
            }
        }
        
        public bool IsValidAlternativID {
            get {
                return this.m_IsValidAlternativID;
            }
            set {
                // The flag only acts when it changes. The stored value is reset to an empty
                // string, and the final line then sets the flag.
                if ((value != this.m_IsValidAlternativID)) {
                    // This writes the field directly, so the empty string is not checked
                    // against the pattern.
                    this.m_AlternativID = "";
                    this.m_IsValidAlternativID = value;
                }
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("Valuta", "http://www.standard.no/ns3459", "IsValidValuta", ((string)(null)), (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)(23), ((string)(null)), (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)(3), @"\p{Lu}{3}", - 1, - 1, "", "", "", "", - 1)]
        public string Valuta {
            get {
                if ((this.m_IsValidValuta == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Valuta is not valid. Set ValutaValid = true");
                }
                return this.m_Valuta;
            }
            set {
                // This follows the same order as AlternativID, but with index 1. The attribute's
                // pattern asks for three uppercase letters, so "NOK" fits it.
                this.CheckElementRestriction(1, value);
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                this.m_IsValidValuta = true;
                this.m_Valuta = value;
            }
        }
        
        public bool IsValidValuta {
            get {
                return this.m_IsValidValuta;
            }
            set {
                if ((value != this.m_IsValidValuta)) {
                    this.m_Valuta = "";
                    this.m_IsValidValuta = value;
                }
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("Mengderegel", "http://www.standard.no/ns3459", "IsValidMengderegel", ((string)(null)), (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)(23), ((string)(null)), (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)(3), "", - 1, - 1, "", "", "", "", - 1)]
        public string Mengderegel {
            get {
                if ((this.m_IsValidMengderegel == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Mengderegel is not valid. Set MengderegelValid = true");
                }
                return this.m_Mengderegel;
            }
            set {
                // No restriction check runs here. The value is only collapsed before it is stored.
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                this.m_IsValidMengderegel = true;
                this.m_Mengderegel = value;
            }
        }
        
        public bool IsValidMengderegel {
            get {
                return this.m_IsValidMengderegel;
            }
            set {
                if ((value != this.m_IsValidMengderegel)) {
                    // This goes through the Mengderegel setter, which sets the flag to true, and
                    // the next line then overwrites it. For example, when the flag is true and
                    // false is requested, the setter stores "" and sets true, and the flag then
                    // ends false.
                    this.Mengderegel = "";
                    this.m_IsValidMengderegel = value;
                }
            }
        }
        
        public override string Namespace {
            get {
                return "http://www.standard.no/ns3459";
            }
        }
        
        /// <summary>
        /// Returns the object itself as its XmlObjectBase.
        /// </summary>
        public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase() {
            return this;
        }
    }
}
