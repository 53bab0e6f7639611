namespace CyteTro.WebAccess.Web.Models
{
    /// <summary>
    /// One entry of the number-of-speakers list: the NumberOfSpeakers value and its displayed name.
    /// </summary>
    public class NumberOfSpeakersItem
    {
        public int ID { get; set; }

        public string Name { get; set; }
    }
}
