/*
 * Drives Form1 through its toolbar and its LocateData handler, then checks the rows that reach the
 * viewer, the exported .xls and a printed PDF. Recursive helpers find controls anywhere in the
 * form and click toolbar items by caption. The export and print tests write files outside the
 * build folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GrapeCity.ActiveReports;
using NPOI.HSSF.UserModel;
using Windows_Exports;
using Xunit;

// Built into src/bin/Debug and run with LANG=en_GB.UTF-8 and MONO_IOMAP=all, as the README starts the program.
public class Form1Tests
{
    /// <summary>
    /// Walks the tree depth-first, so each child comes just before its own descendants, and the
    /// starting control is left out.
    /// </summary>
    static IEnumerable<Control> All(Control control)
    {
        return control.Controls.Cast<Control>().SelectMany(child => All(child).Prepend(child));
    }

    static void Click(Form1 form, string button)
    {
        // Single throws unless exactly one toolbar item anywhere on the form carries that caption.
        All(form).OfType<ToolStrip>().SelectMany(strip => strip.Items.Cast<ToolStripItem>()).Single(item => item.Text == button).PerformClick();
    }

    [Fact]
    public void ViewerShowsRowsOfAllThreeDataSets()
    {
        Form1 form = new Form1();
        string shown = string.Join("\n", All(form).OfType<TextBox>().Select(box => box.Text));
        Assert.Contains("T-80111.PV", shown);
        Assert.Contains("开始时间\t22/08/2017 09:00:00", shown);
        Assert.Contains("1\tSVCTL61\t838", shown);

        // The day-first dates are read the same under a month-first culture.
        CultureInfo culture = CultureInfo.CurrentCulture;
        // Under en-US, a culture-dependent parse would read the text month first, so this value
        // holds only if LocateData parses without the current culture.
        CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
        LocateDataSourceEventArgs args = new LocateDataSourceEventArgs { DataSourceName = "DataSource2", DataSetName = "DataSet2" };
        try { form.LocateData(null, args); } finally { CultureInfo.CurrentCulture = culture; }
        Assert.Equal(new DateTime(2017, 8, 22, 9, 0, 0), ((List<Form1.TimeInfo>)args.Data)[0].Value);
    }

    [Fact]
    public void LocateDataLeavesAnUnservedPairUnset()
    {
        LocateDataSourceEventArgs args = new LocateDataSourceEventArgs { DataSourceName = "DataSource1", DataSetName = "DataSet2" };
        new Form1().LocateData(null, args);
        Assert.Null(args.Data);
    }

    [Fact]
    public void ExportWritesAndReplacesTheXls()
    {
        string xls = @"D:\MyExcel\MyExcel.xls";
        Form1 form = new Form1();
        // On the second pass the file holds plain text, so reading a workbook back proves that
        // export replaced an existing file.
        for (int click = 0; click < 2; click++)
        {
            Click(form, "导出Excel");
            using (Stream stream = File.OpenRead(xls))
            {
                HSSFWorkbook book = new HSSFWorkbook(stream);
                // These fixed row and cell indices depend on the order and length of the tables
                // that Form1 serves.
                Assert.Equal("T-80111.PV", book.GetSheetAt(0).GetRow(0).GetCell(2).StringCellValue);
                Assert.Equal("开始时间", book.GetSheetAt(0).GetRow(30).GetCell(0).StringCellValue);
                Assert.Equal(838, book.GetSheetAt(0).GetRow(33).GetCell(2).NumericCellValue);
            }
            File.WriteAllText(xls, "replaced by the next click");
        }
    }

    [Fact]
    public void PrintAcceptedInTheDialogMakesAPdf()
    {
        DirectoryInfo pdfs = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF"));
        int before = pdfs.Exists ? pdfs.GetFiles("*.pdf").Length : 0;
        // Idle fires inside a modal dialog's message loop, so this presses each open form's accept
        // button. ToList copies the list because a click can close a form.
        EventHandler accept = (sender, e) =>
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
                (dialog.AcceptButton as Button)?.PerformClick();
        };
        // Run from a folder that holds only the report, as viewing and export find it.
        string folder = Environment.CurrentDirectory;
        Directory.CreateDirectory("print");
        File.Copy("RdlReport1.rdlx", Path.Combine("print", "RdlReport1.rdlx"), true);
        Environment.CurrentDirectory = "print";
        Application.Idle += accept;
        try { Click(new Form1(), "打印"); } finally { Application.Idle -= accept; Environment.CurrentDirectory = folder; }
        // Polls once a second, for up to 60 tries, until the PDF count changes. Refresh updates
        // the cached Exists value.
        for (int i = 0; i < 60 && (!pdfs.Exists || pdfs.GetFiles("*.pdf").Length == before); i++, pdfs.Refresh())
            Thread.Sleep(1000);
        FileInfo pdf = pdfs.GetFiles("*.pdf").OrderBy(file => file.LastWriteTime).Last();
        Assert.Contains("/Type /Page", File.ReadAllText(pdf.FullName));
        // A 14 × 20 cm sheet, in points.
        Assert.Contains("/MediaBox [0 0 396 566]", File.ReadAllText(pdf.FullName));
    }
}
