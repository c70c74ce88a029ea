using System;
using LiquidTechnologies.Runtime.Net40;
using LiquidTechnologies.Runtime.Net40.Conversions;
using static LiquidTechnologies.Runtime.Net40.WhitespaceUtils;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
/// <summary>
/// A part item holding mandatory text and code, headings, two child collections, a required choice
/// child, and two optional strings whose flags record whether they hold a value.
/// </summary>
[XmlObjectInfo((LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType)0, (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, "nstDelpost", "http://www.standard.no/ns3459", false, false, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)0, (string)null, false)]
public class NstDelpost : XmlCommonBase
{
    #region Member Variables
  
    /// <summary>
    /// Both start as "" from Init; their setters store the whitespace-collapsed form.
    /// </summary>
    protected string m_Tekst;
    protected string m_Kode;

    /// <summary>
    /// Headings are kept as plain strings, so Clone can copy entries as they are, since strings are
    /// immutable.
    /// </summary>
    protected XmlSimpleTypeCollection<string> m_Overskrift;
    protected XmlObjectCollection<NstMatrisevalgDelpost> m_Matrisevalg;
    protected XmlObjectCollection<NstStikkordvalg> m_Stikkordvalg;
    /// <summary>
    /// Created in Init, and the public setter rejects null, so callers normally find a choice
    /// object here.
    /// </summary>
    protected NstDelpost_Choice m_NstDelpost_Choice;
    /// <summary>
    /// Paired with m_Mengderegel: while false, the Mengderegel getter throws. It becomes true
    /// through the Mengderegel setter or IsValidMengderegel.
    /// </summary>
    protected bool m_IsValidMengderegel;

    protected string m_Mengderegel;
    /// <summary>
    /// Paired with m_Enhet in the same way as the Mengderegel flag.
    /// </summary>
    protected bool m_IsValidEnhet;

    protected string m_Enhet;
    #endregion


    #region Public Methods
    /// <summary>
    /// The other constructor accepts any element name, which Clone uses so the copy keeps the
    /// source's name.
    /// </summary>
    public NstDelpost()
    {
        _elementName = "nstDelpost";
        Init();
    }

    public NstDelpost(string elementName)
    {
        _elementName = elementName;
        Init();
    }

    /// <summary>
    /// Fields are assigned directly here, bypassing the setters' whitespace handling and
    /// restriction checks, so Kode starts as "" without being checked.
    /// </summary>
    protected override void Init()
    {
        Registration.iRegistrationIndicator = 0;
        m_Tekst = "";
        m_Kode = "";

        m_Overskrift = new XmlSimpleTypeCollection<string>("Overskrift", "http://www.standard.no/ns3459", (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)23, 1, -1, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, new LiquidTechnologies.Runtime.Net40.PrimitiveRestrictions("", 1, -1, "", "", "", "", -1));
        m_Matrisevalg = new XmlObjectCollection<NstMatrisevalgDelpost>("Matrisevalg", "http://www.standard.no/ns3459", 0, -1, false);
        m_Stikkordvalg = new XmlObjectCollection<NstStikkordvalg>("Stikkordvalg", "http://www.standard.no/ns3459", 0, -1, false);
        m_NstDelpost_Choice = new NstDelpost_Choice("nstDelpost_Choice");

        m_Mengderegel = "";
        m_IsValidMengderegel = false;
        m_Enhet = "";
        m_IsValidEnhet = false;
    }

    /// <summary>
    /// Strings and flags are copied by value and headings entry by entry. Each Matrisevalg,
    /// Stikkordvalg and choice object is copied through its own Clone, so the two objects share no
    /// children.
    /// </summary>
    public override Object Clone()
    {
        NstDelpost c = new NstDelpost(_elementName);
        c.m_Tekst = m_Tekst;
        c.m_Kode = m_Kode;

        foreach(string li in m_Overskrift)
        {
            c.m_Overskrift.Add(li);
        }

        foreach(NstMatrisevalgDelpost li in m_Matrisevalg)
        {
            c.m_Matrisevalg.Add((NstMatrisevalgDelpost)li.Clone());
        }

        foreach(NstStikkordvalg li in m_Stikkordvalg)
        {
            c.m_Stikkordvalg.Add((NstStikkordvalg)li.Clone());
        }

        // Starting from null replaces the choice object that the copy's Init created, so a source
        // without a choice yields a copy without one.
        c.m_NstDelpost_Choice = null;
        if(m_NstDelpost_Choice != null)
        {
            c.m_NstDelpost_Choice = (NstDelpost_Choice)m_NstDelpost_Choice.Clone();
        }
        c.m_Mengderegel = m_Mengderegel;
        c.m_IsValidMengderegel = m_IsValidMengderegel;
        c.m_Enhet = m_Enhet;
        c.m_IsValidEnhet = m_IsValidEnhet;
        return c;
    }

