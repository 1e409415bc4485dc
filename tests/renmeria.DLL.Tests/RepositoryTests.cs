/*
 * Exercises the role, user-role, column and select-option repositories on a fresh in-memory
 * database per test, checking the base create, read, update and delete calls and each repository's
 * own query.
 */
using renmeria.DLL.Entities;
using renmeria.DLL.Repositories;

namespace renmeria.DLL.Tests;

public class RepositoryTests : DatabaseTest
{
    [Fact]
    public async Task Roles_are_added_read_changed_and_deleted()
    {
        IRolesRepository roles = new RolesRepository(Context);
        // Add returns the new row's id, and that id is used for the later lookups.
        long id = await roles.Add(new Role { Name = "Editor", CanEditTable = true });
        await roles.AddRange(new List<Role> { new() { Name = "Viewer" } });

        var role = await roles.GetById(id);
        role.Name = "Chief editor";
        await roles.Update(role);
        // The no-tracking read goes back to the database, so it shows the saved update.
        Assert.Equal("Chief editor", (await roles.GetByIdNoTracking(id)).Name);

        await roles.Delete(role);
        Assert.Equal(new[] { "Viewer" }, (await roles.GetAllNoTracking()).Select(r => r.Name));
    }

    [Fact]
    public async Task GetByUserName_finds_the_users_row_or_null()
    {
        IUserRolesRepository userRoles = new UserRolesRepository(Context);
        await userRoles.AddRange(new List<UserRole> { new() { UserName = "anna", RoleId = 1 }, new() { UserName = "ben", RoleId = 2 } });

        Assert.Equal(2, (await userRoles.GetByUserName("ben")).RoleId);
        // A user name with no row yields null.
        Assert.Null(await userRoles.GetByUserName("carl"));
    }

    [Fact]
    public async Task GetSelectColumns_returns_only_select_columns()
    {
        IColumnRepository columns = new ColumnRepository(Context);
        await columns.AddRange(new List<Column>
        {
            new() { Name = "status", InputType = "select" },
            new() { Name = "title", InputType = "text" },
        });

        // Only columns whose InputType is "select" are returned, while GetAllColumns returns both.
        Assert.Equal(new[] { "status" }, (await columns.GetSelectColumns()).Select(c => c.Name));
        Assert.Equal(2, (await columns.GetAllColumns()).Count);
    }

    [Fact]
    public async Task GetByColumnId_returns_only_that_columns_options()
    {
        ISelectOptionRepository options = new SelectOptionRepository(Context);
        await options.AddRange(new List<SelectOption>
        {
            new() { ColumnId = 1, Value = "Open" },
            new() { ColumnId = 1, Value = "Closed" },
            new() { ColumnId = 2, Value = "High" },
        });

        // Options come back in insertion order, and column 2's option is left out.
        Assert.Equal(new[] { "Open", "Closed" }, (await options.GetByColumnId(1)).Select(o => o.Value));
    }
}
