/*
 * Returns a role with a required integer Id, its name and the same five boolean edit flags.
 */
namespace renmeria.DLL.Models.API
{
    public class RoleResponse
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool CanEditTable { get; set; }
        public bool CanEditRoles { get; set; }
        public bool CanEditPermissions { get; set; }
        public bool CanEditOptions { get; set; }
        public bool CanEditColumns { get; set; }
    }
}
