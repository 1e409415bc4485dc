/*
 * Formats a nullable date as day/month/four-digit-year text, or returns an empty string when it
 * has no value.
 */
using System;

namespace renmeria.DLL
{
    public static class CustomDbFunctionsExtensions
    {
        public static string ConvertToString(DateTime? value)
        {
            if (value.HasValue)
                return value.Value.ToString("dd/MM/yyyy");
            else
                return string.Empty;
        }
    }
}
