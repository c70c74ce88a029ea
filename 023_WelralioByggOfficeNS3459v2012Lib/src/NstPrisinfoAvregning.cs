/*
 * Holds settlement price information for an ns3459 element. It carries the same three optional
 * strings as the plain price info, plus an optional unit string, three optional decimals, two
 * decimals that are always present and two optional child lists. Each optional scalar pairs a
 * value field with a presence flag: its setter marks it present, its getter throws
 * LtInvalidStateException while it is absent, and switching the flag resets the value to empty or
 * zero. The child lists use null for absence and are renamed to their element names when assigned.
 * Clone copies the lists through their own Clone and copies everything else field by field.
 */
namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute((LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType)0, (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, "nstPrisinfoAvregning", "http://www.standard.no/ns3459", true, true, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)0, ((string)(null)), false)]
    public class NstPrisinfoAvregning : Welralio.ByggOffice.NS3459.v2012Lib.ns3459.XmlCommonBase, Welralio.ByggOffice.NS3459.v2012Lib.ns3459.InstPrisinfo,  LiquidTechnologies.Runtime.Net40.XmlObjectInterface, System.ICloneable {
        
        protected bool m_IsValidAlternativID;
        
        protected System.String m_AlternativID;
        
        protected bool m_IsValidValuta;
        
        protected System.String m_Valuta;
        
        protected bool m_IsValidMengderegel;
        
        protected System.String m_Mengderegel;
        
        protected bool m_IsValidEnhet;
        
        protected System.String m_Enhet;
        
        protected bool m_IsValidMengde;
        
        /// <summary>
        /// This holds meaning only while m_IsValidMengde is true. Init and every flag change leave
        /// it at 0.
        /// </summary>
        protected decimal m_Mengde;
        
        /// <summary>
        /// Null means the Delmengder element is absent, and there is no separate flag for it.
        /// </summary>
        protected Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstDelmengdeListe m_Delmengder;
        
        protected bool m_IsValidEnhetspris;
        
        protected decimal m_Enhetspris;
        
        protected bool m_IsValidSum;
        
        protected decimal m_Sum;
        
        /// <summary>
        /// This field has no flag, so the value always counts as present. It defaults to 0.
        /// </summary>
        protected decimal m_UtfortMengde;
        
        protected decimal m_UtfortSum;
        
        /// <summary>
        /// Null means the UtfortAvgifter element is absent, in the same way as m_Delmengder.
        /// </summary>
        protected Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAvgiftListe m_UtfortAvgifter;
        
        public NstPrisinfoAvregning() {
            this._elementName = "nstPrisinfoAvregning";
            this.Init();
        }
        
        public NstPrisinfoAvregning(System.String elementName) {
            this._elementName = elementName;
            this.Init();
        }
        
        /// <summary>
        /// Sets every optional scalar to empty or zero with its flag false and clears both lists to
        /// null. It also sets UtfortMengde and UtfortSum to 0, which is the value they keep if they
        /// are never assigned.
        /// </summary>
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            this.m_AlternativID = "";
            this.m_IsValidAlternativID = false;
            this.m_Valuta = "";
            this.m_IsValidValuta = false;
            this.m_Mengderegel = "";
            this.m_IsValidMengderegel = false;
            this.m_Enhet = "";
            this.m_IsValidEnhet = false;
            this.m_Mengde = new decimal(0);
            this.m_IsValidMengde = false;
            this.m_Delmengder = null;
            this.m_Enhetspris = new decimal(0);
            this.m_IsValidEnhetspris = false;
            this.m_Sum = new decimal(0);
            this.m_IsValidSum = false;
            this.m_UtfortMengde = new decimal(0);
            this.m_UtfortSum = new decimal(0);
            this.m_UtfortAvgifter = null;
        }
        
        /// <summary>
        /// Strings and decimals are copied as they are. Each list is copied through its own Clone,
        /// so the copy and the source do not share list objects. A null list stays null in the
        /// copy.
        /// </summary>
        public override System.Object Clone() {
            Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPrisinfoAvregning returnObject = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPrisinfoAvregning(this._elementName);
            returnObject.m_AlternativID = this.m_AlternativID;
            returnObject.m_IsValidAlternativID = this.m_IsValidAlternativID;
            returnObject.m_Valuta = this.m_Valuta;
            returnObject.m_IsValidValuta = this.m_IsValidValuta;
            returnObject.m_Mengderegel = this.m_Mengderegel;
            returnObject.m_IsValidMengderegel = this.m_IsValidMengderegel;
            returnObject.m_Enhet = this.m_Enhet;
            returnObject.m_IsValidEnhet = this.m_IsValidEnhet;
            returnObject.m_Mengde = this.m_Mengde;
            returnObject.m_IsValidMengde = this.m_IsValidMengde;
            // Set to null first, so that a missing source list leaves the copy's list absent.
            returnObject.m_Delmengder = null;
            if ((this.m_Delmengder != null)) {
                returnObject.m_Delmengder = ((Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstDelmengdeListe)(this.m_Delmengder.Clone()));
            }
            returnObject.m_Enhetspris = this.m_Enhetspris;
            returnObject.m_IsValidEnhetspris = this.m_IsValidEnhetspris;
            returnObject.m_Sum = this.m_Sum;
            returnObject.m_IsValidSum = this.m_IsValidSum;
            returnObject.m_UtfortMengde = this.m_UtfortMengde;
            returnObject.m_UtfortSum = this.m_UtfortSum;
            returnObject.m_UtfortAvgifter = null;
            if ((this.m_UtfortAvgifter != null)) {
                returnObject.m_UtfortAvgifter = ((Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAvgiftListe)(this.m_UtfortAvgifter.Clone()));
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
                // As in the plain price class, the check with index 0 sees the value before it is
                // collapsed. If the check throws, the old value and flag are left unchanged.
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
                // This only runs when the flag changes. It clears the stored value, then stores
                // the requested flag.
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
                // Index 1 is used here. The check comes before the collapse, the same order as
                // AlternativID.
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
                    // This goes through the property setter, which briefly sets the flag to true
                    // before the next line stores the requested flag.
                    this.Mengderegel = "";
                    this.m_IsValidMengderegel = value;
                }
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("Enhet", "http://www.standard.no/ns3459", "IsValidEnhet", ((string)(null)), (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)(23), ((string)(null)), (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)(3), "", - 1, - 1, "", "", "", "", - 1)]
        public string Enhet {
            get {
                if ((this.m_IsValidEnhet == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Enhet is not valid. Set EnhetValid = true");
                }
                return this.m_Enhet;
            }
            set {
                // No restriction check is made for Enhet. The value is only collapsed before it is
                // stored.
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                this.m_IsValidEnhet = true;
                this.m_Enhet = value;
            }
        }
        
        public bool IsValidEnhet {
            get {
                return this.m_IsValidEnhet;
            }
            set {
                if ((value != this.m_IsValidEnhet)) {
                    // This works the same way as IsValidMengderegel: the Enhet setter stores ""
                    // and sets the flag, and the next line then puts the requested flag in place.
                    this.Enhet = "";
                    this.m_IsValidEnhet = value;
                }
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("Mengde", "http://www.standard.no/ns3459", "IsValidMengde", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_decimal, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public decimal Mengde {
            get {
                if ((this.m_IsValidMengde == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Mengde is not valid. Set MengdeValid = true");
                }
                return this.m_Mengde;
            }
            // Any decimal is accepted, with no restriction or range check. Setting 0 still marks
            // the value present.
            set {
                this.m_IsValidMengde = true;
                this.m_Mengde = value;
            }
        }
        
        public bool IsValidMengde {
            get {
                return this.m_IsValidMengde;
            }
            set {
                if ((value != this.m_IsValidMengde)) {
                    // Uses the Mengde setter, so the flag is first set to true. Turning the flag
                    // off from true stores 0 and ends with the flag false. Turning it on from
                    // false stores 0 and leaves it true, so a newly enabled Mengde reads 0.
                    this.Mengde = new decimal(0);
                    this.m_IsValidMengde = value;
                }
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Delmengder", "http://www.standard.no/ns3459", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)(0), typeof(Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstDelmengdeListe))]
        public Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstDelmengdeListe Delmengder {
            get {
                return this.m_Delmengder;
            }
            set {
                // Null removes the element and skips SetElementName. The old list is simply
                // dropped.
                if ((value == null)) {
                    this.m_Delmengder = null;
                    return;
                }
                // Renames the assigned list so it is written as Delmengder. The list is kept by
                // reference, so changes made to it through other holders also show up here.
                this.SetElementName(value, "Delmengder");
                this.m_Delmengder = value;
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("Enhetspris", "http://www.standard.no/ns3459", "IsValidEnhetspris", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_decimal, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public decimal Enhetspris {
            get {
                if ((this.m_IsValidEnhetspris == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Enhetspris is not valid. Set EnhetsprisValid = true");
                }
                return this.m_Enhetspris;
            }
            set {
                this.m_IsValidEnhetspris = true;
                this.m_Enhetspris = value;
            }
        }
        
        public bool IsValidEnhetspris {
            get {
                return this.m_IsValidEnhetspris;
            }
            set {
                if ((value != this.m_IsValidEnhetspris)) {
                    // When the flag is turned on from false, Enhetspris reads 0 until a value is
                    // set.
                    this.Enhetspris = new decimal(0);
                    this.m_IsValidEnhetspris = value;
                }
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("Sum", "http://www.standard.no/ns3459", "IsValidSum", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_decimal, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public decimal Sum {
            get {
                if ((this.m_IsValidSum == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Sum is not valid. Set SumValid = true");
                }
                return this.m_Sum;
            }
            set {
                // Sum is stored as given. Nothing here ties it to Mengde or Enhetspris.
                this.m_IsValidSum = true;
                this.m_Sum = value;
            }
        }
        
        public bool IsValidSum {
            get {
                return this.m_IsValidSum;
            }
            set {
                if ((value != this.m_IsValidSum)) {
                    // Goes through the Sum setter, so the flag passes through true before the
                    // requested value lands.
                    this.Sum = new decimal(0);
                    this.m_IsValidSum = value;
                }
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimMndAttribute("UtfortMengde", "http://www.standard.no/ns3459", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_decimal, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public decimal UtfortMengde {
            get {
                // Never throws, because this element is mandatory and always holds a value, which
                // is 0 until it is set.
                return this.m_UtfortMengde;
            }
            set {
                this.m_UtfortMengde = value;
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimMndAttribute("UtfortSum", "http://www.standard.no/ns3459", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_decimal, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public decimal UtfortSum {
            get {
                return this.m_UtfortSum;
            }
            set {
                // Stored as given, with no check against UtfortMengde or any other field.
                this.m_UtfortSum = value;
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("UtfortAvgifter", "http://www.standard.no/ns3459", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)(0), typeof(Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAvgiftListe))]
        public Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAvgiftListe UtfortAvgifter {
            get {
                return this.m_UtfortAvgifter;
            }
            set {
                if ((value == null)) {
                    this.m_UtfortAvgifter = null;
                    return;
                }
                // Renamed to UtfortAvgifter before it is stored, in the same way as Delmengder.
                this.SetElementName(value, "UtfortAvgifter");
                this.m_UtfortAvgifter = value;
            }
        }
        
        public override string Namespace {
            get {
                return "http://www.standard.no/ns3459";
            }
        }
        
        /// <summary>
        /// Returns the object itself.
        /// </summary>
        public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase() {
            return this;
        }
    }
}
