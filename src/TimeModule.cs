/*
 * Implements ITimeService, which declares no members.
 */
namespace Root
{
    public class TimeModule : ITimeService
    {
    }
}
