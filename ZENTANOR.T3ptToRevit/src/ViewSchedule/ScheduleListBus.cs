/*
 * Declares an internal class with no members in this namespace.
 */
namespace ZENTANOR.T3ptToRevit.ViewSchedule
{
    class ScheduleListBus
    {
    }
}
