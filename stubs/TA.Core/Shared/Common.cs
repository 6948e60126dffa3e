// Stand-in for the product's core library: start-up settings (TA.Core.Shared) and placeholders for namespaces that callers import but do not use.
using TA.Core.Shared.Enums;

namespace TA.Core.Shared
{
    /// <summary>
    /// Records the values the core is started with. No licence or key logic.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Name of the product.
        /// </summary>
        public static string ProductName => "Task Automation";

        /// <summary>
        /// The five values of the last Initialize call, in the order given; null before any call.
        /// </summary>
        public static object[] InitializeArguments { get; private set; }

        /// <summary>
        /// Records the values as given and returns.
        /// </summary>
        public static void Initialize(string first, string second, string third, ProductTypes productType, CertificateTypes certificateType) => InitializeArguments = new object[] { first, second, third, productType, certificateType };
    }
}

namespace TA.Core
{
    /// <summary>
    /// Placeholder so the namespace exists in the assembly.
    /// </summary>
    public static class CoreNamespaceAnchor
    {
    }
}

namespace TA.Core.Shared.Interfaces
{
    /// <summary>
    /// Placeholder so the namespace exists in the assembly.
    /// </summary>
    public static class SharedInterfacesNamespaceAnchor
    {
    }
}
