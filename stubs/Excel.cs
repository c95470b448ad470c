// Stand-in for the report library's Excel export and file output; NPOI writes the .xls itself.
using System;
using System.Collections.Generic;
using System.IO;
using GrapeCity.ActiveReports.Extensibility.Rendering;
using GrapeCity.ActiveReports.Rendering.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace GrapeCity.ActiveReports.Extensibility.Rendering
{
    public interface ISettings
    {
    }
}

namespace GrapeCity.ActiveReports.Export.Pdf.Page
{
}

namespace GrapeCity.ActiveReports.Rendering.IO
{
    public class FileStreamProvider
    {
        readonly DirectoryInfo directory;
        readonly string baseName;

        public FileStreamProvider(DirectoryInfo directory, string baseName)
        {
            this.directory = directory;
            this.baseName = baseName;
        }

        public bool OverwriteOutputFile { get; set; }

        internal Stream Create(string extension)
        {
            // Under MONO_IOMAP the folder that Form1 creates is not the one that files open in.
            Directory.CreateDirectory(directory.FullName);
            return new FileStream(Path.Combine(directory.FullName, baseName + extension), OverwriteOutputFile ? FileMode.Create : FileMode.CreateNew);
        }
    }
}

namespace GrapeCity.ActiveReports.Export.Excel.Page
{
    public enum FileFormat
    {
        Xls
    }

    public class ExcelRenderingExtensionSettings : ISettings
    {
        public FileFormat FileFormat { get; set; }

        public ISettings GetSettings()
        {
            return this;
        }
    }

    public class ExcelRenderingExtension
    {
        /// <summary>
        /// The library's Excel export lays out the report's rendered pages, while this stub writes
        /// one sheet with a row per report row: numbers for int and double values, and text for
        /// everything else.
        /// </summary>
        internal void Render(List<object[]> rows, FileStreamProvider provider)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet();
            for (int i = 0; i < rows.Count; i++)
            {
                IRow row = sheet.CreateRow(i);
                for (int j = 0; j < rows[i].Length; j++)
                {
                    object value = rows[i][j];
                    if (value is double || value is int)
                        row.CreateCell(j).SetCellValue(Convert.ToDouble(value));
                    else
                        row.CreateCell(j).SetCellValue(Convert.ToString(value));
                }
            }
            using (Stream stream = provider.Create(".xls"))
                book.Write(stream);
        }
    }
}
