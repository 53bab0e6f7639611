namespace CyteTro.Web.Common.ViewModels
{
    /// <summary>
    /// Result that carries rendered HTML for the client to show.
    /// </summary>
    public class GetContentResponseResult : OperationResponseResult
    {
        public string Content;
    }
}
