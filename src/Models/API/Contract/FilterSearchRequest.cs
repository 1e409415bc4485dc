/*
 * Carries paging, sorting, a table-wide search string, a property name, filters and a loosely
 * typed Search value. GetSearchValueAsProperty turns Search into a plain int, long, double,
 * string, bool or null.
 */
using System.Text.Json;

namespace renmeria.DLL.Models.API.Contract
{
    public class FilterSearchRequest
    {
        public int? Skip { get; set; }
        public int? Take { get; set; }
        /// <summary>
        /// Because the type is object, System.Text.Json deserializes this as a JsonElement, so read
        /// it through GetSearchValueAsProperty.
        /// </summary>
        public object? Search { get; set; }
        public string? SortColumn { get; set; }
        public string? SortDirection { get; set; }
        public string? TableSearch { get; set; }
        public string? PropertyName { get; set; }
        public List<FilterModelRequest>? Filters { get; set; }

        /// <summary>
        /// Convert the search value to its respective type.
        /// The search value set by client is always object type.
        /// </summary>
        public object? GetSearchValueAsProperty()
        {
            // Any other Search, such as a string assigned in code, yields null.
            if (Search is JsonElement jsonElement)
            {
                if (jsonElement.ValueKind == JsonValueKind.Null)
                {
                    return null;
                }

                // Numbers narrow to the first type that fits: 42 gives int, 5000000000 gives long
                // and 2.5 gives double. Objects and arrays throw rather than being converted.
                return jsonElement.ValueKind switch
                {
                    JsonValueKind.String => jsonElement.GetString() ?? throw new InvalidOperationException("The value is not a valid string."),
                    JsonValueKind.Number => jsonElement.TryGetInt32(out int intValue) ? (object)intValue :
                             jsonElement.TryGetInt64(out long longValue) ? (object)longValue :
                             jsonElement.TryGetDouble(out double doubleValue) ? (object)doubleValue :
                             throw new InvalidOperationException("The number value is not a valid integer or long."),
                    JsonValueKind.True or JsonValueKind.False => jsonElement.GetBoolean(),
                    JsonValueKind.Undefined => throw new InvalidOperationException("The value is undefined."),
                    JsonValueKind.Object or JsonValueKind.Array => throw new InvalidOperationException("The value is an object or array and cannot be converted to a simple type."),
                    _ => throw new InvalidOperationException("Unsupported value type."),
                };
            }

            return null;
        }
    }
}
