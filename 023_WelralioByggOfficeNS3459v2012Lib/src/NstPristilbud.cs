/*
 * Pairs a mandatory Generelt element with a mandatory choice object as the content of the
 * nstPristilbud element. Init, run by both constructors, creates both children, so neither is null
 * on a new instance. Their setters reject null through Throw_IfPropertyIsNull, and Clone
 * deep-copies whichever children are present.
 */
using System;

using LiquidTechnologies.Runtime.Net40;
using System.Xml.Serialization;
using System.Net.Cache;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.none, XmlObjectBase.XmlElementType.UseClassElement,
                            "nstPristilbud", "http://www.standard.no/ns3459",
                            false, false, Conversions.ConversionType.None, null, false)]
    public class NstPristilbud : XmlCommonBase
    {
        
        #region Private Fields for Properties on this class

        protected NstGenerelt         m_Generelt;

        protected NstPristilbud_Choice   m_NstPristilbud_Choice;

        #endregion

        #region Constructors and methods to initialise the Properties

        public NstPristilbud() 
        {
            _elementName = "nstPristilbud";
            this.Init();
        }

        public NstPristilbud(string elementName)
        {
            _elementName = elementName;
            this.Init();
        }

        protected override void Init()
        {
                Registration.iRegistrationIndicator = 0;

// Both mandatory children exist from construction. The choice gets its element name only here,
// because its setter never renames it.
m_Generelt                    = new NstGenerelt("Generelt");
m_NstPristilbud_Choice                    = new NstPristilbud_Choice("nstPristilbud_Choice");

}
        /// <summary>
        /// Each child is replaced by its own Clone, and a null child stays null in the copy.
        /// </summary>
        public override Object Clone()
        {
            NstPristilbud oclone = new NstPristilbud(this._elementName);

oclone.m_Generelt = null;
    
if (m_Generelt != null)
    oclone.m_Generelt = (NstGenerelt)m_Generelt.Clone();

    
oclone.m_NstPristilbud_Choice = null;
    
if (m_NstPristilbud_Choice != null)
    oclone.m_NstPristilbud_Choice = (NstPristilbud_Choice)m_NstPristilbud_Choice.Clone();

return oclone;
}
        #endregion
        #region Implementation of the LiquidTech interface

        protected override string TargetNamespace { get { return "http://www.standard.no/ns3459"; } }
        
        #endregion
        #region Public Properties for the class NstPristilbud
        
        
        [ElementInfoSeqClsMndAttribute("Generelt", "http://www.standard.no/ns3459", 
                                    XmlObjectBase.XmlElementType.UseClassElement, typeof(NstGenerelt), true)]		
        public NstGenerelt  Generelt
        {
            get
            {
                return m_Generelt;
            }
            set
            {
                // Throw_IfPropertyIsNull receives the element name before the null test. A
                // non-null value is then passed to SetElementName with "Generelt" before it is
                // stored.
                this.Throw_IfPropertyIsNull(value, "Generelt");
                 
                if (value != null)
                    this.SetElementName(value, "Generelt");
                
                m_Generelt= value;
            }
        }
        
        /// <summary>
        /// Declared with an empty namespace and UseDontCareElement. Its setter stores the value
        /// without calling SetElementName, so this class does not rename it.
        /// </summary>
        [ElementInfoSeqClsMndAttribute("nstPristilbud_Choice", "", 
                                    XmlObjectBase.XmlElementType.UseDontCareElement, typeof(NstPristilbud_Choice), false)]		
        public NstPristilbud_Choice   NstPristilbud_Choice
        {
            get
            {
                return m_NstPristilbud_Choice;
            }
            set
            {
                this.Throw_IfPropertyIsNull(value, "nstPristilbud_Choice");
                

                m_NstPristilbud_Choice= value;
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
