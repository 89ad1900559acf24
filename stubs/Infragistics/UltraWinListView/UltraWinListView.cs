// Stand-in for the Infragistics.Win.UltraWinListView namespace: a part imports it without using any of its types,
// so only the namespace is declared here.
namespace Infragistics.Win.UltraWinListView
{
    internal static class NamespaceAnchor { }
}