    protected override string TargetNamespace
    {
        get
        {
            return "http://www.standard.no/ns3459";
        }
    }

    [ElementInfoSeqPrimMnd("Tekst", "http://www.standard.no/ns3459", null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)23, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "", -1, -1, "", "", "", "", -1)]
    public string Tekst
    {
        get
        {
            return m_Tekst;
        }
        set
        {
            // Collapse follows the XML Schema rule: tabs and line breaks become spaces, runs of
            // spaces shrink to one, and the ends are trimmed, so " a\t\tb " is stored as "a b".
            // Unlike Kode, no restriction check follows.
            value = WhitespaceUtils.Collapse(value);
            m_Tekst = value;
        }
    }//Method
    
    [ElementInfoSeqPrimMnd("Kode", "http://www.standard.no/ns3459", null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)23, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "", 1, -1, "", "", "", "", -1)]
    public string Kode
    {
        get
        {
            return m_Kode;
        }
        set
        {
            value = WhitespaceUtils.Collapse(value);
            // The check sees the collapsed form that will be stored. If it throws, m_Kode keeps
            // its old value because the assignment comes after it.
            CheckElementRestriction(1, value);
            m_Kode = value;
        }
    }//Method

    /// <summary>
    /// Read-only: callers add or remove headings in place on the collection that Init created.
    /// </summary>
    [ElementInfoSeqPrimCol("Overskrift", "http://www.standard.no/ns3459")]
    public XmlSimpleTypeCollection<string> Overskrift
    {
        get
        {
            return m_Overskrift;
        }
    }//Method
   
    [ElementInfoSeqClsCol("Matrisevalg", "http://www.standard.no/ns3459", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0)]
    public XmlObjectCollection<NstMatrisevalgDelpost> Matrisevalg
    {
        get
        {
            return m_Matrisevalg;
        }
    }//Method

    [ElementInfoSeqClsCol("Stikkordvalg", "http://www.standard.no/ns3459", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0)]
    public XmlObjectCollection<NstStikkordvalg> Stikkordvalg
    {
        get
        {
            return m_Stikkordvalg;
        }
    }//Method

    [ElementInfoSeqClsMnd("nstDelpost_Choice", "", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)1, typeof(NstDelpost_Choice), false)]
    public NstDelpost_Choice NstDelpost_Choice
    {
        get
        {
            return m_NstDelpost_Choice;
        }
        set
        {
            // A null value is rejected before assignment, so the required choice child cannot be
            // removed through this property.
            Throw_IfPropertyIsNull(value, "nstDelpost_Choice");
            m_NstDelpost_Choice = value;
        }
    }//Method

    [ElementInfoSeqPrimOptAttribute("Mengderegel", "http://www.standard.no/ns3459", "IsValidMengderegel", null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)23, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "", 1, -1, "", "", "", "", -1)]
    public string Mengderegel
    {
        get
        {
            // Reading before a value is set, or after the flag is switched off, throws instead of
            // returning the stored "".
            if(!m_IsValidMengderegel)
            {
                throw new LtInvalidStateException("The Property Mengderegel is not valid. Set MengderegelValid = true");
            }
            return m_Mengderegel;
        }
        set
        {
            // The value is collapsed before the restriction check, as Kode does, so whitespace-only
            // input becomes "" and fails the minimum length of 1.
            value = WhitespaceUtils.Collapse(value);
            CheckElementRestriction(6, value);
            // The flag is raised only after the check, so a value rejected by a throwing check
            // leaves both the flag and the text as they were.
            m_IsValidMengderegel = true;
            m_Mengderegel = value;
        }
    }//Method

    public bool IsValidMengderegel
    {
        get
        {
            return m_IsValidMengderegel;
        }
        set
        {
            // Only a real change acts. The stored value is first reset to "", and then the flag
            // takes the requested state.
            // Switching on therefore leaves Mengderegel as "", and switching off discards the old
            // text.
            if(value != m_IsValidMengderegel)
            {
                m_Mengderegel = "";
                m_IsValidMengderegel = value;
            }
        }
    }//Method


    [ElementInfoSeqPrimOptAttribute("Enhet", "http://www.standard.no/ns3459", "IsValidEnhet", null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)23, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "", 1, -1, "", "", "", "", -1)]
    public string Enhet
    {
        get
        {
            // Guarded like Mengderegel: the stored "" is never returned while the flag is off.
            if(!m_IsValidEnhet)
            {
                throw new LtInvalidStateException("The Property Enhet is not valid. Set EnhetValid = true");
            }
            return m_Enhet;
        }
        set
        {
            // Restriction index 7 is checked after collapsing, as with Mengderegel.
            value = WhitespaceUtils.Collapse(value);
            CheckElementRestriction(7, value);
            m_IsValidEnhet = true;
            m_Enhet = value;
        }
    }//Method

    public bool IsValidEnhet
    {
        get
        {
            return m_IsValidEnhet;
        }
        set
        {
            // Same pattern as IsValidMengderegel: the stored value is reset to ""
            // before the flag takes the requested state.
            if(value != m_IsValidEnhet)
            {
                m_Enhet = "";
                m_IsValidEnhet = value;
            }
        }
    }//Method


    public override string Namespace { get { return "http://www.standard.no/ns3459";} }
    public override XmlObjectBase GetBase() { return this;}
	#endregion//Methods

}//Class
}//Namespace


namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
/// <summary>
/// Holds at most one of two alternative children. ChoiceSelectedElement names the arm that is set,
/// or is "" when neither is.
/// </summary>
[XmlObjectInfo((LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType)1, (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)1, "nstDelpost_Choice", "http://www.standard.no/ns3459", false, false, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)0, (string)null, false)]
public class NstDelpost_Choice : XmlCommonBase
{
    #region Member Variables
  
    protected NstAndreKravNei m_AndreKravNei;
    protected NstAndreKravJa m_AndreKravJa;

    /// <summary>
    /// Holds "AndreKravNei", "AndreKravJa" or "". The setters change it only through ClearChoice,
    /// together with the two arm fields.
    /// </summary>
    protected string _validElement;
    #endregion


    #region Public Methods
    public NstDelpost_Choice()
    {
        _elementName = "nstDelpost_Choice";
        Init();
    }

    public NstDelpost_Choice(string elementName)
    {
        _elementName = elementName;
        Init();
    }

    protected override void Init()
    {
        Registration.iRegistrationIndicator = 0;
        m_AndreKravNei = null;
        m_AndreKravJa = null;
        _validElement = "";
    }

    /// <summary>
    /// Nulls both arms before a setter stores its own, which keeps at most one arm set. For
    /// example, after AndreKravJa = x, setting AndreKravNei = y leaves AndreKravJa null and
    /// ChoiceSelectedElement as "AndreKravNei".
    /// </summary>
    protected void ClearChoice(string selectedElement)
    {
		m_AndreKravNei = null;
		m_AndreKravJa = null;

        _validElement = selectedElement;
    }

    public override Object Clone()
    {
        NstDelpost_Choice c = new NstDelpost_Choice(_elementName);
        c.m_AndreKravNei = null;
        if(m_AndreKravNei != null)
        {
            c.m_AndreKravNei = (NstAndreKravNei)m_AndreKravNei.Clone();
        }
        c.m_AndreKravJa = null;
        if(m_AndreKravJa != null)
        {
            c.m_AndreKravJa = (NstAndreKravJa)m_AndreKravJa.Clone();
        }
        c._validElement = _validElement;
        return c;
    }

    protected override string TargetNamespace
    {
        get
        {
            return "http://www.standard.no/ns3459";
        }
    }

    [ElementInfoChoiceClsOpt("AndreKravNei", "http://www.standard.no/ns3459", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(NstAndreKravNei))]
    public NstAndreKravNei AndreKravNei
    {
        get
        {
            return m_AndreKravNei;
        }
        set
        {
            // Setting null here also clears AndreKravJa, because ClearChoice empties both arms and
            // records "".
            ClearChoice(value == null?"":"AndreKravNei");
            if(value == null)
            {
                m_AndreKravNei = null;
            }
            else
            {
                // The child is given this arm's element name before it is stored.
                SetElementName(value, "AndreKravNei");
                m_AndreKravNei = value;
            }
        }
    }//Method
    
    [ElementInfoChoiceClsOpt("AndreKravJa", "http://www.standard.no/ns3459", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(NstAndreKravJa))]
    public NstAndreKravJa AndreKravJa
    {
        get
        {
            return m_AndreKravJa;
        }
        set
        {
            // Mirrors AndreKravNei: choosing this arm drops the other, and assigning null clears
            // both.
            ClearChoice(value == null?"":"AndreKravJa");
            if(value == null)
            {
                m_AndreKravJa = null;
            }
            else
            {
                SetElementName(value, "AndreKravJa");
                m_AndreKravJa = value;
            }
        }
    }//Method
    /// <summary>
    /// Read-only; it changes only through Init, ClearChoice and Clone.
    /// </summary>
    public string ChoiceSelectedElement {
     get {return _validElement;}
    }


