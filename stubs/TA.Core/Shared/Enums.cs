// Stand-in for the product's core library: the shared enums (TA.Core.Shared.Enums).
namespace TA.Core.Shared.Enums
{
    public enum TaskTypes { General, Workflow, RunSuite, MatchRunSuite }

    public enum TaskOpenModes { InMemory }

    public enum WindowStates { Normal, Normalized, Minimized, Maximized }

    public enum ProductTypes { MigrationUtility, TaskAutomation }

    public enum CertificateTypes { Full, Vendor }
}
