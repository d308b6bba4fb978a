namespace telvoFen.Models
{
    /// <summary>
    /// The site settings shown on the settings page.
    /// </summary>
    public class Config
    {
        public bool Public { get; set; }

        public bool English { get; set; }
    }
}
