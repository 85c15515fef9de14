// Microsoft.Office.Interop.Excel の代わり（Excel本体はここでは動かせないため）。
// セルはメモリ上に持ち、Visibleがtrueになった時に先頭シートを標準出力に書き出す。
// ファイルの読み込みは行わない（セルはValue2で書き込まれたものだけ）。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public class _Application
    {
        public Application Application
        {
            get { return (Application)this; }
        }
    }

    public class Application : _Application
    {
        private bool visible = false;
        public Workbooks Workbooks { get; } = new Workbooks();
        public bool DisplayAlerts { get; set; } = true;

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (value && !visible)
                {
                    var output = new StreamWriter(Console.OpenStandardOutput(), new UTF8Encoding(false));
                    foreach (var book in Workbooks.books)
                    {
                        ((Worksheet)book.Sheets[1]).Print(output, book.Name);
                    }
                    output.Flush();
                }
                visible = value;
            }
        }

        public void Quit()
        {
            Workbooks.books.Clear();
        }
    }

    public class Workbooks
    {
        internal readonly List<Workbook> books = new List<Workbook>();

        public Workbook Open(string filename, object updateLinks, object readOnly, object format)
        {
            // The path is never opened, so a missing file still gives an empty book, whereas
            // Excel's Open fails.
            var book = new Workbook(Path.GetFileName(filename));
            books.Add(book);
            return book;
        }
    }

    public class Workbook
    {
        public string Name { get; }
        public Sheets Sheets { get; } = new Sheets();

        internal Workbook(string name)
        {
            Name = name;
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> sheets = new List<Worksheet> { new Worksheet() };

        public object this[object index]
        {
            // Each book has one sheet; a sheet name as index throws FormatException here, while
            // Excel also looks sheets up by name.
            get { return sheets[Convert.ToInt32(index) - 1]; }
        }
    }

    internal class Cell
    {
        public object Value;
        public object InteriorColor;
        public List<string> CharacterColors = new List<string>();
    }

    public class Worksheet
    {
        internal const int MaxRow = 1048576, MaxColumn = 16384;
        internal readonly Dictionary<Tuple<int, int>, Cell> cells = new Dictionary<Tuple<int, int>, Cell>();
        internal readonly HashSet<int> hiddenRows = new HashSet<int>();
        internal object numberFormat = null;

        public Range Cells
        {
            get { return new Range(this, 1, 1, MaxRow, MaxColumn); }
        }

        // Range[セル1, セル2]
        public Range Range
        {
            get { return Cells; }
        }

        // Rows["開始行:終了行"]
        public Range Rows
        {
            get { return Cells.Rows; }
        }

        // A1から値のある最後の行・列まで
        public Range UsedRange
        {
            get
            {
                lock (cells)
                {
                    // Only cells with a value count; Excel's UsedRange also takes in cells that
                    // carry only formatting, such as a fill colour.
                    var used = cells.Where(c => !IsEmpty(c.Value.Value)).Select(c => c.Key).ToList();
                    return new Range(this, 1, 1, used.Select(k => k.Item1).DefaultIfEmpty(1).Max(),
                        used.Select(k => k.Item2).DefaultIfEmpty(1).Max());
                }
            }
        }

        internal Cell GetCell(int row, int column)
        {
            var key = Tuple.Create(row, column);
            if (!cells.TryGetValue(key, out var cell))
            {
                cell = new Cell();
                cells.Add(key, cell);
            }
            return cell;
        }

        private static bool IsEmpty(object value)
        {
            return value == null || value as string == "";
        }

        internal void Print(TextWriter output, string name)
        {
            lock (cells)
            {
                output.WriteLine("[" + name + "] 表示形式: " + (numberFormat ?? "標準"));
                foreach (var cellsOfRow in cells.GroupBy(c => c.Key.Item1).OrderBy(g => g.Key))
                {
                    int row = cellsOfRow.Key;
                    var line = new List<string>();
                    foreach (var item in cellsOfRow.OrderBy(c => c.Key.Item2))
                    {
                        var text = ColumnName(item.Key.Item2) + row + "=\"" + item.Value.Value + "\"";
                        if (item.Value.InteriorColor is Color color)
                        {
                            text += " 背景#" + (color.ToArgb() & 0xFFFFFF).ToString("X6");
                        }
                        else if (item.Value.InteriorColor != null)
                        {
                            text += " 背景" + item.Value.InteriorColor;
                        }
                        if (item.Value.CharacterColors.Count > 0)
                        {
                            text += " 文字色" + string.Join("", item.Value.CharacterColors);
                        }
                        line.Add(text);
                    }
                    output.WriteLine("行" + row + (hiddenRows.Contains(row) ? " 非表示: " : " 表示: ") + string.Join(" | ", line));
                }
            }
        }

        private static string ColumnName(int column)
        {
            var name = "";
            for (; column > 0; column = (column - 1) / 26)
            {
                name = (char)('A' + (column - 1) % 26) + name;
            }
            return name;
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int row1, column1, row2, column2;
        // Countの数え方（0:セル 1:行 2:列）
        private readonly int countBy;

        internal Range(Worksheet sheet, int row1, int column1, int row2, int column2, int countBy = 0)
        {
            this.sheet = sheet;
            this.row1 = row1;
            this.column1 = column1;
            this.row2 = row2;
            this.column2 = column2;
            this.countBy = countBy;
        }

        // Cells[行, 列] は範囲の左上から数えたセル、Range[セル1, セル2] は二つのセルを囲む範囲
        public Range this[object cell1, object cell2]
        {
            get
            {
                if (cell1 is Range c1 && cell2 is Range c2)
                {
                    return new Range(sheet, Math.Min(c1.row1, c2.row1), Math.Min(c1.column1, c2.column1),
                        Math.Max(c1.row2, c2.row2), Math.Max(c1.column2, c2.column2));
                }
                // An address string such as "A1" throws FormatException here, where Excel's Range
                // accepts it.
                int row = row1 + Convert.ToInt32(cell1) - 1;
                int column = column1 + Convert.ToInt32(cell2) - 1;
                return new Range(sheet, row, column, row, column);
            }
        }

        // Rows["開始行:終了行"]
        public Range this[object rows]
        {
            get
            {
                var bounds = rows.ToString().Split(':');
                return new Range(sheet, int.Parse(bounds[0]), column1, int.Parse(bounds[bounds.Length - 1]), column2, 1);
            }
        }

        public Range Rows
        {
            get { return new Range(sheet, row1, column1, row2, column2, 1); }
        }

        public Range Columns
        {
            get { return new Range(sheet, row1, column1, row2, column2, 2); }
        }

        public int Count
        {
            get
            {
                int rows = row2 - row1 + 1, columns = column2 - column1 + 1;
                return countBy == 1 ? rows : countBy == 2 ? columns : rows * columns;
            }
        }

        // 範囲の左上から配列の値を書き込む
        public object Value2
        {
            set
            {
                // Only a 2-D array works: a single value throws InvalidCastException, while Excel
                // copies it to every cell, and the whole array is written even past the range,
                // which Excel cuts off.
                var values = (object[,])value;
                lock (sheet.cells)
                {
                    for (int i = 0; i < values.GetLength(0); i++)
                    {
                        for (int j = 0; j < values.GetLength(1); j++)
                        {
                            sheet.GetCell(row1 + i, column1 + j).Value = values[i + values.GetLowerBound(0), j + values.GetLowerBound(1)];
                        }
                    }
                }
            }
        }

        // シート全体の表示形式のみ扱う
        public object NumberFormat
        {
            set { sheet.numberFormat = value; }
        }

        public Interior Interior
        {
            get { return new Interior(this); }
        }

        // Characters[開始位置, 文字数]
        public Characters Characters
        {
            // Records length 0 for this whole-text form, while Excel's Characters without
            // arguments covers all the characters.
            get { return new Characters(this, 1, 0); }
        }

        public object Hidden
        {
            set
            {
                lock (sheet.cells)
                {
                    // Rows are hidden even when the range came from Columns, where Excel would
                    // hide columns.
                    for (int row = row1; row <= row2; row++)
                    {
                        if ((bool)value)
                        {
                            sheet.hiddenRows.Add(row);
                        }
                        else
                        {
                            sheet.hiddenRows.Remove(row);
                        }
                    }
                }
            }
        }

        public object Select()
        {
            return true;
        }

        internal void SetEachCell(Action<Cell> action)
        {
            lock (sheet.cells)
            {
                for (int row = row1; row <= row2; row++)
                {
                    for (int column = column1; column <= column2; column++)
                    {
                        action(sheet.GetCell(row, column));
                    }
                }
            }
        }
    }

    public class Interior
    {
        private readonly Range range;

        internal Interior(Range range)
        {
            this.range = range;
        }

        public object Color
        {
            set { range.SetEachCell(cell => cell.InteriorColor = value); }
        }
    }

    public class Characters
    {
        private readonly Range range;
        private readonly int start, length;

        internal Characters(Range range, int start, int length)
        {
            this.range = range;
            this.start = start;
            this.length = length;
        }

        public Characters this[object start, object length]
        {
            get { return new Characters(range, Convert.ToInt32(start), Convert.ToInt32(length)); }
        }

        public Font Font
        {
            get { return new Font(this); }
        }

        internal void SetColorIndex(object colorIndex)
        {
            // Each call appends a record rather than recolouring, so a span coloured twice lists
            // both, where Excel keeps only the last colour.
            range.SetEachCell(cell => cell.CharacterColors.Add("(" + start + "," + length + "," + colorIndex + ")"));
        }
    }

    public class Font
    {
        private readonly Characters characters;

        internal Font(Characters characters)
        {
            this.characters = characters;
        }

        public object ColorIndex
        {
            set { characters.SetColorIndex(value); }
        }
    }
}
