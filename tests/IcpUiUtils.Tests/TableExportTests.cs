using System;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using ClosedXML.Excel;
using Xunit;

// The tests show WinForms windows, which Mono's X11 driver handles on one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IcpUiUtils.Tests
{
    /// <summary>
    /// A table pane's File > Export: the whole grid as comma- or tab-delimited text, as XML and as an
    /// Excel workbook, then the workbook handed to Excel, which cannot be started here.
    /// </summary>
    public class TableExportTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "IcpUiUtilsExport" + Guid.NewGuid().ToString("N"));
        private readonly Form m_form = new Form();
        private readonly GridControlBase m_grid = new GridControlBase { Dock = DockStyle.Fill };

        public TableExportTests()
        {
            Directory.CreateDirectory(m_folder);
            DataTable table = new DataTable("Batch");
            table.Columns.Add("Sample Name", typeof(string));
            table.Columns.Add("Dilution", typeof(double));
            table.Columns.Add("_Outlier_Summary_", typeof(string));
            table.Rows.Add("Blank", 1.0, "");
            table.Rows.Add("Std 1", 10.0, "ISTD,QC");
            m_form.Controls.Add(m_grid);
            m_grid.DataSource = table;
            m_form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            m_form.Dispose();
            Directory.Delete(m_folder, true);
        }

        private string ExportText(string delimiter)
        {
            StringWriter writer = new StringWriter();
            using (GridTextExporter exporter = new GridTextExporter(writer, delimiter))
            {
                Assert.True(exporter.Export(m_grid));
            }
            Assert.False(m_grid.Exporting);
            return writer.ToString();
        }

        [Fact]
        public void TheGridIsWrittenAsCommaAndTabSeparatedTextAndAsXml()
        {
            // Only the comma output quotes the outlier summary, whose text holds commas.
            Assert.Equal(new[] { "Sample Name,Dilution,_Outlier_Summary_", "Blank,1,\"\"", "Std 1,10,\"ISTD,QC\"", "" },
                ExportText(",").Split(new[] { Environment.NewLine }, StringSplitOptions.None));
            Assert.Equal(new[] { "Sample Name\tDilution\t_Outlier_Summary_", "Blank\t1\t", "Std 1\t10\tISTD,QC", "" },
                ExportText("\t").Split(new[] { Environment.NewLine }, StringSplitOptions.None));

            string xmlFile = Path.Combine(m_folder, "table.xml");
            using (XmlTextWriter writer = new XmlTextWriter(xmlFile, Encoding.Unicode))
            using (GridXmlExporter exporter = new GridXmlExporter(writer, "Quant"))
            {
                Assert.True(exporter.Export(m_grid));
            }
            XmlDocument document = new XmlDocument();
            document.Load(xmlFile);
            Assert.Equal("Quant", document.DocumentElement.Name);
            XmlNodeList rows = document.DocumentElement.SelectNodes("Batch");
            Assert.Equal(2, rows.Count);
            // A caption that is no XML name is encoded, and decodes back to the caption.
            XmlElement name = (XmlElement)rows[1].FirstChild;
            Assert.Equal("Sample Name", XmlConvert.DecodeName(name.Name));
            Assert.Equal("Std 1", name.InnerText);
            Assert.Equal("10", rows[1].SelectSingleNode("Dilution").InnerText);
        }

        [Fact]
        public void TheGridIsWrittenToAWorkbookThatExcelCannotBeStartedToOpen()
        {
            string file = Path.Combine(m_folder, "table.xlsx");
            using (GridExcelExporter exporter = new GridExcelExporter(file))
            {
                Assert.True(exporter.Export(m_grid));
            }
            using (XLWorkbook workbook = new XLWorkbook(file))
            {
                IXLWorksheet sheet = workbook.Worksheet(1);
                Assert.Equal("Sample Name", sheet.Cell(1, 1).GetString());
                Assert.Equal("Std 1", sheet.Cell(3, 1).GetString());
                Assert.Equal(10.0, sheet.Cell(3, 2).GetDouble());
            }

            // Opening the exported file in Excel, on a worker thread behind a progress dialog, ends
            // where Excel cannot be started here; the error comes back to the window's thread.
            IUiState window = (IUiState)new Window(typeof(IUiState), m_form).GetTransparentProxy();
            UIException e = Assert.Throws<UIException>(() => SelectedExportExcelFileOpenHelper.Do(window, file));
            Assert.IsType<COMException>(e.InnerException);
        }

        /// <summary>The main window as the helper sees it: the frame that owns its dialog.</summary>
        private sealed class Window : RealProxy
        {
            private readonly Form m_form;

            internal Window(Type type, Form form)
                : base(type)
            {
                m_form = form;
            }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                object result = call.MethodName == "get_Handle" ? (object)m_form.Handle : new Window(typeof(IMainFrame), m_form).GetTransparentProxy();
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
