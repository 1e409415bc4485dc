/*
 * Fills a ClosedXML worksheet as a table with one column per visible column request. Columns are
 * placed left to right from column 1, in request order. Each header goes in row 1, and property
 * values read by reflection fill the rows below, so item n lands in row n+1.
 */
using ClosedXML.Excel;
using renmeria.DLL.Models.API;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Reflection;

namespace renmeria.DLL.Extensions
{
    public static class AppExtensions
    {
        #region private methods
        public static void AddData<T>(this IXLWorksheet worksheet, List<T> data, List<ColumnRequest> columns)
        {
            int col = 1;
            // Hidden columns are skipped without leaving a gap.
            var visibleColumns = columns.Where(x => x.ColumnData.IsVisible).ToList();
            foreach (var column in visibleColumns)
            {
                //Capitalize the first character to match the property name
                var propertyName = char.ToUpper(column.Name[0]) + column.Name.Substring(1);
                // A name with no matching property gives null, so that column gets only empty
                // strings below its header.
                PropertyInfo propertyInfo = typeof(T).GetProperty(propertyName);

                int row = 1;
                worksheet.Cell(row, col).Value = column.DisplayName;

                foreach (var item in data)
                {
                    row++;
                    var propValue = propertyInfo?.GetValue(item, null);

                    if (propValue == null)
                        propValue = string.Empty;

                    // Only exact DateTime properties get the fixed pattern plus a newline. A
                    // DateTime? property keeps its default ToString text.
                    if (propertyInfo?.PropertyType == typeof(DateTime) && propValue != null)
                    {
                        propValue = ((DateTime)propValue).ToString("ddd dd/MM/yyyy, HH:mm") + Environment.NewLine;
                    }
                    // Each date in an array gets its own line, so three dates give three
                    // newline-ended lines in one cell.
                    if (propertyInfo?.PropertyType == typeof(DateTime[]) && propValue is DateTime[] dateTimes)
                    {
                        propValue = string.Empty;
                        foreach (DateTime dateTime in dateTimes)
                        {
                            propValue += dateTime.ToString("ddd dd/MM/yyyy, HH:mm") + Environment.NewLine;
                        }

                    }
                    worksheet.Cell(row, col).Value = propValue.ToString();
                }

                col++;
            }
        }
        #endregion
    }
}
