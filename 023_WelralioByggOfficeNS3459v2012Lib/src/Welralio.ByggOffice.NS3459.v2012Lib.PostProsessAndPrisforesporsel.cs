using System;
using System.ComponentModel.Design;
using System.Xml.Schema;
using LiquidTechnologies.Runtime.Net40;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
    /// <summary>
    /// Element nstPostProsessPristilbud in the ns3459 namespace, registered as an all-group complex
    /// element; its Prisinfo is an NstPrisinfoPristilbud and every child element is optional.
    /// </summary>
    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.AllGroup, XmlObjectBase.XmlElementType.ComplexElement, "nstPostProsessPristilbud", "http://www.standard.no/ns3459", true, true, Conversions.ConversionType.CustomClass, null, false)]
    public class NstPostProsessPristilbud : XmlCommonBase, InstPost, XmlObjectInterface, System.ICloneable
    {
        
        /// <summary>
        /// ID and Postnr are strings that start empty; the nine other fields hold child elements
        /// and stay null until they are assigned or cloned.
        /// </summary>
        protected string m_ID;
        protected string m_Postnr;
        protected NstPostnrdelListe m_Postnrdeler;
        protected NstEgenskapListe m_Egenskaper;
        protected NstKodeProsess m_Kode;
        protected NstTilleggskode m_Tilleggskode;
        protected NstTekst m_Overskrift;
        protected NstTekst m_Tekst;
        protected NstTekst m_Kommentar;
        protected NstTekst m_InternKommentar;
        /// <summary>
        /// Price info for this variant; NstPostProsessProsjektdata declares the same field as
        /// NstPrisinfoProsjektdata instead.
        /// </summary>
        protected NstPrisinfoPristilbud m_Prisinfo;
        
        /// <summary>
        /// The default constructor names the element nstPostProsessPristilbud; the other
        /// constructor lets a parent give it the name under which it appears.
        /// </summary>
        public NstPostProsessPristilbud()
        {
            _elementName = "nstPostProsessPristilbud";
            Init();
        }
        
        /// <summary>
        /// Clone uses this overload so that a copy keeps the element name of its source rather than
        /// falling back to the default.
        /// </summary>
        public NstPostProsessPristilbud( string elementName)
        {
            _elementName = elementName;
            Init();
        }
        
        /// <summary>
        /// Both constructors call this after setting _elementName; every optional child starts
        /// null, so a new post has no child element objects.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_ID = "";
            m_Postnr = "";
            m_Postnrdeler = null;
            m_Egenskaper = null;
            m_Kode = null;
            m_Tilleggskode = null;
            m_Overskrift = null;
            m_Tekst = null;
            m_Kommentar = null;
            m_InternKommentar = null;
            m_Prisinfo = null;
        }
        
        /// <summary>
        /// Deep copy: the strings are shared because .NET strings cannot be changed, and each
        /// non-null child is copied through its own Clone, so editing the copy's children leaves
        /// this object's children untouched.
        /// </summary>
        public override object Clone()
        {
            NstPostProsessPristilbud newClone = new NstPostProsessPristilbud( _elementName);
            newClone.m_ID = m_ID;
            newClone.m_Postnr = m_Postnr;
            // Each child is first set to null and then cloned only when the source holds one, so a
            // null child in the source stays null in the copy.
            newClone.m_Postnrdeler = null;
            if (m_Postnrdeler != null)
            {
                newClone.m_Postnrdeler = (NstPostnrdelListe) m_Postnrdeler.Clone();
            }
            newClone.m_Egenskaper = null;
            if (m_Egenskaper != null)
            {
                newClone.m_Egenskaper = (NstEgenskapListe) m_Egenskaper.Clone();
            }
            newClone.m_Kode = null;
            if (m_Kode != null)
            {
                newClone.m_Kode = (NstKodeProsess) m_Kode.Clone();
            }
            newClone.m_Tilleggskode = null;
            if (m_Tilleggskode != null)
            {
                newClone.m_Tilleggskode = (NstTilleggskode) m_Tilleggskode.Clone();
            }
            newClone.m_Overskrift = null;
            if (m_Overskrift != null)
            {
                newClone.m_Overskrift = (NstTekst) m_Overskrift.Clone();
            }
            newClone.m_Tekst = null;
            if (m_Tekst != null)
            {
                newClone.m_Tekst = (NstTekst) m_Tekst.Clone();
            }
            newClone.m_Kommentar = null;
            if (m_Kommentar != null)
            {
                newClone.m_Kommentar = (NstTekst) m_Kommentar.Clone();
            }
            newClone.m_InternKommentar = null;
            if (m_InternKommentar != null)
            {
                newClone.m_InternKommentar = (NstTekst) m_InternKommentar.Clone();
            }
            newClone.m_Prisinfo = null;
            if (m_Prisinfo != null)
            {
                newClone.m_Prisinfo = (NstPrisinfoPristilbud) m_Prisinfo.Clone();
            }
            return newClone;
        }

        /// <summary>
        /// Namespace that the serializer uses for this type's own child elements.
        /// </summary>
        protected override string TargetNamespace
        {
            get {
                return "http://www.standard.no/ns3459"; 
            }
        }

        /// <summary>
        /// The attribute pattern requires five hexadecimal groups of lengths 8, 4, 4, 4 and 12
        /// joined by hyphens; the setter tests values against the restriction through index 0.
        /// </summary>
        [ElementInfoSeqPrimMndAttribute("ID", "http://www.standard.no/ns3459", null, Conversions.ConversionType.XmlString, null, WhitespaceUtils.WhitespaceRule.Collapse, "[0-9,A-F,a-f]{8}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{12}", -1, -1, "", "", "", "", -1 )]
        public string ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                // Whitespace is collapsed before the check, so surrounding spaces and runs of
                // inner whitespace are normalised and never count against the pattern.
                value = WhitespaceUtils.Collapse(value);
                // The index points at this property's restriction: 0 for ID here and 1 for Postnr
                // below.
                CheckElementRestriction(0, value);
                m_ID = value;
            }
        }
        
        /// <summary>
        /// Mandatory string child with no pattern; like ID it is collapsed first and then checked,
        /// this time through index 1.
        /// </summary>
        [ElementInfoSeqPrimMndAttribute("Postnr", "http://www.standard.no/ns3459", null, Conversions.ConversionType.XmlString, null, WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1 )]
        public string Postnr
        {
            get
            {
                return m_Postnr;
            }
            set
            {
                value = WhitespaceUtils.Collapse(value);
                CheckElementRestriction(1, value);
                m_Postnr = value;
            }
        }
        
        /// <summary>
        /// Optional in this variant (SeqClsOpt), so the field may stay null, unlike the mandatory
        /// Postnrdeler of NstPostProsessProsjektdata.
        /// </summary>
        [ElementInfoSeqClsOptAttribute("Postnrdeler", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstPostnrdelListe))]
        public NstPostnrdelListe Postnrdeler
        {
            get
            {
                return m_Postnrdeler;
            }
            set
            {
                // Assigning null removes the optional element and returns before SetElementName,
                // which would otherwise receive a null object.
                if (value == null)
                {
                    m_Postnrdeler = null;
                    return;
                }

                // The object is given the element name of this property before it is stored, so
                // one child type can be placed under any property that declares it.
                SetElementName( value, "Postnrdeler");
                m_Postnrdeler = (NstPostnrdelListe)value;
            }
        }
        
        [ElementInfoSeqClsOptAttribute("Egenskaper", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstEgenskapListe))]
        public NstEgenskapListe Egenskaper
        {
            get
            {
                return m_Egenskaper;
            }
            set
            {
                if (value == null)
                {
                    m_Egenskaper = null;
                    return;
                }

                SetElementName( value, "Egenskaper");
                m_Egenskaper = (NstEgenskapListe)value;
            }
        }
        
        /// <summary>
        /// Kode, Tilleggskode and the four text properties below follow the same pattern: null
        /// clears the element, and any other value is renamed to the property's element name and
        /// then stored.
        /// </summary>
        [ElementInfoSeqClsOptAttribute("Kode", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstKodeProsess))]
        public NstKodeProsess Kode
        {
            get
            {
                return m_Kode;
            }
            set
            {
                if (value == null)
                {
                    m_Kode = null;
                    return;
                }

                SetElementName( value, "Kode");
                m_Kode = (NstKodeProsess)value;
            }
        }
        
        [ElementInfoSeqClsOptAttribute("Tilleggskode", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstTilleggskode))]
        public NstTilleggskode Tilleggskode
        {
            get
            {
                return m_Tilleggskode;
            }
            set
            {
                if (value == null)
                {
                    m_Tilleggskode = null;
                    return;
                }

                SetElementName( value, "Tilleggskode");
                m_Tilleggskode = (NstTilleggskode)value;
            }
        }
        
        /// <summary>
        /// Overskrift, Tekst, Kommentar and InternKommentar all hold NstTekst; the element name
        /// passed to SetElementName is the only thing that tells them apart.
        /// </summary>
        [ElementInfoSeqClsOptAttribute("Overskrift", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstTekst))]
        public NstTekst Overskrift
        {
            get
            {
                return m_Overskrift;
            }
            set
            {
                if (value == null)
                {
                    m_Overskrift = null;
                    return;
                }

                SetElementName( value, "Overskrift");
                m_Overskrift = (NstTekst)value;
            }
        }
        
        [ElementInfoSeqClsOptAttribute("Tekst", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstTekst))]
        public NstTekst Tekst
        {
            get
            {
                return m_Tekst;
            }
            set
            {
                if (value == null)
                {
                    m_Tekst = null;
                    return;
                }

                SetElementName( value, "Tekst");
                m_Tekst = (NstTekst)value;
            }
        }
        
        [ElementInfoSeqClsOptAttribute("Kommentar", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstTekst))]
        public NstTekst Kommentar
        {
            get
            {
                return m_Kommentar;
            }
            set
            {
                if (value == null)
                {
                    m_Kommentar = null;
                    return;
                }

                SetElementName( value, "Kommentar");
                m_Kommentar = (NstTekst)value;
            }
        }
        
        [ElementInfoSeqClsOptAttribute("InternKommentar", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstTekst))]
        public NstTekst InternKommentar
        {
            get
            {
                return m_InternKommentar;
            }
            set
            {
                if (value == null)
                {
                    m_InternKommentar = null;
                    return;
                }

                SetElementName( value, "InternKommentar");
                m_InternKommentar = (NstTekst)value;
            }
        }
        
        /// <summary>
        /// Optional price info; its type is specific to this variant, so a price object built for
        /// Prosjektdata cannot be assigned here.
        /// </summary>
        [ElementInfoSeqClsOptAttribute("Prisinfo", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstPrisinfoPristilbud))]
        public NstPrisinfoPristilbud Prisinfo
        {
            get
            {
                return m_Prisinfo;
            }
            set
            {
                if (value == null)
                {
                    m_Prisinfo = null;
                    return;
                }

                SetElementName( value, "Prisinfo");
                m_Prisinfo = (NstPrisinfoPristilbud)value;
            }
        }

        // Start requirements for InstPost
        public override string Namespace { get { return "http://www.standard.no/ns3459"; } }
        /// <summary>
        /// InstPost members: the namespace is the same constant as TargetNamespace, and GetBase
        /// hands back this object as its XmlObjectBase.
        /// </summary>
        public override XmlObjectBase GetBase() { return this; }
        // End requirements for InstPost
    }
}

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
    /// <summary>
    /// Element nstPostProsessProsjektdata, the project-data variant; it is the same as the
    /// Pristilbud post apart from its price-info type and its mandatory Postnrdeler.
    /// </summary>
    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.AllGroup, XmlObjectBase.XmlElementType.ComplexElement, "nstPostProsessProsjektdata", "http://www.standard.no/ns3459", true, true, Conversions.ConversionType.CustomClass, null, false)]
    public class NstPostProsessProsjektdata : XmlCommonBase, InstPost, XmlObjectInterface, System.ICloneable
    {
        
        protected string m_ID;
        protected string m_Postnr;
        protected NstPostnrdelListe m_Postnrdeler;
        protected NstEgenskapListe m_Egenskaper;
        protected NstKodeProsess m_Kode;
        protected NstTilleggskode m_Tilleggskode;
        protected NstTekst m_Overskrift;
        protected NstTekst m_Tekst;
        protected NstTekst m_Kommentar;
        protected NstTekst m_InternKommentar;
        /// <summary>
        /// Price info of the project-data kind, declared optional like the other children except
        /// Postnrdeler.
        /// </summary>
        protected NstPrisinfoProsjektdata m_Prisinfo;
        
        public NstPostProsessProsjektdata()
        {
            _elementName = "nstPostProsessProsjektdata";
            Init();
        }
        
        public NstPostProsessProsjektdata( string elementName)
        {
            _elementName = elementName;
            Init();
        }
        
        /// <summary>
        /// Postnrdeler is the only child that Init creates, because it is mandatory; the other
        /// children start null as in the Pristilbud variant.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_ID = "";
            m_Postnr = "";
            // An empty list named Postnrdeler is created up front, so a newly built post already
            // satisfies the mandatory element and the getter does not return null unless the field
            // is replaced.
            m_Postnrdeler = new NstPostnrdelListe( "Postnrdeler");
            m_Egenskaper = null;
            m_Kode = null;
            m_Tilleggskode = null;
            m_Overskrift = null;
            m_Tekst = null;
            m_Kommentar = null;
            m_InternKommentar = null;
            m_Prisinfo = null;
        }
        
        /// <summary>
        /// The constructor call runs Init, which creates an empty Postnrdeler; the next steps
        /// replace it with a clone of this object's list, or with null if this object's list is
        /// null.
        /// </summary>
        public override object Clone()
        {
            NstPostProsessProsjektdata newClone = new NstPostProsessProsjektdata( _elementName);
            newClone.m_ID = m_ID;
            newClone.m_Postnr = m_Postnr;
            // The null reset is needed because Init has just filled this field; without it a null
            // source list would leave the copy with an empty list instead.
            newClone.m_Postnrdeler = null;
            if (m_Postnrdeler != null)
            {
                newClone.m_Postnrdeler = (NstPostnrdelListe) m_Postnrdeler.Clone();
            }
            newClone.m_Egenskaper = null;
            if (m_Egenskaper != null)
            {
                newClone.m_Egenskaper = (NstEgenskapListe) m_Egenskaper.Clone();
            }
            newClone.m_Kode = null;
            if (m_Kode != null)
            {
                newClone.m_Kode = (NstKodeProsess) m_Kode.Clone();
            }
            newClone.m_Tilleggskode = null;
            if (m_Tilleggskode != null)
            {
                newClone.m_Tilleggskode = (NstTilleggskode) m_Tilleggskode.Clone();
            }
            newClone.m_Overskrift = null;
            if (m_Overskrift != null)
            {
                newClone.m_Overskrift = (NstTekst) m_Overskrift.Clone();
            }
            newClone.m_Tekst = null;
            if (m_Tekst != null)
            {
                newClone.m_Tekst = (NstTekst) m_Tekst.Clone();
            }
            newClone.m_Kommentar = null;
            if (m_Kommentar != null)
            {
                newClone.m_Kommentar = (NstTekst) m_Kommentar.Clone();
            }
            newClone.m_InternKommentar = null;
            if (m_InternKommentar != null)
            {
                newClone.m_InternKommentar = (NstTekst) m_InternKommentar.Clone();
            }
            newClone.m_Prisinfo = null;
            if (m_Prisinfo != null)
            {
                newClone.m_Prisinfo = (NstPrisinfoProsjektdata) m_Prisinfo.Clone();
            }
            return newClone;
        }

        protected override string TargetNamespace
        {
            get {
                return "http://www.standard.no/ns3459"; 
            }
        }

        [ElementInfoSeqPrimMndAttribute("ID", "http://www.standard.no/ns3459", null, Conversions.ConversionType.XmlString, null, WhitespaceUtils.WhitespaceRule.Collapse, "[0-9,A-F,a-f]{8}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{12}", -1, -1, "", "", "", "", -1 )]
        public string ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                value = WhitespaceUtils.Collapse(value);
                CheckElementRestriction(0, value);
                m_ID = value;
            }
        }
        
        [ElementInfoSeqPrimMndAttribute("Postnr", "http://www.standard.no/ns3459", null, Conversions.ConversionType.XmlString, null, WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1 )]
        public string Postnr
        {
            get
            {
                return m_Postnr;
            }
            set
            {
                value = WhitespaceUtils.Collapse(value);
                CheckElementRestriction(1, value);
                m_Postnr = value;
            }
        }
        
        /// <summary>
        /// Marked mandatory (SeqClsMnd), so the setter goes through Throw_IfPropertyIsNull and has
        /// no early return for null.
        /// </summary>
        [ElementInfoSeqClsMndAttribute("Postnrdeler", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstPostnrdelListe), true)]
        public NstPostnrdelListe Postnrdeler
        {
            get
            {
                return m_Postnrdeler;
            }
            set
            {
                // The null check comes before any other step; the following != null test only
                // guards SetElementName, and the field is still assigned afterwards.
                Throw_IfPropertyIsNull( value, "Postnrdeler");
                if (value != null)
                {
                    SetElementName( value, "Postnrdeler");
                };
                m_Postnrdeler = (NstPostnrdelListe)value;
            }
        }
        
        [ElementInfoSeqClsOptAttribute("Egenskaper", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstEgenskapListe))]
        public NstEgenskapListe Egenskaper
        {
            get
            {
                return m_Egenskaper;
            }
            set
            {
                if (value == null)
                {
                    m_Egenskaper = null;
                    return;
                }

                SetElementName( value, "Egenskaper");
                m_Egenskaper = (NstEgenskapListe)value;
            }
        }
        
        [ElementInfoSeqClsOptAttribute("Kode", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstKodeProsess))]
        public NstKodeProsess Kode
        {
            get
            {
                return m_Kode;
            }
            set
            {
                if (value == null)
                {
                    m_Kode = null;
                    return;
                }

                SetElementName( value, "Kode");
                m_Kode = (NstKodeProsess)value;
            }
        }
        
        [ElementInfoSeqClsOptAttribute("Tilleggskode", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstTilleggskode))]
        public NstTilleggskode Tilleggskode
        {
            get
            {
                return m_Tilleggskode;
            }
            set
            {
                if (value == null)
                {
                    m_Tilleggskode = null;
                    return;
                }

                SetElementName( value, "Tilleggskode");
                m_Tilleggskode = (NstTilleggskode)value;
            }
        }
        
        [ElementInfoSeqClsOptAttribute("Overskrift", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstTekst))]
        public NstTekst Overskrift
        {
            get
            {
                return m_Overskrift;
            }
            set
            {
                if (value == null)
                {
                    m_Overskrift = null;
                    return;
                }

                SetElementName( value, "Overskrift");
                m_Overskrift = (NstTekst)value;
            }
        }
        
        [ElementInfoSeqClsOptAttribute("Tekst", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstTekst))]
        public NstTekst Tekst
        {
            get
            {
                return m_Tekst;
            }
            set
            {
                if (value == null)
                {
                    m_Tekst = null;
                    return;
                }

                SetElementName( value, "Tekst");
                m_Tekst = (NstTekst)value;
            }
        }
        
        [ElementInfoSeqClsOptAttribute("Kommentar", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstTekst))]
        public NstTekst Kommentar
        {
            get
            {
                return m_Kommentar;
            }
            set
            {
                if (value == null)
                {
                    m_Kommentar = null;
                    return;
                }

                SetElementName( value, "Kommentar");
                m_Kommentar = (NstTekst)value;
            }
        }
        
        [ElementInfoSeqClsOptAttribute("InternKommentar", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstTekst))]
        public NstTekst InternKommentar
        {
            get
            {
                return m_InternKommentar;
            }
            set
            {
                if (value == null)
                {
                    m_InternKommentar = null;
                    return;
                }

                SetElementName( value, "InternKommentar");
                m_InternKommentar = (NstTekst)value;
            }
        }
        
        /// <summary>
        /// Optional price info of the project-data type; null clears it in the same way as the
        /// other optional children.
        /// </summary>
        [ElementInfoSeqClsOptAttribute("Prisinfo", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstPrisinfoProsjektdata))]
        public NstPrisinfoProsjektdata Prisinfo
        {
            get
            {
                return m_Prisinfo;
            }
            set
            {
                if (value == null)
                {
                    m_Prisinfo = null;
                    return;
                }

                SetElementName( value, "Prisinfo");
                m_Prisinfo = (NstPrisinfoProsjektdata)value;
            }
        }

        // Start requirements for InstPost
        public override string Namespace { get { return "http://www.standard.no/ns3459"; } }
        /// <summary>
        /// Same InstPost members as in NstPostProsessPristilbud, returning the shared namespace and
        /// this object.
        /// </summary>
        public override XmlObjectBase GetBase() { return this; }
        // End requirements for InstPost
    }
}

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
    /// <summary>
    /// Root element nstPrisforesporsel (price request): the mandatory Generelt section first, then
    /// exactly one project form chosen through NstPrisforesporsel_Choice; unlike the post classes
    /// it implements no InstPost.
    /// </summary>
    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.AllGroup, XmlObjectBase.XmlElementType.ComplexElement, "nstPrisforesporsel", "http://www.standard.no/ns3459", false, false, Conversions.ConversionType.CustomClass, null, false)]
    public class NstPrisforesporsel : XmlCommonBase
    {
        
        /// <summary>
        /// Both fields are created in Init and their setters reject null, so after construction
        /// neither is null unless Clone copies a null.
        /// </summary>
        protected NstGenerelt m_Generelt;
        /// <summary>
        /// Holds the choice group rather than a direct child element; which project alternative is
        /// present is recorded inside this object.
        /// </summary>
        protected NstPrisforesporsel_Choice m_NstPrisforesporsel_Choice;
        
        public NstPrisforesporsel()
        {
            _elementName = "nstPrisforesporsel";
            Init();
        }
        
        public NstPrisforesporsel( string elementName)
        {
            _elementName = elementName;
            Init();
        }
        
        /// <summary>
        /// Both mandatory parts are built at once: Generelt under its element name, and the choice
        /// group under its own group name nstPrisforesporsel_Choice.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Generelt = new NstGenerelt( "Generelt");
            m_NstPrisforesporsel_Choice = new NstPrisforesporsel_Choice( "nstPrisforesporsel_Choice");
        }
        
        /// <summary>
        /// The constructor's Init creates a new Generelt and a new choice group, and the clones of
        /// this object's parts then replace them; a null part in the source becomes null in the
        /// copy.
        /// </summary>
        public override object Clone()
        {
            NstPrisforesporsel newClone = new NstPrisforesporsel( _elementName);
            newClone.m_Generelt = null;
            if (m_Generelt != null)
            {
                newClone.m_Generelt = (NstGenerelt) m_Generelt.Clone();
            }
            newClone.m_NstPrisforesporsel_Choice = null;
            if (m_NstPrisforesporsel_Choice != null)
            {
                newClone.m_NstPrisforesporsel_Choice = (NstPrisforesporsel_Choice) m_NstPrisforesporsel_Choice.Clone();
            }
            return newClone;
        }
        
        protected override string TargetNamespace
        {
            get {
                return "http://www.standard.no/ns3459"; 
            }
        }
        
        [ElementInfoSeqClsMndAttribute("Generelt", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstGenerelt), true)]
        public NstGenerelt Generelt
        {
            get
            {
                return m_Generelt;
            }
            set
            {
                Throw_IfPropertyIsNull( value, "Generelt");
                if (value != null)
                {
                    SetElementName( value, "Generelt");
                };
                m_Generelt = (NstGenerelt)value;
            }
        }

        /// <summary>
        /// The attribute marks this as a ChoiceGroup with an empty namespace, not as a named
        /// element, so it is stored without a SetElementName call, unlike Generelt.
        /// </summary>
        [ElementInfoSeqClsMndAttribute("nstPrisforesporsel_Choice", "", XmlObjectBase.XmlElementType.ChoiceGroup, typeof(NstPrisforesporsel_Choice), false)]
        public NstPrisforesporsel_Choice NstPrisforesporsel_Choice
        {
            get
            {
                return m_NstPrisforesporsel_Choice;
            }
            set
            {
                Throw_IfPropertyIsNull( value, "nstPrisforesporsel_Choice");
                // Stored after the null check with whatever element name the group object already
                // has.
                m_NstPrisforesporsel_Choice = (NstPrisforesporsel_Choice)value;
            }
        }

        public override string Namespace { get { return "http://www.standard.no/ns3459"; } }
        public override XmlObjectBase GetBase() { return this; }
    }
}

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
    /// <summary>
    /// Choice group with two alternatives, ProsjektNS and ProsjektProsess; at most one is set at a
    /// time, and _validElement records which one.
    /// </summary>
    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.ChoiceGroup, XmlObjectBase.XmlElementType.ChoiceGroup, "nstPrisforesporsel_Choice", "http://www.standard.no/ns3459", false, false, Conversions.ConversionType.CustomClass, null, false)]
    public class NstPrisforesporsel_Choice : XmlCommonBase
    {
        
        protected NstProsjektNSPrisforesporsel m_ProsjektNS;
        protected NstProsjektProsessPrisforesporsel m_ProsjektProsess;
        /// <summary>
        /// Name of the alternative now selected: "" after Init or after either setter is given
        /// null, otherwise "ProsjektNS" or "ProsjektProsess".
        /// </summary>
        protected string _validElement;
        
        public NstPrisforesporsel_Choice()
        {
            _elementName = "nstPrisforesporsel_Choice";
            Init();
        }
        
        public NstPrisforesporsel_Choice( string elementName)
        {
            _elementName = elementName;
            Init();
        }
        
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_ProsjektNS = null;
            m_ProsjektProsess = null;
            _validElement = "";
        }
        
        /// <summary>
        /// Both setters call this first, which keeps the choice exclusive: setting ProsjektNS and
        /// then ProsjektProsess leaves ProsjektNS null and _validElement equal to
        /// "ProsjektProsess".
        /// </summary>
        protected void ClearChoice(string selectedElement)
        {
            m_ProsjektNS = null;
            m_ProsjektProsess = null;
            _validElement = selectedElement;
        }

        /// <summary>
        /// Both alternatives are copied by value through their own Clone, and _validElement is
        /// copied too, so the copy reports the same selected element as the source.
        /// </summary>
        public override object Clone()
        {
            NstPrisforesporsel_Choice newClone = new NstPrisforesporsel_Choice( _elementName);
            newClone.m_ProsjektNS = null;
            if (m_ProsjektNS != null)
            {
                newClone.m_ProsjektNS = (NstProsjektNSPrisforesporsel) m_ProsjektNS.Clone();
            }
            newClone.m_ProsjektProsess = null;
            if (m_ProsjektProsess != null)
            {
                newClone.m_ProsjektProsess = (NstProsjektProsessPrisforesporsel) m_ProsjektProsess.Clone();
            }
            // Copied by value so that ChoiceSelectedElement on the clone agrees with the
            // alternative that was cloned.
            newClone._validElement = _validElement;
            return newClone;
        }
        
        protected override string TargetNamespace
        {
            get {
                return "http://www.standard.no/ns3459";
            }
        }
        
        /// <summary>
        /// Setting this alternative also discards any ProsjektProsess, because ClearChoice runs
        /// before the new value is stored.
        /// </summary>
        [ElementInfoChoiceClsOptAttribute("ProsjektNS", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstProsjektNSPrisforesporsel))]
        public NstProsjektNSPrisforesporsel ProsjektNS
        {
            get
            {
                return m_ProsjektNS;
            }
            set
            {
                // A null value selects nothing: ClearChoice sets _validElement to "", and the
                // branch below leaves the field null, so assigning null clears both alternatives.
                ClearChoice( value == null ? "" : "ProsjektNS");
                if (value == null)
                {
                    m_ProsjektNS = null;
                    return;
                }
                SetElementName( value, "ProsjektNS");

                m_ProsjektNS = (NstProsjektNSPrisforesporsel)value;
            }
        }
        
        /// <summary>
        /// The mirror of ProsjektNS: assigning it drops any ProsjektNS and records
        /// "ProsjektProsess" as the selected element.
        /// </summary>
        [ElementInfoChoiceClsOptAttribute("ProsjektProsess", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ComplexElement, typeof(NstProsjektProsessPrisforesporsel))]
        public NstProsjektProsessPrisforesporsel ProsjektProsess
        {
            get
            {
                return m_ProsjektProsess;
            }
            set
            {
                // The clearing comes before the null test, so even assigning null here wipes a
                // ProsjektNS that was set earlier.
                ClearChoice( value == null ? "" : "ProsjektProsess");
                if (value == null)
                {
                    m_ProsjektProsess = null;
                    return;
                }
                SetElementName( value, "ProsjektProsess");

                m_ProsjektProsess = (NstProsjektProsessPrisforesporsel)value;
            }
        }
        
        /// <summary>
        /// Gets the candidate element name for the choice
        /// </summary>
        public string ChoiceSelectedElement
        {
             // Returns the value that ClearChoice last stored, "" when no alternative is set; it
             // is read-only and can change only through the two alternative setters.
             get
             {
                return _validElement;
             }
        }

        public override string Namespace { get { return "http://www.standard.no/ns3459"; } }
        public override XmlObjectBase GetBase() { return this; }
    }
}
