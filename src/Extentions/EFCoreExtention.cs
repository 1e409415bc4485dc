using renmeria.DLL.Models.API;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using System.Reflection;
using System.Collections;

namespace renmeria.DLL.Extentions
{
    public static partial class EFCoreExtention
    {
        /// <summary>  
        /// Filter values with EF.Functions.Like to achieve search wild card (SQL like query %search%)
        /// SQL --> WHERE columnName LIKE '%searchValue%'
        /// Lambda --> x => EF.Functions.Like(x.ColumnName, "%searchValue%")
        /// </summary>
        /// <typeparam name="T">Type representing the entity.</typeparam>
        /// <param name="query">IQueryable</param>
        /// <param name="filters">Filter Model requests with values</param>
        /// <returns>Filter return</returns>
        public static IQueryable<T> ApplyFilters<T>(
            this IQueryable<T> query,
            List<FilterModelRequest> filters
        )
            where T : class
        {
            // A null list means no filtering; each filter then narrows the query further, so
            // filters combine with AND.
            if (filters == null)
                return query;

            foreach (FilterModelRequest filter in filters)
            {
                PropertyInfo propertyInfo = typeof(T).GetProperty(filter.PropertyName);
                Type filterType = filter.ObjectValue?.GetType();

                // Unknown field names are ignored rather than rejected.
                if (propertyInfo == null)
                    continue;

                object filterValue = filter.ObjectValue;
                // A missing or JSON-null value skips the filter, even when SubValue is set.
                if (filterValue == null)
                {
                    continue;
                }

                object filterSubValue = filter.ObjectSubValue;
                ParameterExpression parameter = Expression.Parameter(typeof(T), "cr");

                // A SubValue turns the filter into a range between Value and SubValue.
                if (filterSubValue == null)
                {
                    // Apply simple filter
                    query = ApplySimpleFilter(query, parameter, propertyInfo, filterValue, filterType);
                }
                else
                {
                    // Apply range filter
                    query = ApplyRangeFilter(query, parameter, propertyInfo, filterValue, filterSubValue);
                }
            }

            return query;
        }

        /// <summary>
        /// Applies a simple filter to the query based on the filter value.
        /// </summary>
        /// <typeparam name="T">Type representing the entity.</typeparam>
        /// <param name="query">IQueryable query</param>
        /// <param name="parameter">Parameter expression for the lambda</param>
        /// <param name="property">Property info</param>
        /// <param name="filterValue">Filter value</param>
        /// <param name="filterType">Type of the filter value</param>
        /// <returns>Filtered IQueryable query</returns>
        private static IQueryable<T> ApplySimpleFilter<T>(
            IQueryable<T> query,
            ParameterExpression parameter,
            PropertyInfo property,
            object filterValue,
            Type filterType)
        {
            // Both branches build the same LIKE '%value%' match; only lists take a different path.
            if (filterType == typeof(long?) || filterType == typeof(string))
            {
                MemberExpression propertyAccess = Expression.Property(parameter, property.Name);
                Expression<Func<T, bool>> lambda = SingleSearch<T>(filterValue, parameter, propertyAccess);
                query = query.Where(lambda);
            }
            else if (filterType.IsGenericType &&
                     (filterType.GetGenericTypeDefinition() == typeof(List<>) ||
                      filterType.GetGenericTypeDefinition() == typeof(ICollection<>)))
            {
                query = ApplyListFilter(query, parameter, property, filterValue, filterType);
            }
            else
            {
                MemberExpression propertyAccess = Expression.Property(parameter, property.Name);
                Expression<Func<T, bool>> lambda = SingleSearch<T>(filterValue, parameter, propertyAccess);
                query = query.Where(lambda);
            }
            return query;
        }

        /// <summary>
        /// Applies a list filter to the query based on the filter value.
        /// </summary>
        /// <typeparam name="T">Type representing the entity.</typeparam>
        /// <param name="query">IQueryable query</param>
        /// <param name="parameter">Parameter expression for the lambda</param>
        /// <param name="property">Property info</param>
        /// <param name="filterValue">Filter value</param>
        /// <param name="filterType">Type of the filter value</param>
        /// <returns>Filtered IQueryable query</returns>
        private static IQueryable<T> ApplyListFilter<T>(
            IQueryable<T> query,
            ParameterExpression parameter,
            PropertyInfo property,
            object filterValue,
            Type filterType)
        {
            // An empty list adds no condition, so all rows stay in, not none.
            IEnumerable filterList = filterValue as IEnumerable;
            if (filterList == null || !filterList.GetEnumerator().MoveNext())
            {
                return query; // Return the original query if the list is null or empty.
            }
            var filterStringList = new List<string>();
            foreach (var item in filterList)
            {
                // Items are compared as text, so 5 matches a column whose ToString is "5".
                filterStringList.Add((item != null) ? item.ToString() : null);
            }
            var propertyAccessList = Expression.Property(parameter, property.Name);

            Expression propertyAccessListStr;
            if (propertyAccessList.Type != typeof(string))
            {
                // Non-string columns go through ToString so the comparison is always
                // string-to-string.
                propertyAccessListStr = Expression.Call(propertyAccessList, typeof(object).GetMethod("ToString"));
            }
            else
            {
                propertyAccessListStr = propertyAccessList;
            }

            // The Enumerable.Contains overload with two parameters, made for string; EF Core turns
            // it into an SQL IN list.
            var containsMethod = Expression.Call(
                typeof(Enumerable).GetMethods()
                    .First(m => m.Name == "Contains" && m.GetParameters().Length == 2)
                    .MakeGenericMethod(typeof(string)),

                Expression.Constant(filterStringList),
                propertyAccessListStr
            );
            return query.Where(Expression.Lambda<Func<T, bool>>(containsMethod, parameter));
        }

