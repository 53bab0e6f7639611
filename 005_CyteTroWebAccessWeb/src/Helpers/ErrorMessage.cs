namespace CyteTro.WebAccess.Web.Helpers
{
    /// <summary>
    /// An error text in the user's language together with its en-US text.
    /// </summary>
    public class ErrorMessage
    {
        public string Text { get; set; }

        public string EnglishText { get; set; }
    }
}
