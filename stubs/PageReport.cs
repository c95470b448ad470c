// Stand-in for the report library's page report, document and printing: it reads the report
// file and makes one row per item of the data that LocateDataSource hands in for each table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using GrapeCity.ActiveReports.Export.Excel.Page;
using GrapeCity.ActiveReports.Extensibility.Rendering;
using GrapeCity.ActiveReports.Rendering.IO;

namespace GrapeCity.ActiveReports
{
    public class PageReport
    {
        public PageReport(FileInfo file)
        {
            Document = new PageDocument(file);
        }

        public PageDocument Document { get; }
    }

    public class LocateDataSourceEventArgs : EventArgs
    {
        public string DataSourceName { get; set; }
        public string DataSetName { get; set; }
        public object Data { get; set; }
    }

    public class Printer : PrintDocument
    {
        public PaperSize PaperSize { get; } = new PaperSize();
    }

    public class PageDocument
    {
        readonly FileInfo file;

        public PageDocument(FileInfo file)
        {
            this.file = file;
        }

        public event EventHandler<LocateDataSourceEventArgs> LocateDataSource;

        public Printer Printer { get; } = new Printer();

        /// <summary>Runs the report: the rows of its tables in order, a value for each text box.</summary>
        public List<object[]> Run()
        {
            XElement report;
            using (Stream stream = file.OpenRead())
                report = XElement.Load(stream);
            XNamespace ns = report.Name.Namespace;
            List<object[]> rows = new List<object[]>();
            foreach (XElement table in report.Descendants(ns + "Table"))
            {
                XElement set = report.Descendants(ns + "DataSet").First(s => (string)s.Attribute("Name") == (string)table.Element(ns + "DataSetName"));
                LocateDataSourceEventArgs args = new LocateDataSourceEventArgs { DataSourceName = (string)set.Descendants(ns + "DataSourceName").First(), DataSetName = (string)set.Attribute("Name") };
                LocateDataSource?.Invoke(this, args);
                if (args.Data is IEnumerable items)
                    foreach (object item in items)
                        rows.Add(table.Descendants(ns + "Textbox").Select(box => Value(set, (string)box.Element(ns + "Value"), item)).ToArray());
            }
            return rows;
        }

        static object Value(XElement set, string text, object item)
        {
            Match field = Regex.Match(text, @"^=Fields!(\w+)\.Value$");
            if (!field.Success)
                return text;
            XNamespace ns = set.Name.Namespace;
            string dataField = (string)set.Descendants(ns + "Field").First(f => (string)f.Attribute("Name") == field.Groups[1].Value).Element(ns + "DataField");
            return item.GetType().GetProperty(dataField).GetValue(item);
        }

        /// <summary>
        /// The settings argument is ignored in this stub, whereas the library applies it to the
        /// export.
        /// </summary>
        public void Render(ExcelRenderingExtension extension, FileStreamProvider provider, ISettings settings)
        {
            extension.Render(Run(), provider);
        }
    }

    public static class PrintExtension
    {
        /// <summary>
        /// In this stub showProgressDialog is ignored and no progress dialog appears, unlike the
        /// library. Pages print as plain text lines in the default font.
        /// </summary>
        public static void Print(PageDocument document, bool showPrintDialog, bool showProgressDialog)
        {
            Printer printer = document.Printer;
            if (showPrintDialog && new PrintDialog { Document = printer }.ShowDialog() != DialogResult.OK)
                return;
            List<object[]> rows = document.Run();
            int next = 0;
            printer.DefaultPageSettings.PaperSize = printer.PaperSize;
            printer.PrintPage += (sender, e) =>
            {
                Font font = Control.DefaultFont;
                Rectangle page = e.MarginBounds;
                for (float y = page.Top; next < rows.Count && (y == page.Top || y + font.Height <= page.Bottom); y += font.Height)
                    e.Graphics.DrawString(string.Join("  ", rows[next++]), font, Brushes.Black, page.Left, y);
                e.HasMorePages = next < rows.Count;
            };
            printer.Print();
        }
    }
}
