/*
 * Checks filtering, sorting, paging, free-text search, distinct-value lookup and sheet export of
 * ContractRepository against eight seeded rows. Each test gets a new in-memory database from
 * DatabaseTest, so the rows always receive ids 1 to 8 in seeding order. Requests are built from
 * JSON exactly as a client would send them.
 */
using System.Text.Json;
using ClosedXML.Excel;
using renmeria.DLL.Entities;
using renmeria.DLL.Extensions;
using renmeria.DLL.Models.API;
using renmeria.DLL.Models.API.Contract;
using renmeria.DLL.Repositories;

namespace renmeria.DLL.Tests;

public class ContractRepositoryTests : DatabaseTest
{
    private readonly IContractRepository _contracts;

    public ContractRepositoryTests()
    {
        _contracts = new ContractRepository(Context);
        // A constructor cannot await, so the seeding is waited on synchronously before any test
        // runs.
        _contracts.AddRange(new List<TestContractRequirement>
        {
            Row("Foundation", "Open", new(2024, 1, 10), 10, 4711, "Alpha"),
            Row("Roof", "Closed", new(2024, 2, 5), 25.5f, 200),
            Row("Foundation walls", "Pending", new(2024, 3, 20), 40, 300),
            Row(null, "Open", null, null, null),
            Row("Foundation slab", "Open", new(2024, 1, 20), 15, 500),
            Row("Foundation pit", "Closed", new(2024, 6, 1), 20, 600),
            Row("Foundation beam", "Open", new(2024, 1, 25), 99, 700),
            Row("Foundation deck", "Rejected", new(2024, 1, 15), 12, 800),
        }).Wait();
    }

    private static TestContractRequirement Row(string? milestone, string status, DateTime? created, float? amount, int? replicationId, string? title = null) =>
        new() { Milestone = milestone, Status = status, Created = created, Amount = amount, ReplicationId = replicationId, Title = title };

