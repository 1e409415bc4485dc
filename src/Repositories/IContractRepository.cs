/*
 * Extends the generic repository contract for TestContractRequirement with filtered listing,
 * counts and distinct-value lookups driven by search and filter requests.
 */
using renmeria.DLL.Entities;
using renmeria.DLL.Models.API;
using renmeria.DLL.Models.API.Contract;

namespace renmeria.DLL.Repositories
{
    public interface IContractRepository : IBaseRepository<TestContractRequirement>
    {
    Task<List<TestContractRequirement>> GetFilteredList(SearchModelRequest request);

    Task<int> GetFilteredListCount(SearchModelRequest request);

    /// <summary>
    /// Distinct values come back untyped, as an object array.
    /// </summary>
    Task<Object[]> GetUniqueValuesByProperty(FilterSearchRequest filterSearchRequest);

    Task<int> GetUniqueValuesByPropertyCount(FilterSearchRequest filterSearchRequest);

    Task<List<TestContractRequirement>> GetAllFilteredList(SearchModelRequest request);
  }
}
