/*
 * Builds filtered, searched, sorted and paged queries over the TestContractRequirement set, plus
 * distinct-value lookups for one property. Each method starts from _dbSetTest and applies the
 * request's filters before its free-text search. GetFilteredListCount repeats that chain without
 * sorting or paging, so it counts exactly the rows GetFilteredList pages through. The queries use
 * AsNoTracking, so the context does not track the returned entities and does not save changes made
 * to them.
 */
using Microsoft.EntityFrameworkCore;
using renmeria.DLL.Entities;
using renmeria.DLL.Extentions;
using renmeria.DLL.Models.API;
using renmeria.DLL.Models.API.Contract;

namespace renmeria.DLL.Repositories
{
    public class ContractRepository : BaseRepository<TestContractRequirement>, IContractRepository
    {
        /// <summary>
        /// Taken from the context once in the constructor; every query in this class starts from
        /// it.
        /// </summary>
        private readonly DbSet<TestContractRequirement> _dbSetTest;

        public ContractRepository(AdminmrcContractRequestContext context) : base(context)
        {
            _dbSetTest = context.Set<TestContractRequirement>();
        }

        public async Task<List<TestContractRequirement>> GetFilteredList(SearchModelRequest request)
        {
            // Skip is PageSize * Page, so pages are zero-based: Page 3 with PageSize 25 skips 75
            // rows and takes the next 25. Paging follows sorting, so each page is a slice of one
            // ordered sequence; PageSize 0 returns an empty list.
            return await _dbSetTest.ApplyFilters(request.Filters)
                                   .SearchByAllParams(request.Search)
                                   .ApplySorting(request.SortColumn, request.SortDirection)
                                   .Skip(request.PageSize * request.Page)
                                   .Take(request.PageSize)
                                   .AsNoTracking()
                                   .ToListAsync();
        }

        /// <summary>
        /// Same chain as GetFilteredList minus Skip and Take, so it returns every matching row in
        /// sorted order.
        /// </summary>
        public async Task<List<TestContractRequirement>> GetAllFilteredList(SearchModelRequest request)
        {
            return await _dbSetTest.ApplyFilters(request.Filters)
                                   .SearchByAllParams(request.Search)
                                   .ApplySorting(request.SortColumn, request.SortDirection)
                                   .AsNoTracking()
                                   .ToListAsync();
        }

        /// <summary>
        /// Ordering cannot change a count, so ApplySorting is left out while the filter and search
        /// steps match the list methods.
        /// </summary>
        public async Task<int> GetFilteredListCount(SearchModelRequest request)
        {
            return await _dbSetTest.ApplyFilters(request.Filters)
                                   .SearchByAllParams(request.Search)
                                   .AsNoTracking()
                                   .CountAsync();
        }

        public async Task<int> GetUniqueValuesByPropertyCount(FilterSearchRequest filterSearchRequest)
        {
            // The search value is converted once by the request itself, then passed to
            // GetUniqueValuesByProperty together with the property name.
            var value = filterSearchRequest.GetSearchValueAsProperty();
            return await _dbSetTest.ApplyFilters(filterSearchRequest.Filters)
                                   .SearchByAllParams(filterSearchRequest.TableSearch)
                                   .GetUniqueValuesByProperty(filterSearchRequest.PropertyName, value)
                                   .AsNoTracking()
                                   .CountAsync();
        }

        /// <summary>
        /// Returns object[] because the element type depends on PropertyName. Skip and Take are
        /// nullable, and .Value throws InvalidOperationException if either is null, so callers must
        /// set both. The count method above runs the same chain without them.
        /// </summary>
        public async Task<object[]> GetUniqueValuesByProperty(FilterSearchRequest filterSearchRequest)
        {
            var value = filterSearchRequest.GetSearchValueAsProperty();
            return await _dbSetTest.ApplyFilters(filterSearchRequest.Filters)
                                   .SearchByAllParams(filterSearchRequest.TableSearch)
                                   .GetUniqueValuesByProperty(filterSearchRequest.PropertyName, value)
                                   .Skip(filterSearchRequest.Skip.Value)
                                   .Take(filterSearchRequest.Take.Value)
                                   .AsNoTracking()
                                   .ToArrayAsync();
        }
    }
}
