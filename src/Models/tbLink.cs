/*
 * Entity for a named link with a Vietnamese name, an optional English name and a URL. The
 * Vietnamese name and the URL are required, and all three fields are limited to 200 characters.
 * Validation messages are in Vietnamese.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
namespace telvoFen.Models
{
    public class tbLink
    {
        [Key]
        public Int32 ID { get; set; }

        [DisplayName("Tên liên kết (VN)")]
        [MaxLength(200, ErrorMessage = "Tên quá dài, vui lòng nhập trong 200 ký tự.")]
        [Required(ErrorMessage="Vui lòng nhập tên liên kết")]
        public String NameVN { get; set; }

        [DisplayName("Tên liên kết (EN)")]
        [MaxLength(200, ErrorMessage = "Tên quá dài, vui lòng nhập trong 200 ký tự.")]
        public String NameEN { get; set; }

        [DisplayName("URL")]
        [Required(ErrorMessage = "Vui lòng nhập link liên kết")]
        [MaxLength(200, ErrorMessage = "Link quá dài, vui lòng nhập trong 200 ký tự.")]
        public String Link { get; set; }
    }
}
