using System.ComponentModel.DataAnnotations;

namespace telvoFen.Models
{
    /// <summary>
    /// A row of the database view vSubNavigation: one sub-group with its group.
    /// </summary>
    public class vSubNavigation
    {
        [Key]
        public int SubID { get; set; }

        public int CatID { get; set; }

        public string CatNameVN { get; set; }

        public string CatNameEN { get; set; }

        public string SubNameVN { get; set; }

        public string SubNameEN { get; set; }
    }
}