    private static T Json<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions(JsonSerializerDefaults.Web))!;

    private static string Ids(IEnumerable<TestContractRequirement> rows) => string.Join(",", rows.Select(r => r.Id));

    [Fact]
    public async Task GetFilteredList_filters_sorts_and_pages()
    {
        // Matches are rows 1, 3 and 5: "FOUNDATION" matches any milestone containing it regardless
        // of case, row 6 falls outside the dates, row 7 exceeds the amount and row 8 has the wrong
        // status. Both range ends are inclusive, which keeps row 1 (10, 2024-01-10) and row 3
        // (40).
        var request = Json<SearchModelRequest>("""
            {
              "page": 1, "pageSize": 2, "sortColumn": "amount", "sortDirection": "desc",
              "filters": [
                { "fieldName": "milestone", "value": "FOUNDATION" },
                { "fieldName": "status", "value": ["Open", "Closed", "Pending"] },
                { "fieldName": "created", "value": "2024-01-10", "subValue": "2024-03-31" },
                { "fieldName": "amount", "value": 10, "subValue": 40.0 }
              ]
            }
            """);

        // Sorted by amount descending the matches are 3, 5, 1; with pageSize 2, page 1 is the
        // second page, so the page index starts at zero.
        Assert.Equal("1", Ids(await _contracts.GetFilteredList(request)));
        // The count ignores paging and returns all three matches.
        Assert.Equal(3, await _contracts.GetFilteredListCount(request));
    }

    [Fact]
    public async Task GetUniqueValuesByProperty_lists_distinct_values_narrowed_and_paged()
    {
        // "o" matches "Closed" and, ignoring case, "Open"; "Pending" and "Rejected" have no o.
        var request = Json<FilterSearchRequest>("""{ "propertyName": "Status", "search": "o", "skip": 0, "take": 10 }""");

        // Order() is applied because the returned order is not fixed.
        Assert.Equal(new object[] { "Closed", "Open" }, (await _contracts.GetUniqueValuesByProperty(request)).Order());
        Assert.Equal(2, await _contracts.GetUniqueValuesByPropertyCount(request));
        request.Skip = 1;
        Assert.Single(await _contracts.GetUniqueValuesByProperty(request));
    }

    [Fact]
    public async Task AddData_writes_the_visible_columns_of_the_filtered_list()
    {
        // Only rows 2 and 6 have status Closed. The status column is hidden, and title is not
        // listed, so neither appears in the sheet.
        var request = Json<ExportExcelRequest>("""
            {
              "columns": [
                { "name": "milestone", "displayName": "Milestone", "columnData": { "isVisible": true } },
                { "name": "status", "displayName": "Status", "columnData": { "isVisible": false } },
                { "name": "replicationId", "displayName": "Replication", "columnData": { "isVisible": true } }
              ],
              "searchModel": { "sortColumn": "id", "filters": [{ "fieldName": "status", "value": "Closed" }] }
            }
            """);
        var rows = await _contracts.GetAllFilteredList(request.SearchModel);

        using var workbook = new XLWorkbook();
        var sheet = workbook.AddWorksheet("Contracts");
        sheet.AddData(rows, request.Columns);

        // Row 1 holds the display names of the visible columns in their listed order.
        Assert.Equal(new[] { "Milestone", "Replication" }, sheet.Row(1).CellsUsed().Select(c => c.GetString()));
        Assert.Equal(new[] { "Roof", "200" }, sheet.Row(2).CellsUsed().Select(c => c.GetString()));
        Assert.Equal(new[] { "Foundation pit", "600" }, sheet.Row(3).CellsUsed().Select(c => c.GetString()));
        Assert.Equal(3, sheet.LastRowUsed()!.RowNumber());

        // Invariant culture fixes the abbreviated day name to "Mon".
        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        var dates = workbook.AddWorksheet("Dates");
        // The column name "milestone" binds to the DateTime array property Milestone. A null array
        // leaves its cell empty, and each date is written as day, dd/MM/yyyy, HH:mm followed by a
        // line break.
        dates.AddData(new List<Dated> { new(null), new([new(2024, 2, 5, 14, 30, 0)]) }, request.Columns.Take(1).ToList());
        Assert.Equal("", dates.Cell(2, 1).GetString());
        Assert.Equal("Mon 05/02/2024, 14:30" + Environment.NewLine, dates.Cell(3, 1).GetString());
    }

    private record Dated(DateTime[]? Milestone);

    [Theory]
    [InlineData("""{ "fieldName": "nothing", "value": "x" }""")]
    [InlineData("""{ "fieldName": "status", "value": null, "subValue": "x" }""")]
    [InlineData("""{ "fieldName": "status", "value": [] }""")]
    public async Task Filters_that_cannot_narrow_keep_every_row(string filter)
    {
        // Each case must leave all eight rows: an unknown field, a null value and an empty list of
        // values.
        var request = Json<SearchModelRequest>($$"""{ "filters": [{{filter}}] }""");

        Assert.Equal(8, await _contracts.GetFilteredListCount(request));
    }

    [Theory]
    [InlineData("ALPHA", "1")]
    [InlineData("05/02/2024", "2")]
    [InlineData("4711", "1")]
    [InlineData("  ", "1,2,3,4,5,6,7,8")]
    public async Task Search_looks_through_every_column(string search, string expectedIds)
    {
        var request = Json<SearchModelRequest>($$"""{ "pageSize": 10, "sortColumn": "id", "search": "{{search}}" }""");

        Assert.Equal(expectedIds, Ids(await _contracts.GetFilteredList(request)));
    }

    [Fact]
    public async Task TableSearch_narrows_the_unique_values()
    {
        // tableSearch first narrows the rows; only row 2 mentions "roof", so only its status
        // remains.
        var request = Json<FilterSearchRequest>("""{ "propertyName": "Status", "tableSearch": "roof", "skip": 0, "take": 10 }""");

        Assert.Equal(new object[] { "Closed" }, await _contracts.GetUniqueValuesByProperty(request));
    }
}
