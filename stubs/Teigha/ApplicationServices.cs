// Stand-in for Teigha.ApplicationServices (the CAD drawing engine's application namespace):
// the project names the namespace and calls none of its members.
namespace Teigha.ApplicationServices
{
    internal static class NamespaceMarker { }
}
