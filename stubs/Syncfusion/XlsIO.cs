// Stand-in for the spreadsheet API of the paid spreadsheet library (namespace Syncfusion.XlsIO) that
// the wiring diagram fills its template with. Only the called members; the work is done by ClosedXML.
namespace Syncfusion.XlsIO
{
    using System;
    using System.Drawing;
    using ClosedXML.Excel;

    /// <summary>File format of workbooks that the engine creates.</summary>
    public enum ExcelVersion
    {
        Excel2007
    }

    /// <summary>How a workbook file is opened.</summary>
    public enum ExcelOpenType
    {
        Automatic
    }

    /// <summary>What is parsed when a workbook is opened.</summary>
    public enum ExcelParseOptions
    {
        Default
    }

    /// <summary>The application object: the default version and the workbooks.</summary>
    public interface IApplication
    {
        ExcelVersion DefaultVersion { get; set; }

        IWorkbooks Workbooks { get; }
    }

    /// <summary>Opens workbooks.</summary>
    public interface IWorkbooks
    {
        IWorkbook Open(string path, ExcelOpenType openType, ExcelParseOptions parseOptions);
    }

    /// <summary>An open workbook, saved back to the file it was opened from.</summary>
    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }

        IFont CreateFont();

        void Save();

        void Close();
    }

    /// <summary>The sheets of a workbook by zero-based index.</summary>
    public interface IWorksheets
    {
        IWorksheet this[int index] { get; }
    }

    /// <summary>One sheet.</summary>
    public interface IWorksheet
    {
        ICells Range { get; }
    }

    /// <summary>The cells of a sheet by A1 address ("H44").</summary>
    public interface ICells
    {
        IRange this[string address] { get; }
    }

    /// <summary>One cell.</summary>
    public interface IRange
    {
        string Text { get; set; }

        IRichTextString RichText { get; }

        IStyle CellStyle { get; }
    }

    /// <summary>The character runs of a cell's text.</summary>
    public interface IRichTextString
    {
        void SetFont(int startIndex, int endIndex, IFont font);
    }

    /// <summary>The style of a cell.</summary>
    public interface IStyle
    {
        IFont Font { get; }
    }

    /// <summary>A font: size in points, name and colour.</summary>
    public interface IFont
    {
        double Size { get; set; }

        string FontName { get; set; }

        Color RGBColor { get; set; }
    }

    /// <summary>
    /// The engine that opens workbooks. It holds nothing open: a workbook is read into memory when
    /// opened and written when saved.
    /// </summary>
    public class ExcelEngine : IDisposable
    {
        /// <summary>The application object.</summary>
        public IApplication Excel { get; } = new Application();

        /// <summary>Nothing to release.</summary>
        public void Dispose()
        {
        }

        /// <summary>The application and its workbook collection.</summary>
        private sealed class Application : IApplication, IWorkbooks
        {
            public ExcelVersion DefaultVersion { get; set; }

            public IWorkbooks Workbooks
            {
                get { return this; }
            }

            public IWorkbook Open(string path, ExcelOpenType openType, ExcelParseOptions parseOptions)
            {
                return new Workbook(new XLWorkbook(path));
            }
        }
    }

    /// <summary>A workbook over a ClosedXML workbook.</summary>
    internal sealed class Workbook : IWorkbook, IWorksheets
    {
        /// <summary>The workbook; null once closed.</summary>
        private XLWorkbook book;

        internal Workbook(XLWorkbook book)
        {
            this.book = book;
        }

        public IWorksheets Worksheets
        {
            get { return this; }
        }

        /// <summary>The sheet at the index, or null when there is none.</summary>
        public IWorksheet this[int index]
        {
            get
            {
                if (index < 0 || index >= this.book.Worksheets.Count)
                {
                    return null;
                }

                return new Sheet(this.book.Worksheet(index + 1));
            }
        }

        /// <summary>A font not bound to any cell (Calibri 11, black), for SetFont.</summary>
        public IFont CreateFont()
        {
            return new Font(null);
        }

        public void Save()
        {
            this.book.Save();
        }

        public void Close()
        {
            if (this.book != null)
            {
                this.book.Dispose();
                this.book = null;
            }
        }
    }

    /// <summary>A sheet; its Range indexer gives a cell by A1 address.</summary>
    internal sealed class Sheet : IWorksheet, ICells
    {
        private readonly IXLWorksheet sheet;

        internal Sheet(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public ICells Range
        {
            get { return this; }
        }

        public IRange this[string address]
        {
            get { return new Cell(this.sheet.Cell(address)); }
        }
    }

    /// <summary>One cell: its text, its character runs and its style.</summary>
    internal sealed class Cell : IRange, IRichTextString, IStyle
    {
        private readonly IXLCell cell;

        internal Cell(IXLCell cell)
        {
            this.cell = cell;
        }

        /// <summary>The cell's text; setting it replaces value and runs with plain text.</summary>
        public string Text
        {
            get { return this.cell.GetFormattedString(); }
            set { this.cell.Value = value ?? string.Empty; }
        }

        public IRichTextString RichText
        {
            get { return this; }
        }

        public IStyle CellStyle
        {
            get { return this; }
        }

        /// <summary>The cell's own font; changing it also changes the runs that still carry it.</summary>
        public IFont Font
        {
            get { return new Font(this.cell); }
        }

        /// <summary>
        /// Gives the characters startIndex to endIndex (both included) the font. An empty or
        /// reversed span changes nothing; a span past the end stops at the end.
        /// </summary>
        public void SetFont(int startIndex, int endIndex, IFont font)
        {
            int length = Math.Min(endIndex + 1, this.cell.GetString().Length) - startIndex;
            if (startIndex < 0 || length <= 0)
            {
                return;
            }

            this.cell.GetRichText().Substring(startIndex, length)
                .SetFontSize(font.Size)
                .SetFontName(font.FontName)
                .SetFontColor(XLColor.FromColor(font.RGBColor));
        }
    }

    /// <summary>A font: a free one from CreateFont, or the font of a cell's style.</summary>
    internal sealed class Font : IFont
    {
        /// <summary>The cell whose style font this is, or null for a free font.</summary>
        private readonly IXLCell cell;

        private double size = 11;

        private string fontName = "Calibri";

        private Color color = Color.Black;

        internal Font(IXLCell cell)
        {
            this.cell = cell;
        }

        public double Size
        {
            get { return this.cell == null ? this.size : this.cell.Style.Font.FontSize; }
            set
            {
                if (this.cell == null)
                {
                    this.size = value;
                    return;
                }

                double old = this.cell.Style.Font.FontSize;
                this.cell.Style.Font.FontSize = value;
                if (this.cell.HasRichText)
                {
                    foreach (IXLRichString run in this.cell.GetRichText())
                    {
                        if (run.FontSize == old)
                        {
                            run.FontSize = value;
                        }
                    }
                }
            }
        }

        public string FontName
        {
            get { return this.cell == null ? this.fontName : this.cell.Style.Font.FontName; }
            set
            {
                if (this.cell == null)
                {
                    this.fontName = value;
                    return;
                }

                string old = this.cell.Style.Font.FontName;
                this.cell.Style.Font.FontName = value;
                if (this.cell.HasRichText)
                {
                    foreach (IXLRichString run in this.cell.GetRichText())
                    {
                        if (run.FontName == old)
                        {
                            run.FontName = value;
                        }
                    }
                }
            }
        }

        public Color RGBColor
        {
            get
            {
                if (this.cell == null)
                {
                    return this.color;
                }

                XLColor fontColor = this.cell.Style.Font.FontColor;
                return fontColor.ColorType == XLColorType.Theme ? Color.Black : fontColor.Color;
            }
            set
            {
                if (this.cell == null)
                {
                    this.color = value;
                }
                else
                {
                    this.cell.Style.Font.FontColor = XLColor.FromColor(value);
                }
            }
        }
    }
}
