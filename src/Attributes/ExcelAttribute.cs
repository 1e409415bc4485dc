/*
 * Attribute, allowed on any target, that carries an export flag, a localization flag and a title.
 * The two-argument constructor always sets IsExported to true.
 */
using System.Runtime.CompilerServices;

namespace renmeria.DLL.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class ExcelAttribute : Attribute
    {
        /// <summary>
        /// The parameterless form leaves IsExported and IsLocalized false.
        /// </summary>
        public ExcelAttribute()
        {
            Title = string.Empty;
        }

        public ExcelAttribute(string title, bool isLocalized)
        {
            IsExported = true;
            IsLocalized = isLocalized;
            Title = title;
        }

        public ExcelAttribute(bool isExported, string title, bool isLocalized)
        {
            IsExported = isExported;
            IsLocalized = isLocalized;
            Title = title;
        }

        public bool IsExported { get; set; }

        public bool IsLocalized { get; set; }

        public string Title { get; set; }
    }
}
