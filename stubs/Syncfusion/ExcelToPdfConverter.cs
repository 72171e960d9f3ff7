// Stand-in for the paid spreadsheet-to-PDF converter (namespace Syncfusion.ExcelToPdfConverter) that
// turns the filled wiring-diagram workbook into the PDF. Reads with ClosedXML, draws with PDFsharp.
namespace Syncfusion.ExcelToPdfConverter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ClosedXML.Excel;
    using PdfSharp.Drawing;
    using PdfSharp.Pdf;

    /// <summary>
    /// Converts every sheet of a workbook into one PDF page: the texts of the non-empty cells at
    /// their places in the sheet's grid (column widths and row heights), with the horizontal
    /// alignment of the cell and the size, colour and boldness of each cell font and rich-text
    /// run, scaled down to fit the page. Pictures, borders and fills are not drawn.
    /// </summary>
    public class ExcelToPdfConverter
    {
        /// <summary>Page margin in points.</summary>
        private const double Margin = 28;

        /// <summary>Space between a cell's left edge and its text, in points.</summary>
        private const double Indent = 2;

        private readonly string path;

        /// <summary>Prepares the conversion of the workbook file; nothing is read yet.</summary>
        public ExcelToPdfConverter(string path)
        {
            this.path = path;
        }

        /// <summary>Reads the workbook and returns the PDF, one A4 page per sheet.</summary>
        public Syncfusion.Pdf.PdfDocument Convert()
        {
            FontResolver.Install();
            PdfDocument document = new PdfDocument();
            using (XLWorkbook book = new XLWorkbook(this.path))
            {
                foreach (IXLWorksheet sheet in book.Worksheets)
                {
                    DrawSheet(document, sheet);
                }
            }

            return new Syncfusion.Pdf.PdfDocument(document);
        }

        /// <summary>A piece of cell text in one font.</summary>
        private sealed class Run
        {
            public string Text;
            public XFont Font;
            public XBrush Brush;
        }

        /// <summary>Draws one sheet on a new page.</summary>
        private static void DrawSheet(PdfDocument document, IXLWorksheet sheet)
        {
            Dictionary<IXLCell, List<Run>> runs = sheet.CellsUsed().ToDictionary(c => c, GetRuns);
            List<IXLCell> cells = runs.Keys.Where(c => runs[c].Count > 0).ToList();

            int firstRow = cells.Count == 0 ? 1 : cells.Min(c => c.Address.RowNumber);
            int lastRow = cells.Count == 0 ? 1 : cells.Max(c => c.Address.RowNumber);
            int firstColumn = cells.Count == 0 ? 1 : cells.Min(c => c.Address.ColumnNumber);
            int lastColumn = cells.Count == 0 ? 1 : cells.Max(c => c.Address.ColumnNumber);

            // Top of each row and left of each column, in points from the first used cell. A row
            // is at least as high as its largest text, as a spreadsheet program fits it.
            double[] rowTop = new double[lastRow - firstRow + 2];
            for (int r = firstRow; r <= lastRow; r++)
            {
                double height = sheet.Row(r).IsHidden ? 0 : sheet.Row(r).Height;
                foreach (IXLCell cell in cells.Where(c => c.Address.RowNumber == r))
                {
                    height = Math.Max(height, runs[cell].Max(part => part.Font.Size) * 1.3);
                }

                rowTop[r - firstRow + 1] = rowTop[r - firstRow] + height;
            }

            double[] columnLeft = new double[lastColumn - firstColumn + 2];
            for (int c = firstColumn; c <= lastColumn; c++)
            {
                // Width in characters of the default font, as pixels (7 each, plus 5) at 0.75 pt.
                double width = sheet.Column(c).IsHidden ? 0 : (sheet.Column(c).Width * 7 + 5) * 0.75;
                columnLeft[c - firstColumn + 1] = columnLeft[c - firstColumn] + width;
            }

            // Text runs on to the right past its cell, so the width is that of the longest reach.
            double contentWidth = columnLeft[columnLeft.Length - 1];
            double contentHeight = rowTop[rowTop.Length - 1];
            using (XGraphics measure = XGraphics.CreateMeasureContext(new XSize(contentWidth, contentHeight), XGraphicsUnit.Point, XPageDirection.Downwards))
            {
                foreach (IXLCell cell in cells)
                {
                    double reach = columnLeft[cell.Address.ColumnNumber - firstColumn] + Indent + runs[cell].Sum(r => measure.MeasureString(r.Text, r.Font).Width);
                    contentWidth = Math.Max(contentWidth, reach);
                }
            }

            PdfPage page = document.AddPage();
            page.Size = PdfSharp.PageSize.A4;
            if (contentWidth > contentHeight)
            {
                page.Orientation = PdfSharp.PageOrientation.Landscape;
            }

            using (XGraphics graphics = XGraphics.FromPdfPage(page))
            {
                XFont titleFont = new XFont("Calibri", 9, XFontStyleEx.Bold);
                graphics.DrawString(sheet.Name, titleFont, XBrushes.Gray, Margin, Margin, XStringFormats.BaseLineLeft);

                double top = Margin + 8;
                double scale = Math.Min(1, Math.Min((page.Width.Point - 2 * Margin) / Math.Max(contentWidth, 1), (page.Height.Point - top - Margin) / Math.Max(contentHeight, 1)));
                graphics.TranslateTransform(Margin, top);
                graphics.ScaleTransform(scale);

                foreach (IXLCell cell in cells)
                {
                    int row = cell.Address.RowNumber;
                    int column = cell.Address.ColumnNumber;
                    double left = columnLeft[column - firstColumn];
                    double right = columnLeft[column - firstColumn + 1];
                    double width = runs[cell].Sum(r => graphics.MeasureString(r.Text, r.Font).Width);
                    XLAlignmentHorizontalValues alignment = cell.Style.Alignment.Horizontal;
                    double x = alignment == XLAlignmentHorizontalValues.Right ? right - Indent - width
                        : alignment == XLAlignmentHorizontalValues.Center ? (left + right - width) / 2
                        : left + Indent;

                    // Text sits on the bottom of its row, a fifth of the font size above the line.
                    double baseline = rowTop[row - firstRow + 1] - runs[cell].Max(r => r.Font.Size) * 0.2;

                    // As in a spreadsheet, text runs on over empty cells only: it is cut at the
                    // nearest non-empty cells of its row.
                    IEnumerable<int> before = cells.Where(c => c.Address.RowNumber == row && c.Address.ColumnNumber < column).Select(c => c.Address.ColumnNumber);
                    IEnumerable<int> after = cells.Where(c => c.Address.RowNumber == row && c.Address.ColumnNumber > column).Select(c => c.Address.ColumnNumber);
                    double clipLeft = before.Any() ? columnLeft[before.Max() - firstColumn + 1] : -contentWidth;
                    double clipRight = after.Any() ? columnLeft[after.Min() - firstColumn] : 2 * contentWidth;
                    XGraphicsState state = graphics.Save();
                    graphics.IntersectClip(new XRect(clipLeft, -contentHeight, clipRight - clipLeft, 3 * contentHeight));
                    foreach (Run run in runs[cell])
                    {
                        graphics.DrawString(run.Text, run.Font, run.Brush, x, baseline, XStringFormats.BaseLineLeft);
                        x += graphics.MeasureString(run.Text, run.Font).Width;
                    }

                    graphics.Restore(state);
                }
            }
        }

        /// <summary>The cell's text as runs: one per rich-text run, or one in the cell's font.</summary>
        private static List<Run> GetRuns(IXLCell cell)
        {
            List<Run> result = new List<Run>();
            if (cell.HasRichText)
            {
                foreach (IXLRichString part in cell.GetRichText())
                {
                    result.Add(MakeRun(part.Text, part));
                }
            }
            else
            {
                result.Add(MakeRun(cell.GetFormattedString(), cell.Style.Font));
            }

            result.RemoveAll(r => r.Text.Length == 0);
            return result;
        }

        /// <summary>A run of the text, on one line, in the given font.</summary>
        private static Run MakeRun(string text, IXLFontBase font)
        {
            Run run = new Run();
            run.Text = text.Replace("\r", string.Empty).Replace('\n', ' ');
            run.Font = new XFont(font.FontName ?? "Calibri", font.FontSize > 0 ? font.FontSize : 11, font.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
            run.Brush = new XSolidBrush(ToXColor(font.FontColor));
            return run;
        }

        /// <summary>The colour as RGB; theme and system colours draw black.</summary>
        private static XColor ToXColor(XLColor color)
        {
            try
            {
                if (color != null && color.HasValue && color.ColorType != XLColorType.Theme)
                {
                    System.Drawing.Color rgb = color.Color;
                    return XColor.FromArgb(255, rgb.R, rgb.G, rgb.B);
                }
            }
            catch (Exception)
            {
                // An indexed system colour has no RGB value.
            }

            return XColors.Black;
        }
    }
}
