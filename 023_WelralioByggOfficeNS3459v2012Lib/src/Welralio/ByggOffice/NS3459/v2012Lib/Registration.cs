/*
 * Sets process-wide serialization defaults once, through a static field initializer that runs when
 * the class is first touched. RegisterLicense registers the library for the schema and then
 * configures XmlSerializationContext.Default: XSD schema type, the default namespace, prefix
 * aliases, a schemaLocation attribute on the root element, and tolerance of unknown attributes and
 * elements when reading.
 */
namespace Welralio.ByggOffice.NS3459.v2012Lib {
	using LiquidTechnologies.Runtime.Net40;

	class Registration {
		public static int iRegistrationIndicator = RegisterLicense();
		static int RegisterLicense() {
			XmlObjectBase.Register("Example Licensee (1 * Developer Edition)", "ns3459-2012.xsd", "LICENSE_KEY_PLACEHOLDER");
			XmlSerializationContext.Default.SchemaType = SchemaType.XSD;
			XmlSerializationContext.Default.DefaultNamespaceURI = "http://www.standard.no/ns3459";
			XmlSerializationContext.Default.NamespaceAliases.Add ("xsi", "http://www.w3.org/2001/XMLSchema-instance");
			XmlSerializationContext.Default.NamespaceAliases.Add ("altova", "http://www.altova.com/xml-schema-extensions");
			XmlSerializationContext.Default.NamespaceAliases.Add ("ByggOffice", "http://www.vendor.example/ns3459");
			XmlSerializationContext.Default.AdditionalRootAttributes.Add ("schemaLocation", "http://www.standard.no/ns3459 http://www.standard.no/ns3459/ns3459-2012.xsd", "http://www.w3.org/2001/XMLSchema-instance");
			// Optional attributes that still hold their default value are not written out.
			XmlSerializationContext.Default.NoOptionalAttributeDefaultOutput = true;
			XmlSerializationContext.Default.IgnoreUnknownAttributes = true;
			XmlSerializationContext.Default.IgnoreUnknownElements = true;
			return 1;
		}	
	}
}
namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
	using LiquidTechnologies.Runtime.Net40;

	/// <summary>
	/// Abstract class that all XML wrapper classes extend
	/// </summary>
	public abstract class XmlCommonBase : XmlGeneratedClass {
		protected XmlCommonBase () : base () { }
	}
}
