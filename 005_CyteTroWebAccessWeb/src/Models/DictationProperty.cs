namespace CyteTro.WebAccess.Web.Models
{
    /// <summary>
    /// One field of the dictation properties form. Name is the form key the client posts back (the
    /// lower-case names of ChangePropertiesRequest), Label the displayed text.
    /// </summary>
    public class DictationProperty
    {
        /// <summary>
        /// How the form shows the field. ReadOnly is the default; FileName is an editable file
        /// name that the form validates as such.
        /// </summary>
        public enum Edit
        {
            ReadOnly = 0,
            CanEdit,
            Hidden,
            FileName
        }

        public string Name { get; set; }

        public string Label { get; set; }

        public Edit Editable { get; set; }

        /// <summary>
        /// Maximal length of the input; 0 leaves it unlimited.
        /// </summary>
        public int Maxlength { get; set; }
    }
}
