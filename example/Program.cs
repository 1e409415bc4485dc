/*
 * Seeds a SQLite contract database on first run, reads an export request from JSON, prints the
 * match count and the requested page, then writes every matching row to an .xlsx file. One
 * SearchModel drives all three repository calls, so the console and the sheet agree on which rows
 * match; only the printed list is paged.
 */
using System.Text.Json;
using ClosedXML.Excel;
using Microsoft.EntityFrameworkCore;
using renmeria.DLL;
using renmeria.DLL.Entities;
using renmeria.DLL.Extensions;
using renmeria.DLL.Models.API.Contract;
using renmeria.DLL.Repositories;

// Does what the calling web back end does with an export request: list a page, count, write the sheet.
string databasePath = args.Length > 0 ? args[0] : "contracts.db";
// Both paths are optional positional arguments, and the relative defaults resolve against the
// working directory.
string requestPath = args.Length > 1 ? args[1] : "example/request.json";

var options = new DbContextOptionsBuilder<AdminmrcContractRequestContext>().UseSqlite($"Data Source={databasePath}").Options;
using var context = new AdminmrcContractRequestContext(options);
// EnsureCreated builds the tables only when the database is new and leaves an existing schema as
// it is.
context.Database.EnsureCreated();

var contracts = new ContractRepository(context);
// Seeds only an empty table, so rerunning against the same file does not add the three rows again.
if ((await contracts.GetAllNoTracking()).Count == 0)
{
    await contracts.AddRange(new List<TestContractRequirement>
    {
        new() { Title = "Site fence", Milestone = "Foundation", Status = "Open", Created = new DateTime(2024, 1, 10), Amount = 1200, ReplicationId = 1 },
        new() { Title = "Drainage plan", Milestone = "Foundation", Status = "Closed", Created = new DateTime(2024, 2, 5), Amount = 800, ReplicationId = 2 },
        new() { Title = "Roof survey", Milestone = "Roof", Status = "Open", Created = new DateTime(2024, 3, 20), Amount = 450, ReplicationId = 3 },
    });
}

// Web defaults let the camelCase JSON keys bind to the PascalCase request properties.
var request = JsonSerializer.Deserialize<ExportExcelRequest>(File.ReadAllText(requestPath), new JsonSerializerOptions(JsonSerializerDefaults.Web))!;

Console.WriteLine($"Matching rows: {await contracts.GetFilteredListCount(request.SearchModel)}");
foreach (var row in await contracts.GetFilteredList(request.SearchModel))
{
    Console.WriteLine($"  {row.Id}: {row.Title} | {row.Milestone} | {row.Status} | {row.Created:yyyy-MM-dd} | {row.Amount}");
}

using var workbook = new XLWorkbook();
workbook.AddWorksheet("Contracts").AddData(await contracts.GetAllFilteredList(request.SearchModel), request.Columns);
// Example: contracts.db becomes an absolute path to contracts.xlsx in the same folder.
string excelPath = Path.GetFullPath(Path.ChangeExtension(databasePath, ".xlsx"));
workbook.SaveAs(excelPath);
Console.WriteLine($"Wrote {excelPath}");
