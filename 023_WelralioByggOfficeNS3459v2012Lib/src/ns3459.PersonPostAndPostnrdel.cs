/*
 * Maps elements of the ns3459 XML namespace onto objects with one class per element type. One
 * class holds a person's contact details, one holds a reference by ID, and the rest hold a code
 * hierarchy of typed codes with nested lists. Each constructor records the element name and then
 * calls Init to reset every field. Property setters normalise whitespace before storing text.
 * Elements that may be absent are stored as a string plus a flag, and reading one whose flag is
 * false throws. Clone makes independent copies, recursing into nested objects and collections, so
 * NstPostnrdelListe → NstPostnrdel and NstPostnrdelKode → NstPostnrdelKodeListe → NstPostnrdelKode
 * trees are copied whole.
 */
namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{

    /// <summary>
    /// Binds a person element with a required name and ten optional text elements. Each optional
    /// element is stored as a string next to a bool flag, and the flag alone decides whether the
    /// element exists. Init starts every flag false, any setter turns its flag true, and any getter
    /// whose flag is false throws LtInvalidStateException.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Standard, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Any, "nstPerson", "http://www.standard.no/ns3459", true, true, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
    public class NstPerson : Welralio.ByggOffice.NS3459.v2012Lib.ns3459.XmlCommonBase, Welralio.ByggOffice.NS3459.v2012Lib.ns3459.InstNavnOgAdresse, LiquidTechnologies.Runtime.Net40.XmlObjectInterface, System.ICloneable
    {

        /// <summary>
        /// With no argument the element name is "nstPerson". The overload below lets a parent hold
        /// this type under a different element name, and Clone uses that overload to carry the name
        /// over to the copy.
        /// </summary>
        public NstPerson() : base()
        {
            _elementName = "nstPerson";
            // Init runs after the base constructor has finished, so the defaults it writes replace
            // anything the base left in these fields.
            Init();
        }

        public NstPerson(string elementName) : base()
        {
            _elementName = elementName;
            Init();
        }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            // Navn has no flag, so it always counts as present. Until its setter runs, its getter
            // returns this empty string.
            this.m_Navn = "";
            this.m_Gateadresse = "";
            // Every optional element starts as an empty string with its flag false, so a new
            // object reports none of them present and every one of their getters throws.
            this.m_IsValidGateadresse = false;
            this.m_Postadresse = "";
            this.m_IsValidPostadresse = false;
            this.m_Postnr = "";
            this.m_IsValidPostnr = false;
            this.m_Poststed = "";
            this.m_IsValidPoststed = false;
            this.m_Land = "";
            this.m_IsValidLand = false;
            this.m_Telefon = "";
            this.m_IsValidTelefon = false;
            this.m_Telefax = "";
            this.m_IsValidTelefax = false;
            this.m_Epost = "";
            this.m_IsValidEpost = false;
            this.m_Web = "";
            this.m_IsValidWeb = false;
            this.m_Stilling = "";
            this.m_IsValidStilling = false;
        }

        public override object Clone()
        {
            // The constructor runs Init first, and each field is then overwritten from this
            // object. .NET strings are immutable, so sharing them between the original and the
            // copy cannot let a change to one show up in the other.
            NstPerson _item = new NstPerson(_elementName);
            _item.m_Navn = this.m_Navn;
            _item.m_Gateadresse = this.m_Gateadresse;
            // Each flag is copied together with its text, so the copy throws on exactly the same
            // getters as the original.
            _item.m_IsValidGateadresse = this.m_IsValidGateadresse;
            _item.m_Postadresse = this.m_Postadresse;
            _item.m_IsValidPostadresse = this.m_IsValidPostadresse;
            _item.m_Postnr = this.m_Postnr;
            _item.m_IsValidPostnr = this.m_IsValidPostnr;
            _item.m_Poststed = this.m_Poststed;
            _item.m_IsValidPoststed = this.m_IsValidPoststed;
            _item.m_Land = this.m_Land;
            _item.m_IsValidLand = this.m_IsValidLand;
            _item.m_Telefon = this.m_Telefon;
            _item.m_IsValidTelefon = this.m_IsValidTelefon;
            _item.m_Telefax = this.m_Telefax;
            _item.m_IsValidTelefax = this.m_IsValidTelefax;
            _item.m_Epost = this.m_Epost;
            _item.m_IsValidEpost = this.m_IsValidEpost;
            _item.m_Web = this.m_Web;
            _item.m_IsValidWeb = this.m_IsValidWeb;
            _item.m_Stilling = this.m_Stilling;
            _item.m_IsValidStilling = this.m_IsValidStilling;
            return _item;
        }

        /// <summary>
        /// Returns the same URI that every element attribute in this class names, and the same URI
        /// as the public Namespace property further down.
        /// </summary>
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.standard.no/ns3459";
            }
        }

        /// <summary>
        /// Navn is a required string. The attribute's arguments include 1 and -1, and the same pair
        /// appears on every other required string except ID.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimMnd("Navn", "http://www.standard.no/ns3459", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1)]
        public string Navn
        {
            get
            {
                return this.m_Navn;
            }
            set
            {
                // Whitespace is collapsed in the XML Schema sense: line breaks and tabs become
                // spaces, runs of spaces shrink to one, and the ends are trimmed. For example, "
                // a \t  b " is stored as "a b".
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                // CheckElementRestriction runs before the field is assigned. If it throws, m_Navn
                // keeps its previous value.
                this.CheckElementRestriction(0, value);
                this.m_Navn = value;
            }
        }

        /// <summary>
        /// For each optional element, the attribute's third argument names its flag property (here
        /// IsValidGateadresse), which ties the element's presence to that flag.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOpt("Gateadresse", "http://www.standard.no/ns3459", "IsValidGateadresse", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public string Gateadresse
        {
            get
            {
                // Throwing here, rather than returning the stored empty string, keeps an absent
                // element from being read as an empty one. Callers should test IsValidGateadresse
                // before reading.
                if (!this.m_IsValidGateadresse) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Gateadresse is not valid. Set GateadresseValid = true");
                return this.m_Gateadresse;
            }
            set
            {
                // Unlike Navn, optional setters make no CheckElementRestriction call. Only the
                // whitespace collapse is applied to the value.
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                // Any assignment, including an empty string, marks the element present.
                this.m_IsValidGateadresse = true;
                this.m_Gateadresse = value;
            }
        }

        public bool IsValidGateadresse
        {
            get
            {
                return this.m_IsValidGateadresse;
            }
            set
            {
                // Setting the flag to the value it already has does nothing, and the stored text
                // stays.
                if (value != this.m_IsValidGateadresse)
                {
                    // A real change first goes through the setter, which stores "" and sets the
                    // flag true; the next line then writes the requested flag. Trace: the text is
                    // "x" and the flag is true. Setting false leaves "" and false. Setting true
                    // afterwards gives "" and true, so "x" is not restored.
                    this.Gateadresse = "";
                    this.m_IsValidGateadresse = value;
                }
            }
        }

        /// <summary>
        /// Postadresse follows the same pattern as Gateadresse: the setter collapses whitespace and
        /// marks the element present, and the getter throws while the flag is false.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOpt("Postadresse", "http://www.standard.no/ns3459", "IsValidPostadresse", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public string Postadresse
        {
            get
            {
                if (!this.m_IsValidPostadresse) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Postadresse is not valid. Set PostadresseValid = true");
                return this.m_Postadresse;
            }
            set
            {
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                this.m_IsValidPostadresse = true;
                this.m_Postadresse = value;
            }
        }

        public bool IsValidPostadresse
        {
            get
            {
                return this.m_IsValidPostadresse;
            }
            set
            {
                if (value != this.m_IsValidPostadresse)
                {
                    // Turning the flag on or off always resets the text to "", as in
                    // IsValidGateadresse.
                    this.Postadresse = "";
                    this.m_IsValidPostadresse = value;
                }
            }
        }

        /// <summary>
        /// Postnr is held as text, and the setter has no format or length check. Any string, such
        /// as one with leading zeros, is stored unchanged apart from the whitespace collapse.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOpt("Postnr", "http://www.standard.no/ns3459", "IsValidPostnr", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public string Postnr
        {
            get
            {
                if (!this.m_IsValidPostnr) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Postnr is not valid. Set PostnrValid = true");
                return this.m_Postnr;
            }
            set
            {
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                this.m_IsValidPostnr = true;
                this.m_Postnr = value;
            }
        }

        public bool IsValidPostnr
        {
            get
            {
                return this.m_IsValidPostnr;
            }
            set
            {
                if (value != this.m_IsValidPostnr)
                {
                    // Clears the text through the setter before the requested flag value is
                    // written.
                    this.Postnr = "";
                    this.m_IsValidPostnr = value;
                }
            }
        }

        /// <summary>
        /// Poststed is another optional collapsed string with its own flag, m_IsValidPoststed.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOpt("Poststed", "http://www.standard.no/ns3459", "IsValidPoststed", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public string Poststed
        {
            get
            {
                if (!this.m_IsValidPoststed) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Poststed is not valid. Set PoststedValid = true");
                return this.m_Poststed;
            }
            set
            {
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                this.m_IsValidPoststed = true;
                this.m_Poststed = value;
            }
        }

        public bool IsValidPoststed
        {
            get
            {
                return this.m_IsValidPoststed;
            }
            set
            {
                if (value != this.m_IsValidPoststed)
                {
                    // As with the other flags, any change to IsValidPoststed discards the earlier
                    // text.
                    this.Poststed = "";
                    this.m_IsValidPoststed = value;
                }
            }
        }

        /// <summary>
        /// Land is an optional string with the same flag handling. The setter does not restrict the
        /// value to any list of codes.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOpt("Land", "http://www.standard.no/ns3459", "IsValidLand", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public string Land
        {
            get
            {
                if (!this.m_IsValidLand) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Land is not valid. Set LandValid = true");
                return this.m_Land;
            }
            set
            {
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                this.m_IsValidLand = true;
                this.m_Land = value;
            }
        }

        public bool IsValidLand
        {
            get
            {
                return this.m_IsValidLand;
            }
            set
            {
                if (value != this.m_IsValidLand)
                {
                    this.Land = "";
                    this.m_IsValidLand = value;
                }
            }
        }

        /// <summary>
        /// Telefon is stored as text with no digit check, so separators such as spaces inside the
        /// number are kept, reduced to single spaces by the collapse.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOpt("Telefon", "http://www.standard.no/ns3459", "IsValidTelefon", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public string Telefon
        {
            get
            {
                if (!this.m_IsValidTelefon) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Telefon is not valid. Set TelefonValid = true");
                return this.m_Telefon;
            }
            set
            {
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                this.m_IsValidTelefon = true;
                this.m_Telefon = value;
            }
        }

        public bool IsValidTelefon
        {
            get
            {
                return this.m_IsValidTelefon;
            }
            set
            {
                if (value != this.m_IsValidTelefon)
                {
                    this.Telefon = "";
                    this.m_IsValidTelefon = value;
                }
            }
        }

        /// <summary>
        /// Telefax follows the same optional pattern as Telefon.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOpt("Telefax", "http://www.standard.no/ns3459", "IsValidTelefax", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public string Telefax
        {
            get
            {
                if (!this.m_IsValidTelefax) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Telefax is not valid. Set TelefaxValid = true");
                return this.m_Telefax;
            }
            set
            {
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                this.m_IsValidTelefax = true;
                this.m_Telefax = value;
            }
        }

        public bool IsValidTelefax
        {
            get
            {
                return this.m_IsValidTelefax;
            }
            set
            {
                if (value != this.m_IsValidTelefax)
                {
                    this.Telefax = "";
                    this.m_IsValidTelefax = value;
                }
            }
        }

        /// <summary>
        /// Epost gets only the whitespace collapse; the setter checks no address syntax.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOpt("Epost", "http://www.standard.no/ns3459", "IsValidEpost", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public string Epost
        {
            get
            {
                if (!this.m_IsValidEpost) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Epost is not valid. Set EpostValid = true");
                return this.m_Epost;
            }
            set
            {
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                this.m_IsValidEpost = true;
                this.m_Epost = value;
            }
        }

        public bool IsValidEpost
        {
            get
            {
                return this.m_IsValidEpost;
            }
            set
            {
                if (value != this.m_IsValidEpost)
                {
                    this.Epost = "";
                    this.m_IsValidEpost = value;
                }
            }
        }

        /// <summary>
        /// Web is stored as given, after collapsing, with no URI check in the setter.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOpt("Web", "http://www.standard.no/ns3459", "IsValidWeb", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public string Web
        {
            get
            {
                if (!this.m_IsValidWeb) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Web is not valid. Set WebValid = true");
                return this.m_Web;
            }
            set
            {
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                this.m_IsValidWeb = true;
                this.m_Web = value;
            }
        }

        public bool IsValidWeb
        {
            get
            {
                return this.m_IsValidWeb;
            }
            set
            {
                if (value != this.m_IsValidWeb)
                {
                    this.Web = "";
                    this.m_IsValidWeb = value;
                }
            }
        }

        /// <summary>
        /// Stilling is the last optional element in this class and is handled the same way as the
        /// others.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOpt("Stilling", "http://www.standard.no/ns3459", "IsValidStilling", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public string Stilling
        {
            get
            {
                if (!this.m_IsValidStilling) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Stilling is not valid. Set StillingValid = true");
                return this.m_Stilling;
            }
            set
            {
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                this.m_IsValidStilling = true;
                this.m_Stilling = value;
            }
        }

        public bool IsValidStilling
        {
            get
            {
                return this.m_IsValidStilling;
            }
            set
            {
                if (value != this.m_IsValidStilling)
                {
                    // Resets the text to "" before the new flag value is stored.
                    this.Stilling = "";
                    this.m_IsValidStilling = value;
                }
            }
        }

        /// <summary>
        /// Public counterpart of TargetNamespace that returns the same URI.
        /// </summary>
        public override string Namespace
        {
            get
            {
                return "http://www.standard.no/ns3459";
            }
        }

        /// <summary>
        /// This class already derives from the base type, so the object itself is returned.
        /// </summary>
        public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
        {
            return this;
        }

        /// <summary>
        /// The mandatory name needs no flag. Each field below it comes in a pair of presence flag
        /// and text, and the text field alone does not show whether the element is present.
        /// </summary>
        protected string m_Navn;
        protected bool m_IsValidGateadresse;
        protected string m_Gateadresse;
        protected bool m_IsValidPostadresse;
        protected string m_Postadresse;
        protected bool m_IsValidPostnr;
        protected string m_Postnr;
        protected bool m_IsValidPoststed;
        protected string m_Poststed;
        protected bool m_IsValidLand;
        protected string m_Land;
        protected bool m_IsValidTelefon;
        protected string m_Telefon;
        protected bool m_IsValidTelefax;
        protected string m_Telefax;
        protected bool m_IsValidEpost;
        protected string m_Epost;
        protected bool m_IsValidWeb;
        protected string m_Web;
        protected bool m_IsValidStilling;
        protected string m_Stilling;

    }

    /// <summary>
    /// This is a reference to a bill item by ID. Like the other classes shown, it carries an
    /// XmlObjectInfo attribute.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Standard, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Any, "nstPost", "http://www.standard.no/ns3459", true, true, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
    public class NstPost : Welralio.ByggOffice.NS3459.v2012Lib.ns3459.XmlCommonBase, Welralio.ByggOffice.NS3459.v2012Lib.ns3459.InstPost, LiquidTechnologies.Runtime.Net40.XmlObjectInterface, System.ICloneable
    {

        /// <summary>
        /// With no argument the element name is "nstPost". Clone passes the current name to the
        /// overload so it is kept.
        /// </summary>
        public NstPost() : base()
        {
            _elementName = "nstPost";
            Init();
        }

        public NstPost(string elementName) : base()
        {
            _elementName = elementName;
            Init();
        }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            // The default is written straight to the field, so the restriction check in the ID
            // setter does not run for it.
            this.m_ID = "";
        }

        public override object Clone()
        {
            NstPost _item = new NstPost(_elementName);
            // ID is the only state this class holds, so copying it completes the clone.
            _item.m_ID = this.m_ID;
            return _item;
        }

        protected override string TargetNamespace
        {
            get
            {
                return "http://www.standard.no/ns3459";
            }
        }

        /// <summary>
        /// The attribute carries a pattern of five hexadecimal groups, 8, 4, 4, 4 and 12 characters
        /// long and joined by hyphens, which is the textual layout of a GUID. The attribute has no
        /// 1 and -1 pair, unlike the other required strings.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimMnd("ID", "http://www.standard.no/ns3459", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "[0-9,A-F,a-f]{8}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{12}", -1, -1, "", "", "", "", -1)]
        public string ID
        {
            get
            {
                return this.m_ID;
            }
            set
            {
                // Collapsing happens before the check, so a value padded with spaces or line
                // breaks is trimmed before CheckElementRestriction sees it.
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                // If the check throws, m_ID keeps its earlier value, because the assignment comes
                // after it.
                this.CheckElementRestriction(0, value);
                this.m_ID = value;
            }
        }

        public override string Namespace
        {
            get
            {
                return "http://www.standard.no/ns3459";
            }
        }

        public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
        {
            return this;
        }

        protected string m_ID;

    }

    /// <summary>
    /// Binds a code part made of an enum type and a required code string. NstPostnrdelListe holds a
    /// collection of these.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Standard, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Any, "nstPostnrdel", "http://www.standard.no/ns3459", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
    public class NstPostnrdel : Welralio.ByggOffice.NS3459.v2012Lib.ns3459.XmlCommonBase
    {

        public NstPostnrdel() : base()
        {
            _elementName = "nstPostnrdel";
            Init();
        }

        public NstPostnrdel(string elementName) : base()
        {
            _elementName = elementName;
            Init();
        }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            // Type is an enum with no presence flag, so it always holds some value, and Init
            // starts it at Fagkapittel.
            this.m_Type = Enumerations.NsePostnrdeltype.Fagkapittel;
            this.m_Kode = "";
        }

        public override object Clone()
        {
            NstPostnrdel _item = new NstPostnrdel(_elementName);
            _item.m_Type = this.m_Type;
            _item.m_Kode = this.m_Kode;
            return _item;
        }

        protected override string TargetNamespace
        {
            get
            {
                return "http://www.standard.no/ns3459";
            }
        }

        /// <summary>
        /// The attribute names the methods on Enumerations that convert this enum to and from
        /// element text.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqEnumMnd("Type", "http://www.standard.no/ns3459", null, typeof(Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations), "NsePostnrdeltypeFromString", "NsePostnrdeltypeToString")]
        public Enumerations.NsePostnrdeltype Type
        {
            get
            {
                return this.m_Type;
            }
            set
            {
                // No check is made, so any value of the enum type is accepted.
                this.m_Type = value;
            }
        }

        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimMnd("Kode", "http://www.standard.no/ns3459", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1)]
        public string Kode
        {
            get
            {
                return this.m_Kode;
            }
            set
            {
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                // The restriction index is 1 here, while Type is declared first. The index matches
                // the property's place in this class's element order, as Navn's index 2 does in
                // NstPostnrdelKode.
                this.CheckElementRestriction(1, value);
                this.m_Kode = value;
            }
        }

        public override string Namespace
        {
            get
            {
                return "http://www.standard.no/ns3459";
            }
        }

        public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
        {
            return this;
        }

        /// <summary>
        /// Both fields are value-like (an enum and an immutable string), which is why Clone can
        /// copy them directly.
        /// </summary>
        protected Enumerations.NsePostnrdeltype m_Type;
        protected string m_Kode;

    }

    /// <summary>
    /// Binds one node of a code tree. A node holds a type, a code, a name, an optional description,
    /// a required boolean and an optional nested list of child nodes. The child list has type
    /// NstPostnrdelKodeListe, which in turn holds NstPostnrdelKode items, so nodes can nest to any
    /// depth.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Standard, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Any, "nstPostnrdelKode", "http://www.standard.no/ns3459", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
    public class NstPostnrdelKode : Welralio.ByggOffice.NS3459.v2012Lib.ns3459.XmlCommonBase
    {

        public NstPostnrdelKode() : base()
        {
            _elementName = "nstPostnrdelKode";
            Init();
        }

        public NstPostnrdelKode(string elementName) : base()
        {
            _elementName = elementName;
            Init();
        }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            this.m_Type = Enumerations.NsePostnrdeltype.Fagkapittel;
            this.m_Kode = "";
            this.m_Navn = "";
            this.m_Beskrivelse = "";
            this.m_IsValidBeskrivelse = false;
            // The default is parsed from the literal "0", the XML Schema lexical form of false.
            this.m_AlminneligDel = Conversions.booleanFromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
            // A null child list means the node has no nested codes. Clone and the PostnrdelKoder
            // setter both treat null as that case.
            this.m_PostnrdelKoder = null;
        }

        public override object Clone()
        {
            NstPostnrdelKode _item = new NstPostnrdelKode(_elementName);
            _item.m_Type = this.m_Type;
            _item.m_Kode = this.m_Kode;
            _item.m_Navn = this.m_Navn;
            _item.m_Beskrivelse = this.m_Beskrivelse;
            _item.m_IsValidBeskrivelse = this.m_IsValidBeskrivelse;
            _item.m_AlminneligDel = this.m_AlminneligDel;
            // The copy starts with no child list and receives one only if this node has one.
            _item.m_PostnrdelKoder = null;
            if (this.m_PostnrdelKoder != null)
                _item.m_PostnrdelKoder = (Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelKodeListe)((LiquidTechnologies.Runtime.Net40.XmlObjectBase)this.m_PostnrdelKoder).Clone();
            return _item;
        }

        protected override string TargetNamespace
        {
            get
            {
                return "http://www.standard.no/ns3459";
            }
        }

        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqEnumMnd("Type", "http://www.standard.no/ns3459", null, typeof(Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations), "NsePostnrdeltypeFromString", "NsePostnrdeltypeToString")]
        public Enumerations.NsePostnrdeltype Type
        {
            get
            {
                return this.m_Type;
            }
            set
            {
                this.m_Type = value;
            }
        }

        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimMnd("Kode", "http://www.standard.no/ns3459", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1)]
        public string Kode
        {
            get
            {
                return this.m_Kode;
            }
            set
            {
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                this.CheckElementRestriction(1, value);
                this.m_Kode = value;
            }
        }

        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimMnd("Navn", "http://www.standard.no/ns3459", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1)]
        public string Navn
        {
            get
            {
                return this.m_Navn;
            }
            set
            {
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
                // Navn is checked with index 2, after Type (0) and Kode (1).
                this.CheckElementRestriction(2, value);
                this.m_Navn = value;
            }
        }

        /// <summary>
        /// Beskrivelse is the only string here with the Preserve rule, so line breaks and repeated
        /// spaces in a description are kept as given.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOpt("Beskrivelse", "http://www.standard.no/ns3459", "IsValidBeskrivelse", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
        public string Beskrivelse
        {
            get
            {
                if (!this.m_IsValidBeskrivelse) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Beskrivelse is not valid. Set BeskrivelseValid = true");
                return this.m_Beskrivelse;
            }
            set
            {
                // Preserve is used where the other setters call Collapse, so a value such as "a\n
                // b" is stored unchanged.
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
                this.m_IsValidBeskrivelse = true;
                this.m_Beskrivelse = value;
            }
        }

        public bool IsValidBeskrivelse
        {
            get
            {
                return this.m_IsValidBeskrivelse;
            }
            set
            {
                if (value != this.m_IsValidBeskrivelse)
                {
                    // Toggling the flag stores "" through the setter and then writes the requested
                    // flag, so the old description is lost either way.
                    this.Beskrivelse = "";
                    this.m_IsValidBeskrivelse = value;
                }
            }
        }

        /// <summary>
        /// AlminneligDel is a required boolean with no flag and no restriction check, so it always
        /// has a value and defaults to false.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimMnd("AlminneligDel", "http://www.standard.no/ns3459", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Boolean, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
        public bool AlminneligDel
        {
            get
            {
                return this.m_AlminneligDel;
            }
            set
            {
                this.m_AlminneligDel = value;
            }
        }

        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOpt("PostnrdelKoder", "http://www.standard.no/ns3459", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Any, typeof(Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelKodeListe))]
        public Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelKodeListe PostnrdelKoder
        {
            get
            {
                return this.m_PostnrdelKoder;
            }
            set
            {
                // Null clears the child list and returns before SetElementName is called.
                if (value == null)
                {
                    this.m_PostnrdelKoder = null;
                    return;
                }
                // SetElementName is called with "PostnrdelKoder" on the object that was passed in.
                // The object is stored by reference, not copied, so the caller's instance is the
                // one this node keeps.
                this.SetElementName((LiquidTechnologies.Runtime.Net40.XmlObjectBase)value, "PostnrdelKoder");
                this.m_PostnrdelKoder = value;
            }
        }

        public override string Namespace
        {
            get
            {
                return "http://www.standard.no/ns3459";
            }
        }

        public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
        {
            return this;
        }

        protected Enumerations.NsePostnrdeltype m_Type;
        protected string m_Kode;
        protected string m_Navn;
        protected bool m_IsValidBeskrivelse;
        protected string m_Beskrivelse;
        protected bool m_AlminneligDel;
        /// <summary>
        /// Stays null until a list is assigned, so readers must allow for null.
        /// </summary>
        protected Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelKodeListe m_PostnrdelKoder;

    }

    /// <summary>
    /// Wraps a collection of NstPostnrdelKode nodes. It appears as the child list of a
    /// NstPostnrdelKode and so forms the inner level of the code tree.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Standard, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Any, "nstPostnrdelKodeListe", "http://www.standard.no/ns3459", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
    public class NstPostnrdelKodeListe : Welralio.ByggOffice.NS3459.v2012Lib.ns3459.XmlCommonBase
    {

        public NstPostnrdelKodeListe() : base()
        {
            _elementName = "nstPostnrdelKodeListe";
            Init();
        }

        public NstPostnrdelKodeListe(string elementName) : base()
        {
            _elementName = elementName;
            Init();
        }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            // The collection is created once here, with the item element name "PostnrdelKode", the
            // ns3459 namespace, and the values 1 and -1.
            this.m_PostnrdelKode = new LiquidTechnologies.Runtime.Net40.XmlObjectCollection<Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelKode>("PostnrdelKode", "http://www.standard.no/ns3459", 1, -1, false);
        }

        public override object Clone()
        {
            NstPostnrdelKodeListe _item = new NstPostnrdelKodeListe(_elementName);
            // Every node is cloned before it is added, so the copied list shares no nodes with the
            // original.
            foreach (NstPostnrdelKode _o in this.m_PostnrdelKode)
                _item.m_PostnrdelKode.Add((Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelKode)((LiquidTechnologies.Runtime.Net40.XmlObjectBase)_o).Clone());
            return _item;
        }

        protected override string TargetNamespace
        {
            get
            {
                return "http://www.standard.no/ns3459";
            }
        }

        /// <summary>
        /// The property has only a getter. Callers change the items through the returned collection
        /// and cannot replace the collection itself.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsCol("PostnrdelKode", "http://www.standard.no/ns3459", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Any)]
        public LiquidTechnologies.Runtime.Net40.XmlObjectCollection<Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelKode> PostnrdelKode
        {
            get
            {
                return this.m_PostnrdelKode;
            }
        }

        public override string Namespace
        {
            get
            {
                return "http://www.standard.no/ns3459";
            }
        }

        public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
        {
            return this;
        }

        protected LiquidTechnologies.Runtime.Net40.XmlObjectCollection<Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelKode> m_PostnrdelKode;

    }

    /// <summary>
    /// Holds a collection of NstPostnrdel parts, the flat counterpart of NstPostnrdelKodeListe.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Standard, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Any, "nstPostnrdelListe", "http://www.standard.no/ns3459", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
    public class NstPostnrdelListe : Welralio.ByggOffice.NS3459.v2012Lib.ns3459.XmlCommonBase
    {

        public NstPostnrdelListe() : base()
        {
            _elementName = "nstPostnrdelListe";
            Init();
        }

        public NstPostnrdelListe(string elementName) : base()
        {
            _elementName = elementName;
            Init();
        }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            // Created once in Init with the item element name "Postnrdel" and the same 1 and -1
            // values as NstPostnrdelKodeListe.
            this.m_Postnrdel = new LiquidTechnologies.Runtime.Net40.XmlObjectCollection<Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdel>("Postnrdel", "http://www.standard.no/ns3459", 1, -1, false);
        }

        public override object Clone()
        {
            NstPostnrdelListe _item = new NstPostnrdelListe(_elementName);
            // Each part is copied through its own Clone, so type and code values are duplicated
            // per item.
            foreach (NstPostnrdel _o in this.m_Postnrdel)
                _item.m_Postnrdel.Add((Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdel)((LiquidTechnologies.Runtime.Net40.XmlObjectBase)_o).Clone());
            return _item;
        }

        protected override string TargetNamespace
        {
            get
            {
                return "http://www.standard.no/ns3459";
            }
        }

        /// <summary>
        /// Get-only like PostnrdelKode: callers add or remove parts through this collection, and
        /// Init is the only place it is created.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsCol("Postnrdel", "http://www.standard.no/ns3459", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Any)]
        public LiquidTechnologies.Runtime.Net40.XmlObjectCollection<Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdel> Postnrdel
        {
            get
            {
                return this.m_Postnrdel;
            }
        }

        public override string Namespace
        {
            get
            {
                return "http://www.standard.no/ns3459";
            }
        }

        public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
        {
            return this;
        }

        /// <summary>
        /// Always non-null once the constructor has run, because Init assigns it unconditionally.
        /// </summary>
        protected LiquidTechnologies.Runtime.Net40.XmlObjectCollection<Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdel> m_Postnrdel;

    }
}
