using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

namespace renmeria.DLL.Tests;

/// <summary>
/// Gives each test a fresh in-memory SQLite database made from the model with EnsureCreated.
/// </summary>
public abstract class DatabaseTest : IDisposable
{
    private readonly SqliteConnection _connection = new("Data Source=:memory:");

    protected AdminmrcContractRequestContext Context { get; }

    protected DatabaseTest()
    {
        _connection.Open();
        Context = new AdminmrcContractRequestContext(new DbContextOptionsBuilder<AdminmrcContractRequestContext>()
            .UseSqlite(_connection).Options);
        Context.Database.EnsureCreated();
    }

    public void Dispose()
    {
        Context.Dispose();
        _connection.Dispose();
    }
}
