// Stand-in for the DataAnnotationsExtensions package: the Date and Integer validation attributes.
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;

namespace DataAnnotationsExtensions
{
    public class DateAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            DateTime date;
            return value == null || value is DateTime || DateTime.TryParse(Convert.ToString(value, CultureInfo.CurrentCulture), out date);
        }
    }

    public class IntegerAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            long number;
            return value == null || long.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out number);
        }
    }
}
