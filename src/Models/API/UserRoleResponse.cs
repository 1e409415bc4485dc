/*
 * Besides RoleId, carries a nested RoleResponse in the lowercase role property.
 */
namespace renmeria.DLL.Models.API
{
    public class UserRoleResponse
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public int RoleId { get; set; }
        public RoleResponse role { get; set; }
    }
}