        #region EFCore Extension
        /// <summary>  
        /// Search based on any value in all params with EF.Functions.Like to achieve search wild card (SQL like query %search%)
        /// SQL --> WHERE columnName LIKE '%searchValue%'
        /// Lambda --> x => EF.Functions.Like(x.ColumnName, "%searchValue%")
        /// </summary>
        /// <typeparam name="T">Type representing the entity.</typeparam>
        /// <param name="query">IQueryable</param>
        /// <param name="search">Search value</param>
        /// <returns>Search return</returns>
        public static IQueryable<T> SearchByAllParams<T>(this IQueryable<T> query, string search)
            where T : class
        {
            // A blank search returns the query unchanged rather than matching nothing.
            if (string.IsNullOrWhiteSpace(search))
                return query;

            var parameter = Expression.Parameter(typeof(T), "x");
            // The term is lowered, but column values are not, so case handling rests on the
            // database collation.
            var searchValue = search.ToLower();

            // Build the OR expression for all properties
            Expression? orExpression = null;

            // Every public property is included, so the entity must not expose properties that
            // have no column.
            foreach (var property in typeof(T).GetProperties())
            {
                var propertyAccess = Expression.Property(parameter, property.Name);

                // Check if the property type is nullable or a reference type (not a value type)
                bool isNullable = !property.PropertyType.IsValueType || Nullable.GetUnderlyingType(property.PropertyType) != null;

                // Null check for nullable or reference types
                Expression? notNullCheck = null;
                Expression? efLikeCall = null;

                if (isNullable)
                {
                    // Nullable columns are tested for null first, so null cells never match.
                    notNullCheck = Expression.NotEqual(propertyAccess, Expression.Constant(null, property.PropertyType));
                }

                // Dates are turned into text through a custom database function so the LIKE runs
                // against their string form.
                if (property.PropertyType == typeof(DateTime?) || property.PropertyType == typeof(DateTime))
                {
                    var convertToStringCall = Expression.Call(
                       typeof(CustomDbFunctionsExtensions).GetMethod("ConvertToString"),
                       propertyAccess
                   );

                    efLikeCall = Expression.Call(
                        typeof(DbFunctionsExtensions).GetMethod(
                            "Like",
                            new[] { typeof(DbFunctions), typeof(string), typeof(string) }
                        ),
                        Expression.Constant(EF.Functions),
                        convertToStringCall,
                        Expression.Constant($"%{searchValue}%")
                    );
                }
                else if (property.PropertyType != typeof(string))
                {
                    // Other value types are compared through ToString, so searching "12" also
                    // matches 112.
                    var propertyAccessStr = Expression.Call(propertyAccess, typeof(object).GetMethod("ToString"));
                    efLikeCall = Expression.Call(
                        typeof(DbFunctionsExtensions).GetMethod(
                            "Like",
                            new[] { typeof(DbFunctions), typeof(string), typeof(string) }
                        ),
                        Expression.Constant(EF.Functions),
                        propertyAccessStr,
                        Expression.Constant($"%{searchValue}%")
                    );
                }
                else
                {
                    efLikeCall = Expression.Call(
                        typeof(DbFunctionsExtensions).GetMethod(
                            "Like",
                            new[] { typeof(DbFunctions), typeof(string), typeof(string) }
                        ),
                        Expression.Constant(EF.Functions),
                        propertyAccess,
                        Expression.Constant($"%{searchValue}%")
                    );
                }

                // Combine null check with the condition if necessary
                Expression currentExpression;
                if (notNullCheck != null)
                {
                    currentExpression = Expression.AndAlso(notNullCheck, efLikeCall);
                }
                else
                {
                    currentExpression = efLikeCall;
                }

                // Combine with the OR expression
                if (orExpression == null)
                {
                    orExpression = currentExpression;
                }
                else
                {
                    // Each property check is joined with OR, so a row matches if any one column
                    // contains the term.
                    orExpression = Expression.OrElse(orExpression, currentExpression);
                }
            }

            // A type with no properties leaves the query unfiltered.
            if (orExpression != null)
            {
                query = query.Where(Expression.Lambda<Func<T, bool>>(orExpression, parameter));
            }

            return query;
        }

