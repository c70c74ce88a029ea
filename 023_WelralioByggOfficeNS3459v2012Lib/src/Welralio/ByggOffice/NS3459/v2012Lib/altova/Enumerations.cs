/*
 * Declares an empty Enumerations class that holds no value lists.
 */
namespace Welralio.ByggOffice.NS3459.v2012Lib.altova {
	using LiquidTechnologies.Runtime.Net40;
public class Enumerations {
} // altova.Enumerations
} // Welralio.ByggOffice.NS3459.v2012Lib.altova
