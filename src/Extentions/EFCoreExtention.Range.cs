using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;

namespace renmeria.DLL.Extentions
{
    public static partial class EFCoreExtention
    {
        /// <summary>
        /// Keeps the rows whose property lies between filterValue and filterSubValue, both ends
        /// included. The values come from JSON, so they are first converted to the property's type.
        /// </summary>
        /// <typeparam name="T">Type representing the entity.</typeparam>
        /// <param name="query">IQueryable query</param>
        /// <param name="parameter">Parameter expression for the lambda</param>
        /// <param name="property">Property info</param>
        /// <param name="filterValue">Lower bound</param>
        /// <param name="filterSubValue">Upper bound</param>
        /// <returns>Filtered IQueryable query</returns>
        private static IQueryable<T> ApplyRangeFilter<T>(
            IQueryable<T> query,
            ParameterExpression parameter,
            PropertyInfo property,
            object filterValue,
            object filterSubValue)
        {
            Type valueType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            object lower = Convert.ChangeType(filterValue, valueType, CultureInfo.InvariantCulture);
            object upper = Convert.ChangeType(filterSubValue, valueType, CultureInfo.InvariantCulture);

            // Bounds are read from a closure, so EF Core sends them as parameters, not constants.
            Expression<Func<object>> lowerAccess = () => lower;
            Expression<Func<object>> upperAccess = () => upper;

            MemberExpression propertyAccess = Expression.Property(parameter, property.Name);
            Expression range = Expression.AndAlso(
                Expression.GreaterThanOrEqual(propertyAccess, Expression.Convert(lowerAccess.Body, property.PropertyType)),
                Expression.LessThanOrEqual(propertyAccess, Expression.Convert(upperAccess.Body, property.PropertyType)));

            return query.Where(Expression.Lambda<Func<T, bool>>(range, parameter));
        }
    }
}
