using System.Text;

namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    /// <summary>
    /// Builds the error summary of the choose page as rich text: bold runs and lines. It keeps a
    /// plain-text copy as well, which ToRtf returns when the texts are Chinese (LCID 2052), because
    /// the page then shows the result through Text instead of Rtf.
    /// </summary>
    public class RtfBuilder
    {
        #region Private Members

        private const int ChineseSimplifiedLcid = 2052;

        private readonly StringBuilder rtfBody = new StringBuilder();
        private readonly StringBuilder plainText = new StringBuilder();

        #endregion

        #region Public Methods

        /// <summary>
        /// Appends text in bold, without a line break.
        /// </summary>
        /// <param name="text">The text; null appends nothing</param>
        public void AppendBold(string text)
        {
            this.rtfBody.Append(@"\b ");
            this.rtfBody.Append(Escape(text));
            this.rtfBody.Append(@"\b0 ");
            this.plainText.Append(text);
        }

        /// <summary>
        /// Appends text and ends the line; an empty text gives an empty line after the text
        /// appended before.
        /// </summary>
        /// <param name="text">The text; null appends only the line break</param>
        public void AppendLine(string text)
        {
            this.rtfBody.Append(Escape(text));
            this.rtfBody.Append(@"\par");
            this.rtfBody.AppendLine();
            this.plainText.Append(text);
            this.plainText.Append("\r\n");
        }

        /// <summary>
        /// Returns the whole document: a complete "{\rtf1 ...}" document, or the plain text when the
        /// resource culture is Chinese (LCID 2052).
        /// </summary>
        /// <returns>The document</returns>
        public string ToRtf()
        {
            if (Properties.Resources.Culture != null && Properties.Resources.Culture.LCID == ChineseSimplifiedLcid)
            {
                return this.plainText.ToString();
            }

            StringBuilder document = new StringBuilder();
            document.Append(@"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0\fswiss Microsoft Sans Serif;}}");
            document.AppendLine();
            document.Append(@"\f0\fs17 ");
            document.Append(this.rtfBody.ToString());
            document.Append("}");
            return document.ToString();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Escapes the RTF control characters, writes line breaks inside a text as \line and every
        /// character outside ASCII as \uN? (N is the signed 16-bit code).
        /// </summary>
        private static string Escape(string text)
        {
            StringBuilder escaped = new StringBuilder();
            if (string.IsNullOrEmpty(text))
            {
                return escaped.ToString();
            }

            foreach (char c in text)
            {
                switch (c)
                {
                    case '\\':
                        escaped.Append(@"\\");
                        break;
                    case '{':
                        escaped.Append(@"\{");
                        break;
                    case '}':
                        escaped.Append(@"\}");
                        break;
                    case '\r':
                        break;
                    case '\n':
                        escaped.Append(@"\line ");
                        break;
                    case '\t':
                        escaped.Append(@"\tab ");
                        break;
                    default:
                        if (c > 127)
                        {
                            escaped.Append(@"\u");
                            escaped.Append(((short)c).ToString(System.Globalization.CultureInfo.InvariantCulture));
                            escaped.Append('?');
                        }
                        else
                        {
                            escaped.Append(c);
                        }
                        break;
                }
            }
            return escaped.ToString();
        }

        #endregion
    }
}
