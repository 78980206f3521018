// Stand-in for Telerik Document Processing's SpreadsheetStreaming, which NuGet does not serve: writes
// a sheet of rows as XLSX or CSV, handing the writing on to MiniExcel.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MiniExcelLibs;

namespace Telerik.Documents.SpreadsheetStreaming
{
    public enum SpreadDocumentFormat
    {
        Xlsx,
        Csv
    }

    public static class SpreadExporter
    {
        /// <summary>Writes a header row of the column names, then a row for each item's values, in the columns' order.</summary>
        public static void Export(Stream stream, SpreadDocumentFormat format, IList<string> columns, IEnumerable<IList<object>> rows)
        {
            var sheet = rows.Select(row => columns.Select((column, i) => new { column, value = row[i] }).ToDictionary(c => c.column, c => c.value));
            stream.SaveAs(sheet, excelType: format == SpreadDocumentFormat.Xlsx ? ExcelType.XLSX : ExcelType.CSV);
        }
    }
}
