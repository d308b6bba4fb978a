/*
 * An entity type whose one property, NewsID, is its key.
 */
using System.ComponentModel.DataAnnotations;

namespace telvoFen.Models
{
    public class tbNews
    {
        [Key]
        public int NewsID { get; set; }
    }
}
