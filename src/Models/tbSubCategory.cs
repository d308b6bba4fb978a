/*
 * Models a sub-category tied to one category through CatID. It has VN and EN name and description
 * fields, optional timestamps and a lazily loadable list of its products.
 */
namespace telvoFen.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.ComponentModel;

    public class tbSubCategory
    {
        public tbSubCategory()
        {
        }

        [Key]
        public int SubID { get; set; }

        /// <summary>
        /// ForeignKey("Category") pairs CatID with the Category navigation property. A Range
        /// starting at 1 rejects 0 and negative values, so CatID 0 fails and 3 passes.
        /// </summary>
        [ForeignKey("Category")]
        [Range(1, int.MaxValue, ErrorMessage = "Vui lòng chọn nhóm sản phẩm chính.")]
        [DisplayName("Nhóm sản phẩm chính:")]
        [Required(ErrorMessage = "Vui lòng chọn nhóm sản phẩm chính.")]
        public int CatID { get; set; }

        [Required(ErrorMessage = "Vui lòng nhập tên nhóm sản phẩm phụ.")]
        [MaxLength(200, ErrorMessage = "Tên nhóm sản phẩm phụ quá dài. Vui lòng nhập trong 200 ký tự.")]
        [DisplayName("Tên nhóm sản phẩm phụ:(VN)")]
        public string SubNameVN { get; set; }

        [MaxLength(200, ErrorMessage = "Tên nhóm sản phẩm phụ quá dài. Vui lòng nhập trong 200 ký tự.")]
        [DisplayName("Tên nhóm sản phẩm phụ:(EN)")]
        public string SubNameEN { get; set; }

        [DisplayName("Mô tả:(VN)")]
        [Required(ErrorMessage = "Vui lòng nhập mô tả về nhóm sản phẩm phụ.")]
        public string SubDescriptionVN { get; set; }

        [DisplayName("Mô tả:(EN)")]
        public string SubDescriptionEN { get; set; }

        public DateTime? CreateDate { get; set; }
    
        public DateTime? UpdateDate { get; set; }

        /// <summary>
        /// Marking the navigations virtual lets EF's proxies load the products and the parent
        /// category on first access.
        /// </summary>
        public virtual ICollection<tbProduct> Product { get; set; }
        [DisplayName("Ngành chính")]
        public virtual tbCategory Category { get; set; }
    }
}
