// Stand-in for the Infragistics.Win.AppStyling namespace: a part imports it without using any of its types, so only
// the namespace is declared here.
namespace Infragistics.Win.AppStyling
{
    internal static class NamespaceAnchor { }
}