    public override string Namespace { get { return "http://www.standard.no/ns3459";} }
    public override XmlObjectBase GetBase() { return this;}
	#endregion//Methods

}//Class
}//Namespace



namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
/// <summary>
/// A name/value pair: the name is whitespace-collapsed before its check, while the value keeps its
/// whitespace exactly.
/// </summary>
[XmlObjectInfo((LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType)0, (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, "nstEgenskap", "http://www.standard.no/ns3459", true, false, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)0, (string)null, false)]
public class NstEgenskap : XmlCommonBase
{
    #region Member Variables
  
    protected string m_Navn;
    protected string m_Verdi;
    #endregion


    #region Public Methods
    public NstEgenskap()
    {
        _elementName = "nstEgenskap";
        Init();
    }

    public NstEgenskap(string elementName)
    {
        _elementName = elementName;
        Init();
    }

    protected override void Init()
    {
        Registration.iRegistrationIndicator = 0;
        m_Navn = "";
        m_Verdi = "";
    }

    public override Object Clone()
    {
        NstEgenskap c = new NstEgenskap(_elementName);
        c.m_Navn = m_Navn;
        c.m_Verdi = m_Verdi;
        return c;
    }

    protected override string TargetNamespace
    {
        get
        {
            return "http://www.standard.no/ns3459";
        }
    }

    [ElementInfoSeqPrimMnd("Navn", "http://www.standard.no/ns3459", null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)23, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "", 1, -1, "", "", "", "", -1)]
    public string Navn
    {
        get
        {
            return m_Navn;
        }
        set
        {
            // For example, "  max   load " becomes "max load" before the restriction check and
            // storage.
            value = WhitespaceUtils.Collapse(value);
            CheckElementRestriction(0, value);
            m_Navn = value;
        }
    }//Method
    
    [ElementInfoSeqPrimMnd("Verdi", "http://www.standard.no/ns3459", null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)23, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)1, "", 1, -1, "", "", "", "", -1)]
    public string Verdi
    {
        get
        {
            return m_Verdi;
        }
        set
        {
            // Preserve keeps spaces, tabs and line breaks as given, so "  a  b " is checked and
            // stored unchanged, unlike Navn.
            value = WhitespaceUtils.Preserve(value);
            CheckElementRestriction(1, value);
            m_Verdi = value;
        }
    }//Method
    

    public override string Namespace { get { return "http://www.standard.no/ns3459";} }
    public override XmlObjectBase GetBase() { return this;}
	#endregion//Methods

}//Class
}//Namespace


namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
/// <summary>
/// A list of name/value pairs held in a single collection of NstEgenskap objects.
/// </summary>
[XmlObjectInfo((LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType)0, (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, "nstEgenskapListe", "http://www.standard.no/ns3459", true, false, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)0, (string)null, false)]
public class NstEgenskapListe : XmlCommonBase
{
    #region Member Variables
  
    protected XmlObjectCollection<NstEgenskap> m_Egenskap;
    #endregion


    #region Public Methods
    public NstEgenskapListe()
    {
        _elementName = "nstEgenskapListe";
        Init();
    }

    public NstEgenskapListe(string elementName)
    {
        _elementName = elementName;
        Init();
    }

    protected override void Init()
    {
        Registration.iRegistrationIndicator = 0;
        // A fresh collection is built for each object, so Clone gets an empty one from the new
        // copy's Init before adding entries.
        m_Egenskap = new XmlObjectCollection<NstEgenskap>("Egenskap", "http://www.standard.no/ns3459", 1, -1, false);
    }

    public override Object Clone()
    {
        NstEgenskapListe c = new NstEgenskapListe(_elementName);
        foreach(NstEgenskap li in m_Egenskap)
        {
            // Each entry is cloned rather than shared, so editing a pair in one list does not
            // affect the other.
            c.m_Egenskap.Add((NstEgenskap)li.Clone());
        }
        return c;
    }

    protected override string TargetNamespace
    {
        get
        {
            return "http://www.standard.no/ns3459";
        }
    }

    [ElementInfoSeqClsCol("Egenskap", "http://www.standard.no/ns3459", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0)]
    public XmlObjectCollection<NstEgenskap> Egenskap
    {
        get
        {
            return m_Egenskap;
        }
    }//Method


    public override string Namespace { get { return "http://www.standard.no/ns3459";} }
    public override XmlObjectBase GetBase() { return this;}
	#endregion//Methods

}//Class
}//Namespace
