namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
    using LiquidTechnologies.Runtime.Net40;
    using LiquidTechnologies.Runtime.Net40.Conversions;
    using System;

    // XmlObjectInfo is an attribute added to a class by the Liquid Technologies
    // runtime which can be used to gain information about the data model at runtime
    // using reflection.
    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "nstProsjektProsessAvregning", "http://www.standard.no/ns3459", true, true, ConversionType.type_none, null, false)]
    public class NstProsjektProsessAvregning : XmlCommonBase, Welralio.ByggOffice.NS3459.v2012Lib.ns3459.InstProsjekt, ICloneable {
        /// <summary>
        /// Mandatory text values; Init starts them as empty strings, and they only change through
        /// setters that collapse whitespace and run the restriction check first.
        /// </summary>
        protected String m_ID;
        protected String m_Navn;
        /// <summary>
        /// Each m_IsValid flag marks whether the optional field declared right after it holds a
        /// value; that field's getter throws while the flag is false.
        /// </summary>
        protected Boolean m_IsValidBeskrivelse;
        protected String m_Beskrivelse;
        protected String m_Valuta;
        /// <summary>
        /// Optional child elements stay null until assigned; null means the element is absent, and
        /// Clone copies them only when present.
        /// </summary>
        protected NstProsjektdeltakerListe m_Prosjektdeltakere;
        protected NstAnbyderListe m_Anbydere;
        protected NstPostnrplan m_Postnrplan;
        protected NstEgenskapListe m_Egenskaper;
        protected Boolean m_IsValidByggesakspart;
        protected String m_Byggesakspart;
        protected Boolean m_IsValidKontraktsnr;
        protected String m_Kontraktsnr;
        protected Boolean m_IsValidProsjektnr;
        protected String m_Prosjektnr;
        protected Boolean m_IsValidPeriodeStart;
        /// <summary>
        /// The date fields are created once in Init and kept; the PeriodeStart and PeriodeSlutt
        /// setters update these objects through SetDateTime instead of replacing them.
        /// </summary>
        protected XmlDateTime m_PeriodeStart;
        protected Boolean m_IsValidPeriodeSlutt;
        protected XmlDateTime m_PeriodeSlutt;
        /// <summary>
        /// Mandatory child container for the posts, never left null by Init or Clone of a populated
        /// source.
        /// </summary>
        protected NstInnholdProsessAvregning m_Poster;
        //Construtor for the NstProsjektProsessAvregning class
        public NstProsjektProsessAvregning() {
            this._elementName = "nstProsjektProsessAvregning";
            this.Init();
        }
        //Alternate constructor for the NstProsjektProsessAvregning class
        public NstProsjektProsessAvregning(String elementName) {
            this._elementName = elementName;
            this.Init();
        }
        //Initialises the members of the NstProsjektProsessAvregning class
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            this.m_ID = "";
            this.m_Navn = "";
            this.m_Beskrivelse = "";
            this.m_IsValidBeskrivelse = false;
            this.m_Valuta = "";
            this.m_Prosjektdeltakere = null;
            this.m_Anbydere = null;
            this.m_Postnrplan = null;
            this.m_Egenskaper = null;
            this.m_Byggesakspart = "";
            this.m_IsValidByggesakspart = false;
            this.m_Kontraktsnr = "";
            this.m_IsValidKontraktsnr = false;
            this.m_Prosjektnr = "";
            this.m_IsValidProsjektnr = false;
            // The dates get Date-typed instances up front because the setters pass
            // m_PeriodeStart.Type and m_PeriodeSlutt.Type back into SetDateTime, so the type
            // chosen here is the one the stored dates keep.
            this.m_PeriodeStart = new XmlDateTime(XmlDateTime.DateType.Date);
            this.m_IsValidPeriodeStart = false;
            this.m_PeriodeSlutt = new XmlDateTime(XmlDateTime.DateType.Date);
            this.m_IsValidPeriodeSlutt = false;
            // Poster is mandatory, so it starts as an empty container already named Poster rather
            // than null.
            this.m_Poster = new NstInnholdProsessAvregning("Poster");
        }
        // Creates an exact copy of the current NstProsjektProsessAvregning object.
        public override System.Object Clone() {
            // Building through the element-name constructor runs Init first, so every field has a
            // default before being overwritten below, and the copy keeps this object's element
            // name.
            NstProsjektProsessAvregning newObj = new NstProsjektProsessAvregning(this._elementName);
            // Strings are immutable, so sharing the references is enough; each validity flag is
            // copied next to its value so optional fields stay readable or unreadable exactly as
            // in the source.
            newObj.m_ID = this.m_ID;
            newObj.m_Navn = this.m_Navn;
            newObj.m_Beskrivelse = this.m_Beskrivelse;
            newObj.m_IsValidBeskrivelse = this.m_IsValidBeskrivelse;
            newObj.m_Valuta = this.m_Valuta;
            // Child objects are cloned rather than shared, so editing a list in the copy leaves
            // the source untouched; a null child stays null in the copy.
            newObj.m_Prosjektdeltakere = null;
            if (null != this.m_Prosjektdeltakere) {
                newObj.m_Prosjektdeltakere = (NstProsjektdeltakerListe)((NstProsjektdeltakerListe)this.m_Prosjektdeltakere).Clone();
            }
            newObj.m_Anbydere = null;
            if (null != this.m_Anbydere) {
                newObj.m_Anbydere = (NstAnbyderListe)((NstAnbyderListe)this.m_Anbydere).Clone();
            }
            newObj.m_Postnrplan = null;
            if (null != this.m_Postnrplan) {
                newObj.m_Postnrplan = (NstPostnrplan)((NstPostnrplan)this.m_Postnrplan).Clone();
            }
            newObj.m_Egenskaper = null;
            if (null != this.m_Egenskaper) {
                newObj.m_Egenskaper = (NstEgenskapListe)((NstEgenskapListe)this.m_Egenskaper).Clone();
            }
            newObj.m_Byggesakspart = this.m_Byggesakspart;
            newObj.m_IsValidByggesakspart = this.m_IsValidByggesakspart;
            newObj.m_Kontraktsnr = this.m_Kontraktsnr;
            newObj.m_IsValidKontraktsnr = this.m_IsValidKontraktsnr;
            newObj.m_Prosjektnr = this.m_Prosjektnr;
            newObj.m_IsValidProsjektnr = this.m_IsValidProsjektnr;
            // The dates are objects the setters update in place, so they are cloned; sharing one
            // would let a later PeriodeStart assignment on either object change both.
            newObj.m_PeriodeStart = (XmlDateTime)this.m_PeriodeStart.Clone();
            newObj.m_IsValidPeriodeStart = this.m_IsValidPeriodeStart;
            newObj.m_PeriodeSlutt = (XmlDateTime)this.m_PeriodeSlutt.Clone();
            newObj.m_IsValidPeriodeSlutt = this.m_IsValidPeriodeSlutt;
            // Poster is cloned like the optional children, and a null Poster stays null in the
            // copy.
            newObj.m_Poster = null;
            if (null != this.m_Poster) {
                newObj.m_Poster = (NstInnholdProsessAvregning)((NstInnholdProsessAvregning)this.m_Poster).Clone();
            }
            return newObj;
        }
        // Target namespace for the NstProsjektProsessAvregning class
        protected override string TargetNamespace {
            get {
                return "http://www.standard.no/ns3459";
            }
        }
        // Provides access to the Xs:ID part of the CustomType NSTID.
        [ElementInfoSeqPrimMnd("ID", "http://www.standard.no/ns3459", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, @"[0-9,A-F,a-f]{8}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{12}", -1, -1, "", "", "", "", -1)]
        public String ID {
            get {
                return this.m_ID;
            }
            set {
                // Collapsing happens before the check, so surrounding spaces are trimmed and inner
                // runs become one space, and padding alone does not make the value fail the
                // pattern.
                value = WhitespaceUtils.Collapse(value);
                // Index 0 selects ID's restriction, the pattern in the attribute above: groups of
                // 8, 4, 4, 4 and 12 characters from the bracketed class, joined by hyphens.
                this.CheckElementRestriction(0, value);
                this.m_ID = value;
            }
        }
        // Provides access to the Xs:string part of the CustomType NSTVEServiceDefTekst.
        [ElementInfoSeqPrimMnd("Navn", "http://www.standard.no/ns3459", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, @"", 1, -1, "", "", "", "", -1)]
        public String Navn {
            get {
                return this.m_Navn;
            }
            set {
                // Collapsing turns "  Bygg   A " into "Bygg A" before the value is checked and
                // stored.
                value = WhitespaceUtils.Collapse(value);
                // Index 1 is Navn; the indexes follow element order, and index 2, which would fall
                // to Beskrivelse, is never passed because that setter does no check.
                this.CheckElementRestriction(1, value);
                this.m_Navn = value;
            }
        }
        // Provides access to the Xs:string part of the CustomType NSTVEServiceMerknadTekst.
        [ElementInfoSeqPrimOpt("Beskrivelse", "http://www.standard.no/ns3459", "IsValidBeskrivelse", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, @"", -1, -1, "", "", "", "", -1)]
        public String Beskrivelse {
            get {
                // Reading an unset optional value is an error rather than an empty string, so
                // callers test IsValidBeskrivelse first.
                if (false == this.m_IsValidBeskrivelse) {
                    throw new LtInvalidStateException("The Property Beskrivelse is not valid. Set BeskrivelseValid = true");
                }
                return this.m_Beskrivelse;
            }
            set {
                // Beskrivelse keeps its whitespace as given, unlike the other text fields, and has
                // no restriction check, so any string is stored and the flag is raised.
                value = WhitespaceUtils.Preserve(value);
                this.m_IsValidBeskrivelse = true;
                this.m_Beskrivelse = value;
            }
        }
        //Validation state for the optional element Beskrivelse
        public Boolean IsValidBeskrivelse {
            get {
                return this.m_IsValidBeskrivelse;
            }
            set {
                // Only a real change acts: the Beskrivelse setter is handed empty text, which
                // wipes any old value and briefly raises the flag, then the flag takes the
                // requested state. Setting true on an unset field thus yields a readable empty
                // string, and setting false drops the stored text.
                if (value != this.m_IsValidBeskrivelse) {
                    this.Beskrivelse = "";
                    this.m_IsValidBeskrivelse = value;
                }
            }
        }
        // Provides access to the Xs:token part of the CustomType NstValutaKode.
        [ElementInfoSeqPrimMnd("Valuta", "http://www.standard.no/ns3459", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, @"\p{Lu}{3}", -1, -1, "", "", "", "", -1)]
        public String Valuta {
            get {
                return this.m_Valuta;
            }
            set {
                value = WhitespaceUtils.Collapse(value);
                // Index 3 applies the pattern \p{Lu}{3}: after collapsing, " NOK " becomes "NOK"
                // and matches, while "nok" or "NO" does not.
                this.CheckElementRestriction(3, value);
                this.m_Valuta = value;
            }
        }
        //Provides access to the element nstProsjektdeltakerListe of the CustomType NstProsjekt.
        [ElementInfoSeqClsOpt("Prosjektdeltakere", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstProsjektdeltakerListe))]
        public NstProsjektdeltakerListe Prosjektdeltakere {
            get {
                return m_Prosjektdeltakere;
            }
            // Null removes the optional element without touching anything else; otherwise the
            // child is renamed to Prosjektdeltakere so it is written under that element name
            // whatever name it was built with, and the same object is stored, not a copy.
            set {
                if (null == value) {
                    this.m_Prosjektdeltakere = null;
                    return;
                }
                this.SetElementName(value, "Prosjektdeltakere");
                this.m_Prosjektdeltakere = value;
            }
        }
        //Provides access to the element NstAnbyder of the CustomType NstProsjekt.
        [ElementInfoSeqClsOpt("Anbydere", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstAnbyderListe))]
        public NstAnbyderListe Anbydere {
            get {
                return m_Anbydere;
            }
            // Same rule as Prosjektdeltakere: null clears the element, and any other value is
            // renamed to Anbydere and stored by reference.
            set {
                if (null == value) {
                    this.m_Anbydere = null;
                    return;
                }
                this.SetElementName(value, "Anbydere");
                this.m_Anbydere = value;
            }
        }
        //Provides access to the element Postnrplan of the CustomType NstProsjekt.
        [ElementInfoSeqClsOpt("Postnrplan", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstPostnrplan))]
        public NstPostnrplan Postnrplan {
            get {
                return m_Postnrplan;
            }
            // Null clears the plan; any other value is renamed to Postnrplan and stored by
            // reference.
            set {
                if (null == value) {
                    this.m_Postnrplan = null;
                    return;
                }
                this.SetElementName(value, "Postnrplan");
                this.m_Postnrplan = value;
            }
        }
        //Provides access to the element NstEgenskap of the CustomType NstProsjekt.
        [ElementInfoSeqClsOpt("Egenskaper", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstEgenskapListe))]
        public NstEgenskapListe Egenskaper {
            get {
                return m_Egenskaper;
            }
            // Null clears the list; any other value is renamed to Egenskaper and stored by
            // reference.
            set {
                if (null == value) {
                    this.m_Egenskaper = null;
                    return;
                }
                this.SetElementName(value, "Egenskaper");
                this.m_Egenskaper = value;
            }
        }
        // Provides access to the Xs:token part of the CustomType NstByggesakspart.
        // En nok entydig referanse til byggesak
        [ElementInfoSeqPrimOpt("Byggesakspart", "http://www.standard.no/ns3459", "IsValidByggesakspart", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, @"", -1, -1, "", "", "", "", -1)]
        public String Byggesakspart {
            get {
                if (false == this.m_IsValidByggesakspart) {
                    throw new LtInvalidStateException("The Property Byggesakspart is not valid. Set ByggesakspartValid = true");
                }
                return this.m_Byggesakspart;
            }
            set {
                // This token field is collapsed but has no pattern, so any collapsed text is
                // stored and marks the field present.
                value = WhitespaceUtils.Collapse(value);
                this.m_IsValidByggesakspart = true;
                this.m_Byggesakspart = value;
            }
        }
        //Validation state for the optional element Byggesakspart
        public Boolean IsValidByggesakspart {
            get {
                return this.m_IsValidByggesakspart;
            }
            set {
                // A change first wipes the text through the setter, then sets the flag as
                // requested, so true gives an empty readable value and false hides it.
                if (value != this.m_IsValidByggesakspart) {
                    this.Byggesakspart = "";
                    this.m_IsValidByggesakspart = value;
                }
            }
        }
        // Provides access to the Xs:token part of the CustomType NstKontraktsnr.
        // Unik kontraktsreferanse knyttet til prosjektet.
        [ElementInfoSeqPrimOpt("Kontraktsnr", "http://www.standard.no/ns3459", "IsValidKontraktsnr", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, @"", -1, -1, "", "", "", "", -1)]
        public String Kontraktsnr {
            get {
                if (false == this.m_IsValidKontraktsnr) {
                    throw new LtInvalidStateException("The Property Kontraktsnr is not valid. Set KontraktsnrValid = true");
                }
                return this.m_Kontraktsnr;
            }
            set {
                // Collapsed like Byggesakspart and stored without a check, and the write alone
                // makes the field readable.
                value = WhitespaceUtils.Collapse(value);
                this.m_IsValidKontraktsnr = true;
                this.m_Kontraktsnr = value;
            }
        }
        //Validation state for the optional element Kontraktsnr
        public Boolean IsValidKontraktsnr {
            get {
                return this.m_IsValidKontraktsnr;
            }
            set {
                if (value != this.m_IsValidKontraktsnr) {
                    // Same reset as IsValidByggesakspart: the text becomes empty and the flag then
                    // takes the new state.
                    this.Kontraktsnr = "";
                    this.m_IsValidKontraktsnr = value;
                }
            }
        }
        // Provides access to the Xs:token part of the CustomType NstProsjektnr.
        [ElementInfoSeqPrimOpt("Prosjektnr", "http://www.standard.no/ns3459", "IsValidProsjektnr", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, @"", -1, -1, "", "", "", "", -1)]
        public String Prosjektnr {
            get {
                if (false == this.m_IsValidProsjektnr) {
                    throw new LtInvalidStateException("The Property Prosjektnr is not valid. Set ProsjektnrValid = true");
                }
                return this.m_Prosjektnr;
            }
            set {
                // Collapsed and stored without a check, and the write alone makes the field
                // readable.
                value = WhitespaceUtils.Collapse(value);
                this.m_IsValidProsjektnr = true;
                this.m_Prosjektnr = value;
            }
        }
        //Validation state for the optional element Prosjektnr
        public Boolean IsValidProsjektnr {
            get {
                return this.m_IsValidProsjektnr;
            }
            set {
                if (value != this.m_IsValidProsjektnr) {
                    // Same reset as the other optional text flags: empty text first, then the
                    // requested flag state.
                    this.Prosjektnr = "";
                    this.m_IsValidProsjektnr = value;
                }
            }
        }
        // Provides access to the Xs:date part of the CustomType NstDato.
        [ElementInfoSeqPrimOpt("PeriodeStart", "http://www.standard.no/ns3459", "IsValidPeriodeStart", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_date, null, WhitespaceUtils.WhitespaceRule.Collapse, @"", -1, -1, "", "", "", "", -1)]
        public XmlDateTime PeriodeStart {
            get {
                if (false == this.m_IsValidPeriodeStart) {
                    throw new LtInvalidStateException("The Property PeriodeStart is not valid. Set PeriodeStartValid = true");
                }
                return this.m_PeriodeStart;
            }
            set {
                // The flag goes up first, then the given date is written into the existing object
                // with that object's own Type, so the stored field stays Date-typed.
                this.m_IsValidPeriodeStart = true;
                this.m_PeriodeStart.SetDateTime(value, this.m_PeriodeStart.Type);
            }
        }
        // validate the optional property PeriodeStart 
        public Boolean IsValidPeriodeStart {
            get {
                return this.m_IsValidPeriodeStart;
            }
            set {
                if (value != this.m_IsValidPeriodeStart) {
                    // A change assigns a fresh Date-typed value through the setter, resetting the
                    // stored date, and then sets the flag to the requested state.
                    this.PeriodeStart = new XmlDateTime(XmlDateTime.DateType.Date);
                    this.m_IsValidPeriodeStart = value;
                }
            }
        }
        // Provides access to the Xs:date part of the CustomType NstDato.
        [ElementInfoSeqPrimOpt("PeriodeSlutt", "http://www.standard.no/ns3459", "IsValidPeriodeSlutt", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_date, null, WhitespaceUtils.WhitespaceRule.Collapse, @"", -1, -1, "", "", "", "", -1)]
        public XmlDateTime PeriodeSlutt {
            get {
                if (false == this.m_IsValidPeriodeSlutt) {
                    throw new LtInvalidStateException("The Property PeriodeSlutt is not valid. Set PeriodeSluttValid = true");
                }
                return this.m_PeriodeSlutt;
            }
            set {
                // Same as PeriodeStart: the flag is raised and the value is written into the
                // existing object with its Date type.
                this.m_IsValidPeriodeSlutt = true;
                this.m_PeriodeSlutt.SetDateTime(value, this.m_PeriodeSlutt.Type);
            }
        }
        // validate the optional property PeriodeSlutt 
        public Boolean IsValidPeriodeSlutt {
            get {
                return this.m_IsValidPeriodeSlutt;
            }
            set {
                if (value != this.m_IsValidPeriodeSlutt) {
                    // Resets PeriodeSlutt to a fresh Date value and then applies the requested
                    // flag, as IsValidPeriodeStart does.
                    this.PeriodeSlutt = new XmlDateTime(XmlDateTime.DateType.Date);
                    this.m_IsValidPeriodeSlutt = value;
                }
            }
        }
        //Provides access to the element NstPost of the CustomType NstProsjekt.
        [ElementInfoSeqClsMnd("Poster", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstInnholdProsessAvregning), true)]
        public NstInnholdProsessAvregning Poster {
            get {
                return m_Poster;
            }
            set {
                // Unlike the optional child setters, null is not treated as removal here; the
                // value goes to Throw_IfPropertyIsNull first, and only a non-null value is renamed
                // to Poster.
                this.Throw_IfPropertyIsNull(value, "Poster");
                if (null != value) {
                    this.SetElementName(value, "Poster");
                }
                this.m_Poster = value;
            }
        }
        // Namespace of this class
        public override string Namespace {
            // Returns the same URI as TargetNamespace and the class attribute, so the element and
            // its children share one namespace.
            get {
                return "http://www.standard.no/ns3459";
            }
        }
        // Returns itself as an XmlObjectBase if the given element is a member of the substitution group
        public override XmlObjectBase GetBase() {
            // No substitution lookup is done here; the object always answers with itself.
            return this;
        }
    }
}
