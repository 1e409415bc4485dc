/*
 * Maps a user name to a role id; looked up by UserName.
 */
using renmeria.DLL.Models.Entities;

namespace renmeria.DLL.Entities
{
    public class UserRole : BaseEntity
    {
        public string UserName { get; set; }
        public int RoleId { get; set; }
    }
}
