/*
 * Holds the dashboard service name as a compile-time string constant.
 */
namespace Dalrovik.Beast.Dashboard
{
    public static class dashboardConstants
    {
        public const string DashboardServiceName = "dashboard";
    }
}
