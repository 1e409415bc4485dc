/*
 * Gives each derived entity a long Id; NotMapped stops Entity Framework from mapping the base
 * class itself.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace renmeria.DLL.Models.Entities
{
    [NotMapped]
    public class BaseEntity
    {
        public long Id { get; set; }
    }
}
