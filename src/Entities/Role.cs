/*
 * Names a role and holds five independent permission flags, each false on a newly created Role.
 */
namespace renmeria.DLL.Entities
{
    public class Role : Models.Entities.BaseEntity
    {
        public string Name { get; set; }

        public bool CanEditTable { get; set; }
        public bool CanEditRoles { get; set; }
        public bool CanEditPermissions { get; set; }
        public bool CanEditOptions { get; set; }
        public bool CanEditColumns { get; set; }
    }
}
