/*
 * Carries a role's name and five boolean edit flags, and its Id may be null.
 */
namespace renmeria.DLL.Models.API
{
    public class RoleRequest
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        public bool CanEditTable { get; set; }
        public bool CanEditRoles { get; set; }
        public bool CanEditPermissions { get; set; }
        public bool CanEditOptions { get; set; }
        public bool CanEditColumns { get; set; }
    }
}
