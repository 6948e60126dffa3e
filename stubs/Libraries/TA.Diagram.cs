// Stand-in for the product's diagram library: only the namespace TA.Diagram is imported, so it holds one placeholder.
namespace TA.Diagram
{
    /// <summary>
    /// Placeholder that makes the namespace visible.
    /// </summary>
    public static class TADiagramNamespacePlaceholder
    {
    }
}
