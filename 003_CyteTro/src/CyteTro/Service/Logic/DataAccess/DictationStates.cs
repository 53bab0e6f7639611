namespace CyteTro.Service.Logic.DataAccess
{
    /// <summary>
    /// The values that SearchDictation.StateGroup gives.
    /// </summary>
    public static class DictationStates
    {
        public const int StateGroupPending = 10;
        public const int StateGroupSuspended = 20;
    }
}
