/*
 * Declares an empty internal class that has no members and no behavior.
 */
using System.Windows.Forms;
using TA.TaskMigration;



internal class ILLicenseModule 
{ }
