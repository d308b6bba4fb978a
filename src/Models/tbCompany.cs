/*
 * Holds a company profile for validated editing. It has VN and EN pairs for name, address and
 * introduction, plus phone, fax, email and image fields. Attributes supply the labels, length
 * limits and error messages that MVC checks during model binding.
 */
namespace telvoFen.Models
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel;

    public class tbCompany
    {
        /// <summary>
        /// [Key] is needed because EF's convention only recognizes Id or tbCompanyId as the key,
        /// not CompanyID.
        /// </summary>
        [Key]
        public int CompanyID { get; set; }

        [Required(ErrorMessage = "Vui lòng nhập tên công ty")]
        [MaxLength(200, ErrorMessage = "Tên công ty quá dài. Vui lòng chỉ nhập trong 200 ký tự.")]
        [DisplayName("Tên công ty: (VN)")]
        public string CompanyNameVN { get; set; }

        /// <summary>
        /// The EN fields carry the same limits as their VN partners but no Required, so they may be
        /// left empty.
        /// </summary>
        [MaxLength(200, ErrorMessage = "Tên công ty quá dài. Vui lòng chỉ nhập trong 200 ký tự.")]
        [DisplayName("Tên công ty: (EN)")]
        public string CompanyNameEN { get; set; }

        [Required(ErrorMessage = "Vui lòng nhập địa chỉ công ty")]
        [MaxLength(200, ErrorMessage = "Địa chỉ quá dài. Vui lòng chỉ nhập trong 200 ký tự.")]
        [DisplayName("Địa chỉ: (VN)")]
        public string AddressVN { get; set; }

        [MaxLength(200, ErrorMessage = "Địa chỉ quá dài. Vui lòng chỉ nhập trong 200 ký tự.")]
        [DisplayName("Địa chỉ: (EN)")]
        public string AddressEN { get; set; }

        [Required(ErrorMessage = "Vui lòng nhập số điện thoại.")]
        [MaxLength(20, ErrorMessage = "Số điện thoại quá dài. Vui lòng chỉ nhập trong 20 ký tự.")]
        [DisplayName("Điện thoại:")]
        public string Tel { get; set; }

        [Required(ErrorMessage = "Vui lòng nhập số fax.")]
        [MaxLength(20, ErrorMessage = "Fax quá dài. Vui lòng chỉ nhập trong 20 ký tự.")]
        [DisplayName("Fax:")]
        public string Fax { get; set; }

        /// <summary>
        /// Email must pass both the 100-character limit and the EmailAddress format check, and each
        /// failure reports its own message.
        /// </summary>
        [Required(ErrorMessage = "Vui lòng nhập địa chỉ email.")]
        [MaxLength(100, ErrorMessage = "Địa chỉ email quá dài. Vui lòng chỉ nhập trong 100 ký tự.")]
        [DisplayName("Địa chỉ Email:")]
        [EmailAddress(ErrorMessage = "Địa chỉ email ko đúng định dạng.")]
        public string Email { get; set; }

        /// <summary>
        /// Logo and Banner are plain strings with no validation, so what they hold is left to the
        /// views and controllers that use them.
        /// </summary>
        [DisplayName("Logo:")]
        public string Logo { get; set; }

        [DisplayName("Banner:")]
        public string Banner { get; set; }

        [DisplayName("Khách hàng:")]
        public string Customer { get; set; }

        [DisplayName("Lời giới thiệu:(VN)")]
        [Required(ErrorMessage = "Vui lòng nhập lời giới thiệu về công ty")]        
        public string IntroductionVN { get; set; }

        [DisplayName("Lời giới thiệu:(EN)")]
        public string IntroductionEN { get; set; }

        public IEnumerable<tbFeatureEvent> Feature { get; set; }

    }
}
