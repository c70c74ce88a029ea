using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("MessageDataManagement")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCopyright("Pelnenia")]
[assembly: AssemblyProduct("MessageDataManagement")]

[assembly: AssemblyVersion("1.0.0.0")]
