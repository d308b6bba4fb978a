/*
 * Stores an entry with a required VN title and content, optional EN text, an image string, and
 * create and update times. Its Required attributes carry no custom messages, so MVC uses its
 * default texts.
 */
namespace telvoFen.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    /// <summary>
    /// Model for  Relax  Page
    /// </summary>
    public class tbRelax
    {
        [Key]
        public int RelaxID { get; set; }

        [Required]
        public string RelaxTitleVN { get; set; }

        public string RelaxTitleEN { get; set; }

        [Required]
        public string RelaxContentVN { get; set; }

        public string RelaxContentEN { get; set; }

        public string RelaxImg { get; set; }

        public DateTime CreateDate { get; set; }

        public DateTime UpdateDate { get; set; }
    }
}
