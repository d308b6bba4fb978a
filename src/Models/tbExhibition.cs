/*
 * Describes an event for validated editing. It holds a date range, start and end times split into
 * hour and minute numbers, and VN and EN text pairs for title, venue, content, attendance, area,
 * organizers and goals. In each pair the VN field is required and the EN field is optional, and
 * both share the same length limit where one exists. Attributes from DataAnnotations and
 * DataAnnotationsExtensions drive the labels, formats and error messages that MVC shows when
 * binding fails.
 */
namespace telvoFen.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel;
    using DataAnnotationsExtensions;

    /// <summary>
    /// Model for Event Page
    /// </summary>
    public class tbExhibition
    {
        /// <summary>
        /// [Key] marks ExhID as the key, which EF's Id or tbExhibitionId naming convention would
        /// not find.
        /// </summary>
        [Key]
        public int ExhID { get; set; }

        /// <summary>
        /// MVC validation checks the 500-character limit, and Entity Framework also reads it as the
        /// property's maximum length.
        /// </summary>
        [DisplayName("Chủ đề sự kiện:(VN)")]
        [Required(ErrorMessage = "Vui lòng nhập chủ đề sự kiện.")]
        [MaxLength(500, ErrorMessage = "Chủ đề sự kiện quá dài. Vui lòng nhập trong 500 ký tự.")]
        public string TitleVN { get; set; }

        [DisplayName("Chủ đề sự kiện:(EN)")]
        [MaxLength(500, ErrorMessage = "Chủ đề sự kiện quá dài. Vui lòng nhập trong 500 ký tự.")]
        public string TitleEN { get; set; }

        /// <summary>
        /// The dates are nullable so that an empty input binds to null and Required reports its own
        /// message. DisplayFormat with ApplyFormatInEditMode makes both the display and edit fields
        /// show month/day/four-digit year, matching what the Date check expects.
        /// </summary>
        [Required(ErrorMessage = "Vui lòng nhập ngày diễn ra sự kiện.")]
        [DisplayName("Ngày diễn ra sự kiện:")]
        [DataType(DataType.Date)]
        [Date(ErrorMessage = "Vui lòng nhập ngày tháng theo định dạng MM/dd/yyyy")]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}", ApplyFormatInEditMode = true)]
        public DateTime? StartDate { get; set; }

        [Required(ErrorMessage = "Vui lòng nhập ngày kết thúc diễn ra sự kiện.")]
        [DisplayName("Ngày kết thúc sự kiện:")]
        [DataType(DataType.Date)]
        [Date(ErrorMessage = "Vui lòng nhập ngày tháng theo định dạng MM/dd/yyyy")]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}", ApplyFormatInEditMode = true)]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Hours are Int16 values limited by an inclusive Range, so 0 through 24 pass. The {0:00}
        /// format pads to two digits, so 7 shows as 07.
        /// </summary>
        [Required(ErrorMessage = "Vui lòng nhập giờ diễn ra sự kiện.")]
        [DisplayName("Giờ diễn ra sự kiện:")]
        [Integer(ErrorMessage = "Vui lòng nhập số.")]
        [Range(0, 24, ErrorMessage = "Giờ diễn ra sự kiện không đúng. Vui lòng nhập trong khoảng 0 - 24")]
        [DisplayFormat(DataFormatString = "{0:00}", ApplyFormatInEditMode = true)]
        public Int16 StartHour { get; set; }

        /// <summary>
        /// EndHour has no DisplayName, so MVC labels it with the property name itself, as it does
        /// for both minute fields.
        /// </summary>
        [Required(ErrorMessage = "Vui lòng nhập giờ kết thúc sự kiện.")]
        [Integer(ErrorMessage = "Vui lòng nhập số.")]
        [Range(0, 24, ErrorMessage = "Giờ kết thúc sự kiện không đúng. Vui lòng nhập trong khoảng 0 - 24")]
        [DisplayFormat(DataFormatString = "{0:00}", ApplyFormatInEditMode = true)]
        public Int16 EndHour { get; set; }

        /// <summary>
        /// Minutes use an inclusive 0 to 60 range, so 60 passes, and the same two-digit padding
        /// shows 5 as 05.
        /// </summary>
        [Required(ErrorMessage = "Vui lòng nhập giờ diễn ra sự kiện.")]
        [Integer(ErrorMessage = "Vui lòng nhập số.")]
        [Range(0, 60, ErrorMessage = "Giờ diễn ra sự kiện không đúng. Vui lòng nhập trong khoảng 0 - 60")]
        [DisplayFormat(DataFormatString = "{0:00}", ApplyFormatInEditMode = true)]
        public Int16 StartMinute { get; set; }

        [Required(ErrorMessage = "Vui lòng nhập giờ diễn ra sự kiện.")]
        [Integer(ErrorMessage = "Vui lòng nhập số.")]
        [Range(0, 60, ErrorMessage = "Giờ kết thúc sự kiện không đúng. Vui lòng nhập trong khoảng 0 - 60")]
        [DisplayFormat(DataFormatString = "{0:00}", ApplyFormatInEditMode = true)]
        public Int16 EndMinute { get; set; }

        [Required(ErrorMessage = "Vui lòng nhập nơi diễn ra sự kiện.")]
        [DisplayName("Nơi diễn ra sự kiện:(VN)")]
        [MaxLength(200, ErrorMessage = "Nơi diễn ra sự kiện quá dài. Vui lòng nhập trong 200 ký tự.")]
        public string VenueVN { get; set; }

        [DisplayName("Nơi diễn ra sự kiện:(EN)")]
        [MaxLength(200, ErrorMessage = "Nơi diễn ra sự kiện quá dài. Vui lòng nhập trong 200 ký tự.")]
        public string VenueEN { get; set; }

        /// <summary>
        /// SubjectVN has no MaxLength, so long event content is accepted and only an empty value is
        /// rejected.
        /// </summary>
        [DisplayName("Nội dung sự kiện:(VN)")]
        [Required(ErrorMessage = "Vui lòng nhập nội dung sự kiện.")]        
        public string SubjectVN { get; set; }

        [DisplayName("Nội dung sự kiện:(EN)")]
        public string SubjectEN { get; set; }

        /// <summary>
        /// AttendedVN is free text, so counts are stored as typed, such as "120" or "over 100",
        /// within 200 characters.
        /// </summary>
        [Required(ErrorMessage = "Vui lòng nhập số lượng đơn vị tham gia.")]
        [DisplayName("Số lượng đơn vị tham gia:(VN)")]
        [MaxLength(200, ErrorMessage = "Số lượng đơn vị tham gia quá dài. Vui lòng nhập trong 20 ký tự.")]
        public string AttendedVN { get; set; }

        [DisplayName("Số lượng đơn vị tham gia:(EN)")]
        [MaxLength(200, ErrorMessage = "Số lượng đơn vị tham gia quá dài. Vui lòng nhập trong 20 ký tự.")]
        public string AttendedEN { get; set; }

        /// <summary>
        /// AreaVN and the organizer, sponsor and target fields have no length limit, only Required
        /// on the VN side.
        /// </summary>
        [Required(ErrorMessage = "Vui lòng nhập diện tích triển lãm.")]
        [DisplayName("Diện tích:(VN)")]
        public string AreaVN { get; set; }

        [DisplayName("Diện tích:(EN)")]
        public string AreaEN { get; set; }

        [DisplayName("Số lượng khách tham gia:(VN)")]
        [Required(ErrorMessage = "Vui lòng nhập số lượng khách tham gia.")]
        [MaxLength(200, ErrorMessage = "Số lượng khách tham dự quá dài. Vui lòng nhập trong vòng 200 ký tự.")]
        public string GuestAttendVN { get; set; }

        [DisplayName("Số lượng khách tham gia:(EN)")]
        [MaxLength(200, ErrorMessage = "Số lượng khách tham dự quá dài. Vui lòng nhập trong vòng 200 ký tự.")]
        public string GuestAttendEN { get; set; }
        
        [Required(ErrorMessage = "Vui lòng nhập đơn vị tổ chức.")]
        [DisplayName("Đơn vị tổ chức:(VN)")]        
        public string HolderVN { get; set; }

        [DisplayName("Đơn vị tổ chức:(EN)")]
        public string HolderEN { get; set; }

        [Required(ErrorMessage = "Vui lòng nhập đơn vị phối hợp.")]
        [DisplayName("Đơn vị phối hợp:(VN)")]        
        public string CooperateVN { get; set; }

        [DisplayName("Đơn vị phối hợp:(EN)")]
        public string CooperateEN { get; set; }

        [DisplayName("Đơn vị bảo trợ:(VN)")]
        [Required(ErrorMessage = "Vui lòng nhập đơn vị bảo trợ.")]        
        public string SponsorVN { get; set; }

        [DisplayName("Đơn vị bảo trợ:(EN)")]        
        public string SponsorEN { get; set; }

        [Required(ErrorMessage = "Vui lòng nhập đơn vị bảo trợ thông tin.")]
        [DisplayName("Đơn vị bảo trợ thông tin:(VN)")]
        public string SponsorInfVN { get; set; }

        [DisplayName("Đơn vị bảo trợ thông tin:(EN)")]
        public string SponsorInfEN { get; set; }

        [DisplayName("Mục tiêu:(VN)")]
        [Required(ErrorMessage = "Vui lòng nhập mục tiêu.")]
        public string TargetVN { get; set; }

        [DisplayName("Mục tiêu:(EN)")]
        public string TargetEN { get; set; }
    }
}