        /// <summary>  
        /// Get unique values of the selected field
        /// </summary>
        /// <typeparam name="T">Type representing the entity.</typeparam>
        /// <param name="query">IQueryable</param>
        /// <param name="propertyName">Name of the property</param>
        /// <param name="search">Search value</param>
        /// <returns>Filtered values return</returns>
        public static IQueryable<object> GetUniqueValuesByProperty<T>(
            this IQueryable<T> query,
            string propertyName,
            object search
        )
        {
            // Create an expression to access the property by its name
            var parameter = Expression.Parameter(typeof(T), "x");
            // propertyName must match exactly, including case; Expression.Property throws for an
            // unknown name.
            var propertyAccess = Expression.Property(parameter, propertyName);
            // The value is boxed to object so one return type serves columns of every type.
            var propertyLambda = Expression.Lambda<Func<T, object>>(
                Expression.Convert(propertyAccess, typeof(object)),
                parameter
            );

            // A search narrows the candidates to values containing it, matched with LIKE.
            if (search != null)
            {
                Expression<Func<T, bool>> lambda = SingleSearch<T>(search, parameter, propertyAccess);
                query = query.Where(lambda);
            }

            // Select the distinct values of the specified property
            var uniqueValues = query
                .Select(propertyLambda)
                .Distinct();

            return uniqueValues;
        }

        /// <summary>  
        /// Construct a lambda expression to perform a search for a specific value in a given IQueryable's property using EF.Functions.Like.
        /// </summary>
        /// <typeparam name="T">Type representing the entity which the IQueryable operates on.</typeparam>
        /// <param name="search">The search value to be used in the query.</param>
        /// <param name="parameter">The parameter expression for the lambda.</param>
        /// <param name="propertyAccess">The member expression representing access to the desired property of the entity.</param>
        /// <returns>A lambda expression performing the desired search.</returns>
        private static Expression<Func<T, bool>> SingleSearch<T>(object search, ParameterExpression parameter, MemberExpression propertyAccess)
        {
            // Non-string members are compared through ToString; the search is put into the pattern
            // unescaped, so % or _ inside it act as wildcards.
            Expression propertyAccessStr;
            if (propertyAccess.Type != typeof(string))
            {
                propertyAccessStr = Expression.Call(propertyAccess, typeof(object).GetMethod("ToString"));
            }
            else
            {
                propertyAccessStr = propertyAccess;
            }
            var lambda = Expression.Lambda<Func<T, bool>>(
                Expression.Call(
                    typeof(DbFunctionsExtensions).GetMethod(
                        "Like",
                        new[] { typeof(DbFunctions), typeof(string), typeof(string) }
                    ),
                    Expression.Constant(EF.Functions),
                    propertyAccessStr,
                    Expression.Constant($"%{search}%")
                ),
                parameter
            );

            return lambda;
        }

        /// <summary>  
        /// Change IQueryable sort based on sort column (String value) and direction of sort (Asc or Desc)
        /// </summary>
        /// <typeparam name="T">Type representing the entity.</typeparam>
        /// <param name="source">IQueryable</param>
        /// <param name="sortColumn">Name of the property to sort by</param>
        /// <param name="direction">Direction of sort (Asc or Desc)</param>
        /// <returns>Sorted return</returns>
        public static IQueryable<T> ApplySorting<T>(this IQueryable<T> source, string sortColumn, string direction)
        {
            if (string.IsNullOrEmpty(sortColumn))
            {
                return source;
            }

            // An unknown column after capitalisation leaves the order unchanged instead of
            // throwing.
            sortColumn = char.ToUpper(sortColumn[0]) + sortColumn.Substring(1);

            var type = typeof(T);
            var property = type.GetProperty(sortColumn);

            if (property == null)
            {
                return source;
            }

            var parameter = Expression.Parameter(type, "p");
            var propertyAccess = Expression.MakeMemberAccess(parameter, property);
            var orderByExpression = Expression.Lambda(propertyAccess, parameter);

            // Any direction other than "desc", in any case, including null, sorts ascending.
            string methodName = string.Equals(direction, "desc", StringComparison.OrdinalIgnoreCase) ? "OrderByDescending" : "OrderBy";

            // The call is built by hand because the key type is known only at run time, as
            // property.PropertyType.
            var resultExpression = Expression.Call(
                typeof(Queryable),
                methodName,
                new[] { type, property.PropertyType },
                source.Expression,
                Expression.Quote(orderByExpression)
            );

            return source.Provider.CreateQuery<T>(resultExpression);
        }
    }
    #endregion
}
