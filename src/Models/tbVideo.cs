/*
 * Holds a video entry with VN and EN titles and descriptions, a link and a thumbnail string. The
 * VN title, VN description and URL are required, and titles and descriptions are capped at 100 and
 * 1000 characters.
 */
namespace telvoFen.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel;

    public class tbVideo
    {
        [Key]
        public int VideoID { get; set; }

        [Required(ErrorMessage = "Vui lòng nhập tiêu đề cho video.")]
        [MaxLength(100, ErrorMessage = "Tiêu đề video quá dài. Vui lòng nhập lại trong 100 ký tự.")]
        [DisplayName("Tiêu đề:(VN)")]
        public string VideoTitleVN { get; set; }

        [MaxLength(100, ErrorMessage = "Tiêu đề video quá dài. Vui lòng nhập lại trong 100 ký tự.")]
        [DisplayName("Tiêu đề:(EN)")]
        public string VideoTitleEN { get; set; }

        [Required(ErrorMessage = "Vui lòng nhập tiêu đề cho video.")]
        [DisplayName("Nội dung chính:(VN)")]
        [MaxLength(1000, ErrorMessage = "Nội dung chính. Vui lòng nhập lại trong 1000 ký tự.")]
        public string VideoDescriptionVN { get; set; }

        [DisplayName("Nội dung chính:(EN)")]
        [MaxLength(1000, ErrorMessage = "Nội dung chính. Vui lòng nhập lại trong 1000 ký tự.")]
        public string VideoDescriptionEN { get; set; }

        [Required(ErrorMessage = "Vui lòng nhập URL cho video")]
        [DisplayName("Video URL:")]
        [Url]
        public string VideoURL { get; set; }

        public string Thumbnail { get; set; }

        /// <summary>
        /// The timestamps are nullable and unvalidated, and nothing in this class sets them.
        /// </summary>
        public DateTime? CreateDate { get; set; }
        
        public DateTime? UpdateDate { get; set; }
    }
}
