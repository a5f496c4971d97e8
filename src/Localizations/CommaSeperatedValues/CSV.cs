/*
 * Converts between CSV text and a list of rows, each row a list of cell strings. CSVWriter quotes
 * every cell, doubles embedded quotes and ends each row with a line break. CSVParser normalizes
 * line endings, then walks the text once with a three-state machine. Its position, current cell
 * and current row live in instance fields. The private constructor runs the whole parse, so the
 * static Parse is the only entry point.
 */
using System.Collections.Generic;
using System.Text;

namespace Pelsara.Localizations.CommaSeperatedValues
{
    public static class CSV
    {
        public const char SEPERATION_CHAR = ',';
        public const char ENCAPSULATION_CHAR = '"';
        public const string ENCAPSULATION_CHAR_ESCAPE = "\"\"";

        public static CharType GetCharType(char character)
        {
            if (character.Equals(ENCAPSULATION_CHAR))
            {
                return CharType.Encapsulation;
            }
            else if (character.Equals(SEPERATION_CHAR))
            {
                return CharType.Seperator;
            }
            else
            {
                return CharType.Normal;
            }
        }

        /// <summary>
        /// Empty text still yields one row holding one empty cell, because the parser always closes
        /// a final row.
        /// </summary>
        public static List<List<string>> Read(string text)
        {
            var rows = new List<List<string>>();
            CSVParser.Parse(text, rows);
            return rows;
        }

        public static string Write(List<List<string>> data)
        {
            return CSVWriter.Write(data);
        }
    }

    public static class CSVWriter
    {
        /// <summary>
        /// AppendLine uses Environment.NewLine, which the parser folds to "\n". Reading the output
        /// back gives one extra final row with one empty cell, taken from after the last line
        /// break.
        /// </summary>
        public static string Write(List<List<string>> data)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < data.Count; i++)
            {
                string s = WriteLine(data[i]);
                sb.AppendLine(s);
            }

            return sb.ToString();
        }

        private static string WriteLine(List<string> data)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < data.Count; i++)
            {
                if (i != 0)
                {
                    sb.Append(CSV.SEPERATION_CHAR);
                }

                sb.Append(CSV.ENCAPSULATION_CHAR); // begin cell content encapsulate

                // Example: the cells a and say "hi" become the line "a","say ""hi""". An empty
                // list of cells gives an empty line.
                string content = data[i].Replace(CSV.ENCAPSULATION_CHAR.ToString(), CSV.ENCAPSULATION_CHAR_ESCAPE); //replace all " with ""
                sb.Append(content);

                sb.Append(CSV.ENCAPSULATION_CHAR); // end cell content encapsulate
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// Code below still uses a state based architecture since it is "buffer" based and provides better looking code at a glance.
    /// </summary>
    public class CSVParser
    {
        private string fileAsString;

        private enum ParseState
        {
            BeforeField,
            Field,
            QuotedField
        }

        private int i;
        private string cell;
        private List<string> row;

        private List<List<string>> rows;
        private ParseState parseState;


        private CSVParser(string fileAsString, List<List<string>> rows)
        {
            // Both "\n\r" and "\r\n" collapse to "\n". A lone "\r" stays in the text and ends up
            // as cell text.
            this.fileAsString = fileAsString.Replace("\n\r", "\n").Replace("\r\n", "\n");
            this.rows = rows;
            this.Parse();
        }

        private void ProcessNewline()
        {
            parseState = ParseState.BeforeField;
            row.Add(cell);
            cell = "";
            rows.Add(row);
            row = new List<string>();
        }

        private void ProcessNextField()
        {
            parseState = ParseState.BeforeField;
            row.Add(cell);
            cell = "";
        }

        private void Parse()
        {
            i = 0;
            parseState = ParseState.BeforeField;
            cell = "";
            row = new List<string>();

            while (i < fileAsString.Length)
            {
                var c = fileAsString[i];
                var nextC = '\0';

                // nextC stays '\0' on the last character, so a closing quote there ends the field
                // without reading past the end.
                if (i < fileAsString.Length - 1)
                {
                    nextC = fileAsString[i + 1];
                }

                // Trace for "a""b",c: the first quote opens the field and a is kept. The doubled
                // quote adds one quote and b is kept. The next quote closes the field, the comma
                // stores a"b, and c is stored at the end.
                switch (parseState)
                {
                    case ParseState.QuotedField:
                        // Inside quotes, commas and newlines are kept as text, so a cell can span
                        // lines. After the closing quote, any further characters are still
                        // appended to the same cell.
                        if (c == CSV.ENCAPSULATION_CHAR && nextC == CSV.ENCAPSULATION_CHAR)
                        {
                            cell += c;
                            i++;
                        }
                        else if (c == CSV.ENCAPSULATION_CHAR)
                        {
                            parseState = ParseState.BeforeField;
                        }
                        else
                        {
                            cell += c;
                        }
                        break;
                    default:
                        // Field and BeforeField are handled alike, so a quote in the middle of
                        // unquoted text also starts quoting.
                        switch (c)
                        {
                            case CSV.ENCAPSULATION_CHAR:
                                parseState = ParseState.QuotedField;
                                break;
                            case CSV.SEPERATION_CHAR:
                                ProcessNextField();
                                break;
                            case '\n':
                                ProcessNewline();
                                break;
                            default:
                                cell += c;
                                parseState = ParseState.Field;
                                break;
                        }
                        break;
                }
                i++;
            }

            // Closes the last cell and row even without a trailing newline. A blank line likewise
            // produces a row with one empty cell.
            ProcessNewline();
        }

        /// <summary>
        /// Appends to the caller's list without clearing it.
        /// </summary>
        public static void Parse(string fileAsString, List<List<string>> rows)
        {
            new CSVParser(fileAsString, rows);
        }
    }
}
