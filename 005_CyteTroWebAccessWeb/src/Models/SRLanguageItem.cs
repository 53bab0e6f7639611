namespace CyteTro.WebAccess.Web.Models
{
    /// <summary>
    /// One entry of the speech recognition language list: the language code sent to the speech
    /// service and its displayed name.
    /// </summary>
    public class SRLanguageItem
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
