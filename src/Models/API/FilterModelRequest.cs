using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace renmeria.DLL.Models.API
{
    /// <summary>
    /// Represents a filter model request with field name and value.
    /// </summary>
    public class FilterModelRequest
    {
        /// <summary>
        /// Gets or sets the name of the field to filter by.
        /// </summary>
        public required string FieldName { get; set; }

        /// <summary>
        /// Gets or sets the value to filter by.
        /// </summary>
        public required object Value { get; set; }
        
        /// <summary>
        /// Gets or sets the upper value of a range filter.
        /// </summary>
        public object SubValue { get; set; }

        /// <summary>
        /// Gets the value as a property value.
        /// </summary>
        [JsonIgnore]
        [NotMapped]
        public object ObjectValue => GetValueAsProperty(Value);
        
        /// <summary>
        /// Gets the sub value as a property value.
        /// </summary>
        [JsonIgnore]
        [NotMapped]
        public object ObjectSubValue => GetValueAsProperty(SubValue);

        /// <summary>
        /// Gets the property name by capitalizing the first letter of the field name.
        /// </summary>
        [JsonIgnore]
        [NotMapped]
        public string PropertyName => GetPropertyName();

        /// <summary>
        /// Converts the field name to a property name by capitalizing the first letter.
        /// </summary>
        /// <returns>The capitalized property name.</returns>
        public string GetPropertyName()
        {
            // FieldName must be non-empty; an empty name throws here. Only the first letter is
            // raised, so "milestone" maps to the Milestone property.
            return char.ToUpper(FieldName[0]) + FieldName.Substring(1);
        }

        /// <summary>
        /// Only a JsonElement yields a value; any other object, such as a plain string set in code,
        /// gives null, which makes ApplyFilters skip the filter.
        /// </summary>
        public object GetValueAsProperty(object itemValue)
        {
            if (itemValue is JsonElement jsonElement)
            {
                if (jsonElement.ValueKind == JsonValueKind.Null)
                {
                    return null;
                }

                // Numbers take the narrowest type that fits: 5 becomes int, 5000000000 becomes
                // long, 2.5 becomes double.
                return jsonElement.ValueKind switch
                {
                    JsonValueKind.String => jsonElement.GetString(),
                    JsonValueKind.Number => jsonElement.TryGetInt32(out int intValue) ? (object)intValue :
                                            jsonElement.TryGetInt64(out long longValue) ? (object)longValue :
                                            jsonElement.TryGetDouble(out double doubleValue) ? (object)doubleValue :
                                            throw new InvalidOperationException("The number value is not a valid int, long, or double."),
                    JsonValueKind.True or JsonValueKind.False => jsonElement.GetBoolean(),
                    JsonValueKind.Array => jsonElement.EnumerateArray().Select(ParseJsonElement).ToList(),
                    JsonValueKind.Object => jsonElement.EnumerateObject()
                        .ToDictionary(property => property.Name, property => ParseJsonElement(property.Value)),
                    JsonValueKind.Undefined => throw new InvalidOperationException("The value is undefined."),
                    _ => throw new InvalidOperationException("Unsupported value type."),
                };
            }

            return null;
        }

        /// <summary>
        /// Same mapping as GetValueAsProperty, used for the elements of arrays and objects, where a
        /// JSON null stays a null entry.
        /// </summary>
        private object ParseJsonElement(JsonElement element)
        {
            return element.ValueKind switch
            {
                JsonValueKind.String => element.GetString(),
                JsonValueKind.Number => element.TryGetInt32(out int intValue) ? (object)intValue :
                                        element.TryGetInt64(out long longValue) ? (object)longValue :
                                        element.TryGetDouble(out double doubleValue) ? (object)doubleValue :
                                        throw new InvalidOperationException("Unsupported number type."),
                JsonValueKind.True or JsonValueKind.False => element.GetBoolean(),
                JsonValueKind.Null => null,
                JsonValueKind.Array => element.EnumerateArray().Select(ParseJsonElement).ToList(),
                JsonValueKind.Object => element.EnumerateObject().ToDictionary(
                    property => property.Name,
                    property => ParseJsonElement(property.Value)
                ),
                _ => throw new InvalidOperationException("Unsupported value type."),
            };
        }
    }
}
