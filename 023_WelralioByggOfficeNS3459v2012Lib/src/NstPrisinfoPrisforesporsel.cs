/*
 * Holds price information for an ns3459 price enquiry. It carries the three optional strings
 * shared with the other price classes, a boolean Opsjon declared as an XML attribute, a mandatory
 * unit string and quantity, and an optional Delmengder list. The optional strings use the
 * presence-flag scheme: setting one stores a collapsed value and marks it present, and reading an
 * absent one throws LtInvalidStateException. Opsjon has a declared default, so its flag starts
 * true and cannot be turned off. Enhet and Mengde have no flags, go through
 * CheckElementRestriction on every set, and can be read back at any time.
 */
namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute((LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType)0, (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, "nstPrisinfoPrisforesporsel", "http://www.standard.no/ns3459", true, true, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)0, ((string)(null)), false)]
    public class NstPrisinfoPrisforesporsel : Welralio.ByggOffice.NS3459.v2012Lib.ns3459.XmlCommonBase, Welralio.ByggOffice.NS3459.v2012Lib.ns3459.InstPrisinfo,  LiquidTechnologies.Runtime.Net40.XmlObjectInterface, System.ICloneable {
        
        protected bool m_IsValidAlternativID;
        
        protected System.String m_AlternativID;
        
        protected bool m_IsValidValuta;
        
        protected System.String m_Valuta;
        
        protected bool m_IsValidMengderegel;
        
        protected System.String m_Mengderegel;
        
        /// <summary>
        /// Starts true in Init. Nothing in this class sets it to false, because IsValidOpsjon
        /// rejects false.
        /// </summary>
        protected bool m_IsValidOpsjon;
        
        protected bool m_Opsjon;
        
        /// <summary>
        /// This value is mandatory, so it has no flag. It starts as an empty string.
        /// </summary>
        protected System.String m_Enhet;
        
        protected decimal m_Mengde;
        
        protected Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstDelmengdeListe m_Delmengder;
        
        public NstPrisinfoPrisforesporsel() {
            this._elementName = "nstPrisinfoPrisforesporsel";
            this.Init();
        }
        
        public NstPrisinfoPrisforesporsel(System.String elementName) {
            this._elementName = elementName;
            this.Init();
        }
        
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            this.m_AlternativID = "";
            this.m_IsValidAlternativID = false;
            this.m_Valuta = "";
            this.m_IsValidValuta = false;
            this.m_Mengderegel = "";
            this.m_IsValidMengderegel = false;
            // Unlike the other optional values, Opsjon starts present. Its value is parsed from
            // the same "0" string that its attribute declares as the default.
            this.m_Opsjon = ((bool)(Conversions.booleanFromString("0", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)(3))));
            this.m_IsValidOpsjon = true;
            this.m_Enhet = "";
            this.m_Mengde = new decimal(0);
            this.m_Delmengder = null;
        }
        
        /// <summary>
        /// Opsjon and its flag are copied like the other scalars. Delmengder is the only field
        /// copied through its own Clone, and a null list stays null.
        /// </summary>
        public override System.Object Clone() {
            Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPrisinfoPrisforesporsel returnObject = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPrisinfoPrisforesporsel(this._elementName);
            returnObject.m_AlternativID = this.m_AlternativID;
            returnObject.m_IsValidAlternativID = this.m_IsValidAlternativID;
            returnObject.m_Valuta = this.m_Valuta;
            returnObject.m_IsValidValuta = this.m_IsValidValuta;
            returnObject.m_Mengderegel = this.m_Mengderegel;
            returnObject.m_IsValidMengderegel = this.m_IsValidMengderegel;
            returnObject.m_Opsjon = this.m_Opsjon;
            returnObject.m_IsValidOpsjon = this.m_IsValidOpsjon;
            returnObject.m_Enhet = this.m_Enhet;
            returnObject.m_Mengde = this.m_Mengde;
            returnObject.m_Delmengder = null;
            if ((this.m_Delmengder != null)) {
                returnObject.m_Delmengder = ((Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstDelmengdeListe)(this.m_Delmengder.Clone()));
            }
            return returnObject;
        }
        
        protected override string TargetNamespace {
            get {
                return "http://www.standard.no/ns3459";
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("AlternativID", "http://www.standard.no/ns3459", "IsValidAlternativID", ((string)(null)), (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)(23), ((string)(null)), (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)(3), @"[0-9,A-F,a-f]{8}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{12}", - 1, - 1, "", "", "", "", - 1)]
        public string AlternativID {
            get {
                if ((this.m_IsValidAlternativID == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property AlternativID is not valid. Set AlternativIDValid = true");
                }
                return this.m_AlternativID;
            }
            set {
                // The check runs first and the collapse second, as in the other price classes. If
                // the check throws, the value and flag stay as they were.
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
                if ((value != this.m_IsValidAlternativID)) {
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
                // Index 1 with the same order. A value such as "nok" fails the declared
                // three-uppercase-letter pattern.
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
                    // This is routed through the Mengderegel setter, so the flag passes through
                    // true before the requested flag is stored.
                    this.Mengderegel = "";
                    this.m_IsValidMengderegel = value;
                }
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Opsjon", "", "IsValidOpsjon", (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)(24), ((string)(null)), (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)(3), "0", "", - 1, - 1, "", "", "", "", - 1)]
        public bool Opsjon {
            get {
                if ((this.m_IsValidOpsjon == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Opsjon is not valid. Set OpsjonValid = true");
                }
                return this.m_Opsjon;
            }
            set {
                // Assigning any value keeps the property present. False is a valid value here and
                // is distinct from absence.
                this.m_IsValidOpsjon = true;
                this.m_Opsjon = value;
            }
        }
        
        public bool IsValidOpsjon {
            get {
                return this.m_IsValidOpsjon;
            }
            set {
                // Only false is refused, by throwing. Setting true does nothing, because nothing
                // in this class ever clears the flag.
                if ((value == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Opsjon has a a default value, and is an attribute, because of this it can not be removed from the schema");
                }
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimMndAttribute("Enhet", "http://www.standard.no/ns3459", ((string)(null)), (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)(23), ((string)(null)), (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)(3), "", 1, - 1, "", "", "", "", - 1)]
        public string Enhet {
            get {
                return this.m_Enhet;
            }
            set {
                // Here the value is collapsed before CheckElementRestriction runs with index 3,
                // the reverse of AlternativID and Valuta, so surrounding whitespace never reaches
                // the check. If the check throws, the previous Enhet is kept.
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                this.CheckElementRestriction(3, value);
                this.m_Enhet = value;
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimMndAttribute("Mengde", "http://www.standard.no/ns3459", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_decimal, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public decimal Mengde {
            get {
                return this.m_Mengde;
            }
            set {
                // Every quantity goes through CheckElementRestriction with index 4 before it is
                // stored. The getter never throws, and an unset Mengde reads 0.
                this.CheckElementRestriction(4, value);
                this.m_Mengde = value;
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Delmengder", "http://www.standard.no/ns3459", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)(0), typeof(Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstDelmengdeListe))]
        public Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstDelmengdeListe Delmengder {
            get {
                return this.m_Delmengder;
            }
            set {
                // Null drops the list without calling SetElementName.
                if ((value == null)) {
                    this.m_Delmengder = null;
                    return;
                }
                // Gives the assigned list the element name Delmengder, then keeps a reference to
                // it rather than a copy.
                this.SetElementName(value, "Delmengder");
                this.m_Delmengder = value;
            }
        }
        
        public override string Namespace {
            get {
                return "http://www.standard.no/ns3459";
            }
        }
        
        public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase() {
            // Returns the object itself.
            return this;
        }
    }
}
