/*
 * Two-valued flag: zero continues operation execution, one skips the remaining steps.
 */
namespace CyteTro.WebAccess.Web.DictationOperations
{
    public enum OperationAfterGetDictProps
    {
        ContinueOperationExecution = 0,
        SkipFurtherSteps = 1,
    }
}
