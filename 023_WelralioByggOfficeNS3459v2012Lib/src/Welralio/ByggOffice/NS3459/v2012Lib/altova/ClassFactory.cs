/*
 * Empty subclass of ClassFactoryBase; it adds no members of its own.
 */
using System.Xml.Schema;
using LiquidTechnologies.Runtime.Net40;
using Welralio.ByggOffice.NS3459.v2012Lib;

namespace Welralio.ByggOffice.NS3459.v2012Lib.altova
{
	public class ClassFactory : LiquidTechnologies.Runtime.Net40.ClassFactoryBase
	{
	}
}
