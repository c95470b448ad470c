/*
 * Loads the page report into the viewer and feeds it in-memory data through LocateData, which each
 * PageReport must have attached to its LocateDataSource event before it asks for data. Three
 * nested classes give the row shapes for the three data sets. The Excel and print toolbar buttons
 * wired in the designer each build a fresh PageReport from the same relative file and attach
 * LocateData again. Excel export writes an .xls file under D:\MyExcel, and printing uses a custom
 * sheet size.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Export.Excel.Page;
using GrapeCity.ActiveReports.Rendering.IO;
using System.Drawing.Printing;
using GrapeCity.ActiveReports.Export.Pdf.Page;

namespace Windows_Exports
{
    public partial class Form1 : Form
    {
         

        /// <summary>
        /// Row type for DataSet1. Active is filled with 0 or 1, and Value with a fraction just
        /// above 0.95.
        /// </summary>
        public class FormData
        {
            public string Main { get; set; }
            public string Sub { get; set; }
            public string Variable { get; set; }
            public string Type { get; set; }
            public double Active { get; set; }
            public double Value { get; set; }

        }

        public class TimeInfo
        {
            public string Type { get; set; }
            /// <summary>
            /// Declared as Object so one list can carry both DateTime values and a double.
            /// </summary>
            public Object Value { get; set; }

        }

        /// <summary>
        /// Row type for DataSet3: a rank, a label and a count.
        /// </summary>
        public class Operate
        {
            public int Number { get; set; }
            public string Type { get; set; }
            public int Count { get; set; }

        }
      

        public Form1()
        {
            InitializeComponent();
            this.viewer1.Sidebar.Visible = true;

            // The handler is attached before LoadDocument so the viewer's first data request is
            // already answered.
            PageReport pageReport = new PageReport(new FileInfo("RdlReport1.rdlx"));
            pageReport.Document.LocateDataSource += this.LocateData;
            viewer1.LoadDocument(pageReport.Document);


             
        }


        public void LocateData(object sender, LocateDataSourceEventArgs args)
        {

            // A request is matched on both the source and the data set name. Any pair not listed
            // below leaves args.Data unset.
            if (args.DataSourceName == "DataSource1")
            {
                if (args.DataSetName == "DataSet1")
                {
                    List<FormData> _list = new List<FormData>();

                    // The three loops produce 3 × 5 × 2 = 30 rows. For i=1, j=2, k=1: Sub is
                    // "T-8012子控制器", Variable is "T-80121.PV", Active is (1+2+1)%2 = 0, and Value
                    // is (95 − 0.1 + 0.2 + 0.01)/100 = 0.9511. Because the string comes first, the
                    // digits are concatenated rather than added.
                    for (int i = 1; i <= 3; i++)
                    {  
                        for (int j = 1; j <= 5; j++)
                            for (int k = 1; k <= 2; k++)
                        {
                              _list.Add(new FormData
                            {
                                Main = i + "CM主控制器",
                                Sub = "T-80" + i + j + "子控制器",
                                Variable = "T-80" + i + j + k + ".PV",
                                Type = "CV投用情况",
                                Active = (i + j + k) % 2,
                                Value = (95 - i/10.0 + j/10.0 + k/100.0)/100
                            });
                        }

                       
                    }

                    args.Data = _list;  
                }
            }


            if (args.DataSourceName == "DataSource2")
            {
                if (args.DataSetName == "DataSet2")
                {
                    List<TimeInfo> _list = new List<TimeInfo>();
                    // The strings put the day first, so they are parsed as en-GB whatever the current culture.
                    _list.Add(new TimeInfo { Type = "开始时间", Value = Convert.ToDateTime("22/08/2017 09:00:00", CultureInfo.GetCultureInfo("en-GB")) });
                    _list.Add(new TimeInfo { Type = "结束时间", Value = Convert.ToDateTime("22/08/2017 10:00:00", CultureInfo.GetCultureInfo("en-GB")) });
                    // Unlike the two rows above, this row stores a plain double.
                    _list.Add(new TimeInfo { Type = "CV投用指标", Value =  0.95 });
                   
                    args.Data = _list;
                }
            }

            if (args.DataSourceName == "DataSource3")
            {
                if (args.DataSetName == "DataSet3")
                {
                    List<Operate> _list = new List<Operate>();
                    // Number gives each row a fixed position, and the last row, 11, gathers
                    // everything outside the ten named types.
                    _list.Add(new Operate { Number = 1, Type = "SVCTL61" , Count = 838});
                    _list.Add(new Operate { Number = 2, Type = "SVCTL64" , Count = 226});
                    _list.Add(new Operate { Number = 3, Type = "SVCTL23" , Count = 222});
                    _list.Add(new Operate { Number = 4, Type = "SVCTL55" , Count = 37});
                    _list.Add(new Operate { Number = 5, Type = "SVCTL63" , Count = 35});
                    _list.Add(new Operate { Number = 6, Type = "SVCTL01" , Count = 30});
                    _list.Add(new Operate { Number = 7, Type = "SVCTL14" , Count = 29});
                    _list.Add(new Operate { Number = 8, Type = "SVCTL25" , Count = 27});
                    _list.Add(new Operate { Number = 9, Type = "SVCTL02" , Count = 26});
                    _list.Add(new Operate { Number = 10, Type = "SVCTL54", Count = 20 });
                    _list.Add(new Operate { Number = 11, Type = "其他" , Count = 969});

                    args.Data = _list;
                }
            }


        }


       public void tsbExcel_Click(object sender, EventArgs e)
       {

           // This is a separate report instance from the one in the viewer, so it needs its own
           // LocateData hookup to get rows.
           PageReport pageReport = new PageReport(new FileInfo("RdlReport1.rdlx"));
           pageReport.Document.LocateDataSource += this.LocateData;

           DirectoryInfo directory = new DirectoryInfo(@"D:\MyExcel");
           // Create makes any missing folders and does nothing if the folder already exists.
           directory.Create();

           // 创建导出EXCEL实例
           ExcelRenderingExtensionSettings extensionSettings = new ExcelRenderingExtensionSettings();

           // 定义导出格式， 导出EXCEL格式为.xls
           extensionSettings.FileFormat = FileFormat.Xls; 

           // 定义导出扩展
           ExcelRenderingExtension renderingExtension = new ExcelRenderingExtension();

           //打开要输出的excel文件
           FileStreamProvider streamProvider = new FileStreamProvider(directory, Path.GetFileNameWithoutExtension(directory.Name));
           // The base file name comes from the folder name, "MyExcel". With overwrite on, each
           // click replaces the previous export instead of failing.
           streamProvider.OverwriteOutputFile = true;

           //开始输出
           pageReport.Document.Render(renderingExtension, streamProvider, extensionSettings.GetSettings());



       }

     

       private void tsbPrint_Click(object sender, EventArgs e)
       {

           // Relative to the working directory, the same path used for viewing and export.
           PageReport pageReport = new PageReport(new FileInfo("RdlReport1.rdlx"));
           // Each new PageReport needs its own LocateData hookup or its data sets stay empty.
           pageReport.Document.LocateDataSource += this.LocateData;


           // Zeroing the margins lets the report use the whole sheet.
           pageReport.Document.Printer.DefaultPageSettings.Margins.Bottom = 0;
           pageReport.Document.Printer.DefaultPageSettings.Margins.Left = 0;
           pageReport.Document.Printer.DefaultPageSettings.Margins.Right = 0;
           pageReport.Document.Printer.DefaultPageSettings.Margins.Top = 0;

           // A custom paper kind lets the Width and Height below take effect. They are
           // in hundredths of an inch: a 14 × 20 cm sheet.
           pageReport.Document.Printer.PaperSize.RawKind = (int)PaperKind.Custom;
           // Traced: 14 / 2.54 × 100 = 551.18, truncated to 551. For the height, 20 cm gives
           // 787.4, truncated to 787.
           pageReport.Document.Printer.PaperSize.Width = (int)(14 / 2.54 * 100);
           pageReport.Document.Printer.PaperSize.Height = (int)(20 / 2.54 * 100);

           // Printing uses the margin and paper settings made above on this document's printer.
           GrapeCity.ActiveReports.PrintExtension.Print(pageReport.Document, true, true);


       }


    }
}
