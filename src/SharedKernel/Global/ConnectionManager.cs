/*
 * Holds the branch and branch-log connection strings as process-wide, settable static state.
 */
namespace SharedKernel.Global
{
    public static class ConnectionManager
    {
        public static string BranchConnectionString { get; set; }
        public static string BranchLogConnectionString { get; set; }
    }
}
