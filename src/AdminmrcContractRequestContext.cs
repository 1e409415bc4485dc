using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query.SqlExpressions;
using renmeria.DLL.Entities;

namespace renmeria.DLL
{
    /// <summary>
    /// The database context behind every repository. BaseEntity is [NotMapped] and that is
    /// inherited, so each entity is registered here by name.
    /// </summary>
    public class AdminmrcContractRequestContext : DbContext
    {
        public AdminmrcContractRequestContext(DbContextOptions<AdminmrcContractRequestContext> options) : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Column>();
            modelBuilder.Entity<Role>();
            modelBuilder.Entity<SelectOption>();
            modelBuilder.Entity<TestContractRequirement>();
            modelBuilder.Entity<UserRole>();

            // The same dd/MM/yyyy text as the C# method, so a search matches a date as it is shown.
            modelBuilder.HasDbFunction(typeof(CustomDbFunctionsExtensions).GetMethod(nameof(CustomDbFunctionsExtensions.ConvertToString))!)
                .HasTranslation(args => new SqlFunctionExpression(
                    "strftime",
                    new[] { new SqlFragmentExpression("'%d/%m/%Y'"), args.First() },
                    nullable: true,
                    argumentsPropagateNullability: new[] { false, true },
                    typeof(string),
                    null));
        }
    }
}
