// Part of the stand-in for the paid spreadsheet-to-PDF converter (namespace
// Syncfusion.ExcelToPdfConverter): the font source of PDFsharp, which has none of its own on Linux.
namespace Syncfusion.ExcelToPdfConverter
{
    using System;
    using System.IO;
    using System.Linq;
    using PdfSharp.Fonts;

    /// <summary>
    /// Gives every font family one TrueType face found on the machine: DejaVu Sans (Debian package
    /// fonts-dejavu-core) or, on Windows, Arial. Bold uses the bold file when there is one, else
    /// simulated bold.
    /// </summary>
    internal sealed class FontResolver : IFontResolver
    {
        private const string Regular = "Sans";

        private const string Bold = "Sans-Bold";

        /// <summary>Regular and bold files, in the order they are looked for.</summary>
        private static readonly string[][] Candidates =
        {
            new[] { "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", "/usr/share/fonts/truetype/dejavu/DejaVuSans-Bold.ttf" },
            new[] { Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf"), Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arialbd.ttf") },
        };

        private static readonly object Sync = new object();

        private readonly string regularPath;

        private readonly string boldPath;

        private FontResolver(string regularPath, string boldPath)
        {
            this.regularPath = regularPath;
            this.boldPath = boldPath;
        }

        /// <summary>
        /// Makes PDFsharp use this resolver, unless a resolver is already set. Throws
        /// InvalidOperationException when the machine has none of the fonts.
        /// </summary>
        internal static void Install()
        {
            lock (Sync)
            {
                if (GlobalFontSettings.FontResolver != null)
                {
                    return;
                }

                string[] files = Candidates.FirstOrDefault(c => Path.IsPathRooted(c[0]) && File.Exists(c[0]));
                if (files == null && Directory.Exists("/usr/share/fonts"))
                {
                    string found = Directory.EnumerateFiles("/usr/share/fonts", "DejaVuSans.ttf", SearchOption.AllDirectories).FirstOrDefault();
                    if (found != null)
                    {
                        files = new[] { found, Path.Combine(Path.GetDirectoryName(found), "DejaVuSans-Bold.ttf") };
                    }
                }

                if (files == null)
                {
                    throw new InvalidOperationException("No TrueType font for the PDF was found (on Debian, install fonts-dejavu-core).");
                }

                GlobalFontSettings.FontResolver = new FontResolver(files[0], File.Exists(files[1]) ? files[1] : null);
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            if (isBold && this.boldPath != null)
            {
                return new FontResolverInfo(Bold, false, isItalic);
            }

            return new FontResolverInfo(Regular, isBold, isItalic);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(faceName == Bold ? this.boldPath : this.regularPath);
        }
    }
}
