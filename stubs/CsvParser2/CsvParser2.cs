// Stand-in for the CSV2Table asset's CsvParser2: quote-aware CSV to rows of cells, blank lines dropped.
using System.Collections.Generic;
using System.Text;

public static class CsvParser2
{
    /// <summary>Cells split on commas; a quoted cell may hold commas, newlines and doubled quotes.</summary>
    public static string[][] Parse(string p_text)
    {
        List<string[]> rows = new List<string[]>();
        List<string> row = new List<string>();
        StringBuilder cell = new StringBuilder();
        bool quoted = false;
        bool rowHasText = false;
        for (int i = 0; i < p_text.Length; i++)
        {
            char c = p_text[i];
            if (quoted)
            {
                if (c != '"')
                {
                    cell.Append(c);
                }
                else if (i + 1 < p_text.Length && p_text[i + 1] == '"')
                {
                    cell.Append('"');
                    i++;
                }
                else
                {
                    quoted = false;
                }
                continue;
            }
            switch (c)
            {
                case '"':
                    quoted = true;
                    rowHasText = true;
                    break;
                case ',':
                    row.Add(cell.ToString());
                    cell.Clear();
                    rowHasText = true;
                    break;
                case '\r':
                    break;
                case '\n':
                    EndRow(rows, row, cell, rowHasText);
                    rowHasText = false;
                    break;
                default:
                    cell.Append(c);
                    rowHasText = true;
                    break;
            }
        }
        EndRow(rows, row, cell, rowHasText);
        return rows.ToArray();
    }

    static void EndRow(List<string[]> p_rows, List<string> p_row, StringBuilder p_cell, bool p_hasText)
    {
        if (p_hasText)
        {
            p_row.Add(p_cell.ToString());
            p_rows.Add(p_row.ToArray());
        }
        p_row.Clear();
        p_cell.Clear();
    }
}
