/*
 * Four explicit states, from in progress (0) to decision needed (3).
 */
namespace CyteTro.WebAccess.Web.Helpers
{
    public enum FinishState
    {
        InProgress = 0,
        Finished = 1,
        Error = 2,
        DecisionNeeded = 3
    }
}
