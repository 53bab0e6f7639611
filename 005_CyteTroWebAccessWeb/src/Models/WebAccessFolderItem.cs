namespace CyteTro.WebAccess.Web.Models
{
    /// <summary>
    /// A dictation folder of the user as the SEE settings specify it. Path is the specification
    /// from the settings, which may still hold system variables.
    /// </summary>
    public class WebAccessFolderItem
    {
        public string ID { get; private set; }

        public string DisplayName { get; private set; }

        public string Path { get; private set; }

        public WebAccessFolderType Type { get; private set; }

        public WebAccessFolderItem(string id, string displayName, string path, WebAccessFolderType type)
        {
            ID = id;
            DisplayName = displayName;
            Path = path;
            Type = type;
        }
    }
}
