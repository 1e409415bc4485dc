/*
 * Links a user name to a role id, and Id may be null.
 */
namespace renmeria.DLL.Models.API
{
    public class UserRoleRequest
    {
        public int? Id { get; set; }
        public string UserName { get; set; }
        public int RoleId { get; set; }
    }
}
