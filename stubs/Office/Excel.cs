// Stand-in for the Excel object model (Microsoft.Office.Interop.Excel), which can't be had here: a
// workbook held in memory with sheets, cells, A1 addresses and ranges, doing the real work for the
// members the add-in calls, and a plain text workbook file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Imitates Excel's object model with workbooks held in memory. Workbooks creates or opens
    /// books, each holding Sheets of Worksheets that keep cell values and colours in dictionaries
    /// keyed by (row, column). RangeIndexer turns A1 addresses into Areas through A1Address, and
    /// Range reads, writes, clears, deletes, searches and enumerates within those Areas. A workbook
    /// is saved to and read from a tab-separated text file of typed, escaped values, or read from
    /// CSV. Edits to names, visibility, sheets, cell values and Clear mark the workbook unsaved.
    /// </summary>
    public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }
    public enum XlSheetVisibility { xlSheetVisible = -1, xlSheetHidden = 0, xlSheetVeryHidden = 2 }
    public enum XlCellType { xlCellTypeVisible = 12 }
    public enum XlDeleteShiftDirection { xlShiftToLeft = -4159, xlShiftUp = -4162 }
    public enum XlFindLookIn { xlFormulas = -4123, xlValues = -4163 }
    public enum XlLookAt { xlWhole = 1, xlPart = 2 }
    public enum XlSearchOrder { xlByRows = 1, xlByColumns = 2 }
    public enum XlSearchDirection { xlNext = 1, xlPrevious = 2 }
    public enum XlSaveAsAccessMode { xlNoChange = 1 }
    public enum XlFileFormat { xlCSV = 6, xlWorkbookNormal = -4143, xlOpenXMLWorkbook = 51, xlOpenXMLWorkbookMacroEnabled = 52, xlExcel12 = 50 }

    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks { get; }

        public Workbook ActiveWorkbook { get; internal set; }

        /// <summary>The selected range of the active sheet (set by the host's grid).</summary>
        public dynamic Selection { get; set; }

        public dynamic ActiveSheet => ActiveWorkbook?.ActiveSheet;
    }

    public class Workbooks : IEnumerable
    {
        private readonly List<Workbook> items = new List<Workbook>();
        private readonly Application application;
        private int created;

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        public int Count => items.Count;

        /// <summary>
        /// An unknown name throws InvalidOperationException here and a bad number
        /// ArgumentOutOfRangeException, whereas Excel raises a COMException for an invalid index.
        /// </summary>
        public Workbook this[object index] => index is string name ? items.First(w => w.Name == name) : items[Convert.ToInt32(index) - 1];

        public Workbook Add(object Template = null)
        {
            var workbook = new Workbook(application, "Book" + (++created));
            workbook.Worksheets.Add();
            workbook.Saved = true;
            return Register(workbook);
        }

        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null)
        {
            var path = Path.GetFullPath(Filename);
            var workbook = new Workbook(application, Path.GetFileName(path)) { FullName = path };
            // Only CSV or this stub's own text format is read, and UpdateLinks, ReadOnly, Format
            // and Password are ignored, whereas Excel opens its real file formats and honours
            // those arguments.
            if (path.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
            {
                workbook.ReadCsv(path);
            }
            else
            {
                workbook.ReadFile(path);
            }
            workbook.Saved = true;
            return Register(workbook);
        }

        private Workbook Register(Workbook workbook)
        {
            items.Add(workbook);
            application.ActiveWorkbook = workbook;
            application.Selection = workbook.ActiveSheet?.Range["A1"];
            return workbook;
        }

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public interface _Workbook
    {
        void Save();
        void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null, object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange, object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null);
    }

    public class Workbook : _Workbook
    {
        private const string FileHeader = "#standin-workbook 1";
        private string fullName;

        internal Workbook(Application application, string name)
        {
            Application = application;
            Name = name;
            Worksheets = new Sheets(this);
            CustomDocumentProperties = new Core.DocumentProperties(() => Saved = false);
            FileFormat = XlFileFormat.xlOpenXMLWorkbook;
        }

        public Application Application { get; }

        public string Name { get; private set; }

        public string FullName
        {
            get => fullName ?? Name;
            internal set => fullName = value;
        }

        public string Path => fullName == null ? "" : System.IO.Path.GetDirectoryName(fullName);

        public Sheets Worksheets { get; }

        public Sheets Sheets => Worksheets;

        public dynamic ActiveSheet { get; internal set; }

        public bool Saved { get; set; }

        public XlFileFormat FileFormat { get; private set; }

        public dynamic CustomDocumentProperties { get; }

        public void Activate()
        {
            Application.ActiveWorkbook = this;
        }

        public void Save()
        {
            if (fullName == null)
            {
                throw new COMException("The workbook has not been saved to a file yet; use SaveAs.");
            }
            WriteFile(fullName);
        }

        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null, object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange, object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            var path = System.IO.Path.GetFullPath(Convert.ToString(Filename));
            if (FileFormat is XlFileFormat format)
            {
                this.FileFormat = format;
            }
            // The file is always written in this stub's text format, whatever FileFormat says; the
            // format is only recorded. Excel writes the file in the format asked for.
            WriteFile(path);
            fullName = path;
            Name = System.IO.Path.GetFileName(path);
        }

        private void WriteFile(string path)
        {
            var text = new StringBuilder(FileHeader + "\n");
            text.Append("format\t" + (int)FileFormat + "\n");
            foreach (Core.DocumentProperty property in (Core.DocumentProperties)CustomDocumentProperties)
            {
                text.Append("property\t" + Escape(property.Name) + "\t" + Encode(property.Value) + "\n");
            }
            foreach (Worksheet sheet in Worksheets)
            {
                text.Append("sheet\t" + Escape(sheet.Name) + "\t" + (int)sheet.Visible + (sheet == ActiveSheet ? "\tactive" : "") + "\n");
                foreach (var cell in sheet.CellValues.OrderBy(c => c.Key.Item1).ThenBy(c => c.Key.Item2))
                {
                    text.Append("cell\t" + cell.Key.Item1 + "\t" + cell.Key.Item2 + "\t" + Encode(cell.Value) + "\n");
                }
            }
            File.WriteAllText(path, text.ToString(), Encoding.UTF8);
            Saved = true;
        }

        internal void ReadFile(string path)
        {
            var lines = File.ReadAllLines(path, Encoding.UTF8);
            if (lines.Length == 0 || lines[0] != FileHeader)
            {
                throw new COMException("'" + path + "' is not a workbook file.");
            }
            Worksheet sheet = null;
            foreach (var fields in lines.Skip(1).Where(l => l.Length > 0).Select(l => l.Split('\t')))
            {
                switch (fields[0])
                {
                    case "format":
                        FileFormat = (XlFileFormat)int.Parse(fields[1], CultureInfo.InvariantCulture);
                        break;
                    case "property":
                        ((Core.DocumentProperties)CustomDocumentProperties).Add(Unescape(fields[1]), false, Core.MsoDocProperties.msoPropertyTypeString, Decode(fields[2]));
                        break;
                    case "sheet":
                        sheet = Worksheets.Append(Unescape(fields[1]));
                        sheet.Visible = (XlSheetVisibility)int.Parse(fields[2], CultureInfo.InvariantCulture);
                        if (fields.Length > 3)
                        {
                            ActiveSheet = sheet;
                        }
                        break;
                    case "cell":
                        sheet.CellValues[Tuple.Create(int.Parse(fields[1], CultureInfo.InvariantCulture), int.Parse(fields[2], CultureInfo.InvariantCulture))] = Decode(fields[3]);
                        break;
                }
            }
        }

        internal void ReadCsv(string path)
        {
            var sheet = Worksheets.Append(System.IO.Path.GetFileNameWithoutExtension(path));
            ActiveSheet = sheet;
            FileFormat = XlFileFormat.xlCSV;
            // Lines are split one at a time, so a quoted field that spans lines is broken into
            // separate rows, unlike Excel's CSV import.
            var lines = File.ReadAllLines(path);
            for (int r = 0; r < lines.Length; r++)
            {
                var fields = SplitCsvLine(lines[r]);
                for (int c = 0; c < fields.Count; c++)
                {
                    if (fields[c].Length > 0)
                    {
                        sheet.SetCell(r + 1, c + 1, fields[c]);
                    }
                }
            }
        }

        private static List<string> SplitCsvLine(string line)
        {
            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char ch = line[i];
                if (quoted && ch == '"' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    field.Append('"');
                    i++;
                }
                else if (ch == '"')
                {
                    quoted = !quoted;
                }
                else if (ch == ',' && !quoted)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else
                {
                    field.Append(ch);
                }
            }
            fields.Add(field.ToString());
            return fields;
        }

        private static string Escape(string text) => text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        private static string Unescape(string text) => Regex.Replace(text, @"\\(.)", m => m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value);

        private static string Encode(object value)
        {
            switch (value)
            {
                case bool b: return "b:" + (b ? "1" : "0");
                case double d: return "d:" + d.ToString("R", CultureInfo.InvariantCulture);
                default: return "s:" + Escape(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }

        private static object Decode(string text)
        {
            var body = text.Substring(2);
            switch (text[0])
            {
                case 'b': return body == "1";
                case 'd': return double.Parse(body, CultureInfo.InvariantCulture);
                default: return Unescape(body);
            }
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly List<Worksheet> items = new List<Worksheet>();
        private readonly Workbook workbook;

        internal Sheets(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public int Count => items.Count;

        /// <summary>By 1-based number or by name; an unknown name or number throws, as Excel does.</summary>
        public dynamic this[object index]
        {
            get
            {
                if (index is string name)
                {
                    var sheet = items.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
                    if (sheet == null)
                    {
                        throw new COMException("Invalid index: no sheet named '" + name + "'.");
                    }
                    return sheet;
                }
                int number = Convert.ToInt32(index);
                if (number < 1 || number > items.Count)
                {
                    throw new COMException("Invalid index: " + number + ".");
                }
                return items[number - 1];
            }
        }

        /// <summary>Adds a sheet before Before, after After, or before the active sheet, and activates it.</summary>
        public dynamic Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            // Count and Type are ignored and exactly one sheet is added, whereas Excel adds Count
            // sheets.
            int position = Before is Worksheet before ? items.IndexOf(before)
                : After is Worksheet after ? items.IndexOf(after) + 1
                : workbook.ActiveSheet is Worksheet active ? items.IndexOf(active) : items.Count;
            int number = 1;
            while (items.Any(s => string.Equals(s.Name, "Sheet" + number, StringComparison.OrdinalIgnoreCase)))
            {
                number++;
            }
            var sheet = new Worksheet(workbook, "Sheet" + number);
            items.Insert(position, sheet);
            workbook.ActiveSheet = sheet;
            workbook.Saved = false;
            return sheet;
        }

        internal Worksheet Append(string name)
        {
            var sheet = new Worksheet(workbook, name);
            items.Add(sheet);
            if (workbook.ActiveSheet == null)
            {
                workbook.ActiveSheet = sheet;
            }
            return sheet;
        }

        internal void Remove(Worksheet sheet)
        {
            items.Remove(sheet);
        }

        public IEnumerator GetEnumerator() => items.ToList().GetEnumerator();
    }

    public class Worksheet
    {
        public const int MaxRows = 1048576;
        public const int MaxColumns = 16384;
        private string name;
        private XlSheetVisibility visible = XlSheetVisibility.xlSheetVisible;

        internal readonly Dictionary<Tuple<int, int>, object> CellValues = new Dictionary<Tuple<int, int>, object>();
        internal readonly Dictionary<Tuple<int, int>, object> InteriorColors = new Dictionary<Tuple<int, int>, object>();
        internal readonly Dictionary<Tuple<int, int>, object> FontColors = new Dictionary<Tuple<int, int>, object>();

        internal Worksheet(Workbook parent, string name)
        {
            Parent = parent;
            this.name = name;
        }

        public Workbook Parent { get; }

        public Application Application => Parent.Application;

        public string Name
        {
            get => name;
            set
            {
                // No check is made on length, forbidden characters or duplicate names here; Excel
                // throws on such names.
                name = value;
                Parent.Saved = false;
            }
        }

        public XlSheetVisibility Visible
        {
            get => visible;
            set
            {
                // Hiding the last visible sheet is allowed here; Excel refuses it.
                visible = value;
                Parent.Saved = false;
            }
        }

        public int Index => Parent.Worksheets.Cast<Worksheet>().ToList().IndexOf(this) + 1;

        public Range Cells => new Range(this, new[] { new Area(1, 1, MaxRows, MaxColumns) });

        public Range Rows => new Range(this, new[] { new Area(1, 1, MaxRows, MaxColumns) }, RangeKind.Rows);

        public Range Columns => new Range(this, new[] { new Area(1, 1, MaxRows, MaxColumns) }, RangeKind.Columns);

        /// <summary>The rectangle from the first to the last used row and column (A1 on an empty sheet).</summary>
        public Range UsedRange
        {
            get
            {
                // Only cells holding values count here; Excel's used range also takes in cells
                // that carry only formatting.
                if (CellValues.Count == 0)
                {
                    return Range["A1"];
                }
                var keys = CellValues.Keys;
                return new Range(this, new[] { new Area(keys.Min(k => k.Item1), keys.Min(k => k.Item2), keys.Max(k => k.Item1), keys.Max(k => k.Item2)) });
            }
        }

        public RangeIndexer Range => new RangeIndexer(this);

        public Range get_Range(object Cell1, object Cell2 = null) => Range[Cell1, Cell2];

        public void Activate()
        {
            Parent.ActiveSheet = this;
            Parent.Activate();
        }

        public void Delete()
        {
            // The only sheet can be removed here, leaving none, whereas Excel refuses to delete
            // the last visible sheet and asks the user first when alerts are on.
            Parent.Worksheets.Remove(this);
            if (Parent.ActiveSheet == this)
            {
                Parent.ActiveSheet = Parent.Worksheets.Count > 0 ? Parent.Worksheets[1] : null;
            }
            Parent.Saved = false;
        }

        internal object GetCell(int row, int column)
        {
            return CellValues.TryGetValue(Tuple.Create(row, column), out var value) ? value : null;
        }

        /// <summary>Stores a value as Excel does: numbers as double, numeric text as a number, empty text as an empty cell.</summary>
        internal void SetCell(int row, int column, object value)
        {
            var key = Tuple.Create(row, column);
            switch (value)
            {
                case null:
                case string s when s.Length == 0:
                    CellValues.Remove(key);
                    break;
                case string s when double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var number):
                    CellValues[key] = number;
                    break;
                case string _:
                case bool _:
                    CellValues[key] = value;
                    break;
                case Enum e:
                    CellValues[key] = Convert.ToDouble(e);
                    break;
                case IConvertible number when !(value is char) && !(value is DateTime):
                    CellValues[key] = Convert.ToDouble(number, CultureInfo.InvariantCulture);
                    break;
                default:
                    // A DateTime ends up here and is stored as text, whereas Excel stores it as a
                    // date.
                    CellValues[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
                    break;
            }
            Parent.Saved = false;
        }
    }

    public class RangeIndexer
    {
        private readonly Worksheet sheet;

        internal RangeIndexer(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>An A1 address ("B2", "$A$1:$D$20", "A1:B2,D4", "3:3", "C:C"), or the rectangle spanning two cells.</summary>
        public Range this[object Cell1, object Cell2 = null]
        {
            get
            {
                var first = Cell1 is Range r1 ? r1 : new Range(sheet, A1Address.Parse(Convert.ToString(Cell1)));
                if (Cell2 == null || Cell2 is System.Reflection.Missing)
                {
                    return first;
                }
                var second = Cell2 is Range r2 ? r2 : new Range(sheet, A1Address.Parse(Convert.ToString(Cell2)));
                var a = first.Areas[1].Area;
                var b = second.Areas[1].Area;
                return new Range(sheet, new[] { new Area(Math.Min(a.Top, b.Top), Math.Min(a.Left, b.Left), Math.Max(a.Bottom, b.Bottom), Math.Max(a.Right, b.Right)) });
            }
        }
    }

    internal struct Area
    {
        public readonly int Top, Left, Bottom, Right;

        public Area(int top, int left, int bottom, int right)
        {
            if (top < 1 || left < 1 || bottom > Worksheet.MaxRows || right > Worksheet.MaxColumns || bottom < top || right < left)
            {
                throw new COMException("The range lies outside the sheet.");
            }
            Top = top;
            Left = left;
            Bottom = bottom;
            Right = right;
        }

        public int Rows => Bottom - Top + 1;

        public int Columns => Right - Left + 1;
    }

    internal static class A1Address
    {
        private static readonly Regex Part = new Regex(@"^\$?([A-Za-z]{1,3})?\$?(\d+)?$");

        public static Area[] Parse(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                throw new COMException("Empty range address.");
            }
            var bang = address.LastIndexOf('!');
            if (bang >= 0)
            {
                address = address.Substring(bang + 1);
            }
            return address.Split(',').Select(ParseArea).ToArray();
        }

        private static Area ParseArea(string text)
        {
            var ends = text.Trim().Split(':');
            if (ends.Length > 2)
            {
                throw new COMException("Invalid range address '" + text + "'.");
            }
            var a = ParseCell(ends[0]);
            var b = ends.Length == 2 ? ParseCell(ends[1]) : a;
            int top = a.Item1 ?? 1, left = a.Item2 ?? 1;
            int bottom = b.Item1 ?? Worksheet.MaxRows, right = b.Item2 ?? Worksheet.MaxColumns;
            if (ends.Length == 1 && (a.Item1 == null || a.Item2 == null))
            {
                throw new COMException("Invalid range address '" + text + "'.");
            }
            return new Area(Math.Min(top, bottom), Math.Min(left, right), Math.Max(top, bottom), Math.Max(left, right));
        }

        private static Tuple<int?, int?> ParseCell(string text)
        {
            var match = Part.Match(text);
            if (!match.Success || (!match.Groups[1].Success && !match.Groups[2].Success))
            {
                throw new COMException("Invalid range address '" + text + "'.");
            }
            int? column = null;
            if (match.Groups[1].Success)
            {
                column = 0;
                foreach (char ch in match.Groups[1].Value.ToUpperInvariant())
                {
                    column = column * 26 + (ch - 'A' + 1);
                }
            }
            int? row = match.Groups[2].Success ? int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture) : (int?)null;
            return Tuple.Create(row, column);
        }

        public static string ColumnName(int column)
        {
            var name = "";
            for (; column > 0; column = (column - 1) / 26)
            {
                name = (char)('A' + (column - 1) % 26) + name;
            }
            return name;
        }

        public static string Format(Area area, bool rowAbsolute, bool columnAbsolute)
        {
            string r = rowAbsolute ? "$" : "", c = columnAbsolute ? "$" : "";
            string first = c + ColumnName(area.Left) + r + area.Top;
            if (area.Rows == 1 && area.Columns == 1)
            {
                return first;
            }
            return first + ":" + c + ColumnName(area.Right) + r + area.Bottom;
        }
    }

    internal enum RangeKind { Cells, Rows, Columns }

    public class Range : IEnumerable
    {
        private readonly Area[] areas;
        private readonly RangeKind kind;

        internal Range(Worksheet sheet, Area[] areas, RangeKind kind = RangeKind.Cells)
        {
            Worksheet = sheet;
            this.areas = areas;
            this.kind = kind;
        }

        internal Area Area => areas[0];

        public Worksheet Worksheet { get; }

        public Worksheet Parent => Worksheet;

        public Application Application => Worksheet.Application;

        public int Row => Area.Top;

        public int Column => Area.Left;

        /// <summary>Cells, or rows of a Rows range, or columns of a Columns range.</summary>
        public int Count => kind == RangeKind.Rows ? Area.Rows : kind == RangeKind.Columns ? Area.Columns : areas.Sum(a => a.Rows * a.Columns);

        public Range Cells => new Range(Worksheet, areas);

        public Range Rows => new Range(Worksheet, areas, RangeKind.Rows);

        public Range Columns => new Range(Worksheet, areas, RangeKind.Columns);

        public Range EntireRow => new Range(Worksheet, areas.Select(a => new Area(a.Top, 1, a.Bottom, Worksheet.MaxColumns)).ToArray(), RangeKind.Rows);

        public AreasCollection Areas => new AreasCollection(this);

        /// <summary>Relative to the first cell; a single index counts rows of a Rows range, columns of a Columns range, else cells across then down.</summary>
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public dynamic this[object RowIndex, object ColumnIndex = null]
        {
            get => At(RowIndex, ColumnIndex);
            set => At(RowIndex, ColumnIndex).Value = value;
        }

        public Range get_Item(object RowIndex, object ColumnIndex = null) => At(RowIndex, ColumnIndex);

        private Range At(object rowIndex, object columnIndex)
        {
            int index = Convert.ToInt32(rowIndex);
            if (columnIndex != null && !(columnIndex is System.Reflection.Missing))
            {
                int column = Convert.ToInt32(columnIndex);
                return Single(Area.Top + index - 1, Area.Left + column - 1);
            }
            switch (kind)
            {
                case RangeKind.Rows:
                    return new Range(Worksheet, new[] { new Area(Area.Top + index - 1, Area.Left, Area.Top + index - 1, Area.Right) });
                case RangeKind.Columns:
                    return new Range(Worksheet, new[] { new Area(Area.Top, Area.Left + index - 1, Area.Bottom, Area.Left + index - 1) });
                default:
                    return Single(Area.Top + (index - 1) / Area.Columns, Area.Left + (index - 1) % Area.Columns);
            }
        }

        private Range Single(int row, int column) => new Range(Worksheet, new[] { new Area(row, column, row, column) });

        /// <summary>One cell's value, or a 1-based [rows, columns] array for a larger range.</summary>
        public object Value
        {
            get
            {
                if (Area.Rows == 1 && Area.Columns == 1)
                {
                    return Worksheet.GetCell(Row, Column);
                }
                var values = (object[,])Array.CreateInstance(typeof(object), new[] { Area.Rows, Area.Columns }, new[] { 1, 1 });
                for (int r = 1; r <= Area.Rows; r++)
                {
                    for (int c = 1; c <= Area.Columns; c++)
                    {
                        values[r, c] = Worksheet.GetCell(Area.Top + r - 1, Area.Left + c - 1);
                    }
                }
                return values;
            }
            set
            {
                foreach (var area in areas)
                {
                    for (int r = area.Top; r <= area.Bottom; r++)
                    {
                        for (int c = area.Left; c <= area.Right; c++)
                        {
                            if (value is Array array && array.Rank == 2)
                            {
                                int i = r - area.Top + array.GetLowerBound(0), j = c - area.Left + array.GetLowerBound(1);
                                // A single row (or column) of values is repeated down (or across) the range, as Excel does.
                                i = array.GetLength(0) == 1 ? array.GetLowerBound(0) : i;
                                j = array.GetLength(1) == 1 ? array.GetLowerBound(1) : j;
                                bool inside = i <= array.GetUpperBound(0) && j <= array.GetUpperBound(1);
                                // Cells beyond a smaller array are emptied here, whereas Excel
                                // fills them with #N/A.
                                Worksheet.SetCell(r, c, inside ? array.GetValue(i, j) : null);
                            }
                            else
                            {
                                Worksheet.SetCell(r, c, value);
                            }
                        }
                    }
                }
            }
        }

        public object Value2
        {
            get => Value;
            set => Value = value;
        }

        public object get_Value(object RangeValueDataType = null) => Value;

        public void set_Value(object RangeValueDataType, object value) => Value = value;

        /// <summary>
        /// The raw value of the first cell is converted with the current culture, ignoring number
        /// formats, whereas Excel returns the text as displayed, such as "####" in a column too
        /// narrow for it.
        /// </summary>
        public string Text => Convert.ToString(Worksheet.GetCell(Row, Column), CultureInfo.CurrentCulture);

        public AddressIndexer Address => new AddressIndexer(this);

        public string get_Address(object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null)
        {
            // ReferenceStyle, External and RelativeTo are ignored, so xlR1C1 still gives an A1
            // address, unlike Excel.
            return string.Join(",", areas.Select(a => A1Address.Format(a, IsTrue(RowAbsolute), IsTrue(ColumnAbsolute))));
        }

        private static bool IsTrue(object flag) => flag == null || flag is System.Reflection.Missing || Convert.ToBoolean(flag);

        public OffsetIndexer Offset => new OffsetIndexer(this);

        public ResizeIndexer Resize => new ResizeIndexer(this);

        internal Range Shift(int rows, int columns) => new Range(Worksheet, new[] { new Area(Area.Top + rows, Area.Left + columns, Area.Bottom + rows, Area.Right + columns) });

        internal Range Sized(int rows, int columns) => new Range(Worksheet, new[] { new Area(Area.Top, Area.Left, Area.Top + rows - 1, Area.Left + columns - 1) });

        /// <summary>The visible cells: no row or column is hidden in this stand-in, so the range's own areas.</summary>
        public Range SpecialCells(XlCellType Type, object Value = null) => new Range(Worksheet, areas);

        public Interior Interior => new Interior(this);

        public Font Font => new Font(this);

        internal IEnumerable<Tuple<int, int>> Keys()
        {
            foreach (var area in areas)
            {
                for (int r = area.Top; r <= area.Bottom; r++)
                {
                    for (int c = area.Left; c <= area.Right; c++)
                    {
                        yield return Tuple.Create(r, c);
                    }
                }
            }
        }

        private bool Contains(Tuple<int, int> key) => areas.Any(a => key.Item1 >= a.Top && key.Item1 <= a.Bottom && key.Item2 >= a.Left && key.Item2 <= a.Right);

        public void Clear()
        {
            foreach (var store in new[] { Worksheet.CellValues, Worksheet.InteriorColors, Worksheet.FontColors })
            {
                foreach (var key in store.Keys.Where(Contains).ToList())
                {
                    store.Remove(key);
                }
            }
            Worksheet.Parent.Saved = false;
        }

        public void ClearContents()
        {
            // Saved is left as it is here, whereas Excel marks the workbook as changed.
            foreach (var key in Worksheet.CellValues.Keys.Where(Contains).ToList())
            {
                Worksheet.CellValues.Remove(key);
            }
        }

        /// <summary>Removes the cells and moves the cells below up (or those to the right, left).</summary>
        public void Delete(object Shift = null)
        {
            // With Shift omitted, cells move up here, whereas Excel picks the direction from the
            // range's shape; and only the first area is deleted, whereas Excel deletes every area.
            bool up = kind == RangeKind.Rows || !(Shift is XlDeleteShiftDirection direction && direction == XlDeleteShiftDirection.xlShiftToLeft);
            var a = Area;
            foreach (var store in new[] { Worksheet.CellValues, Worksheet.InteriorColors, Worksheet.FontColors })
            {
                var moved = new Dictionary<Tuple<int, int>, object>();
                foreach (var cell in store.ToList())
                {
                    int r = cell.Key.Item1, c = cell.Key.Item2;
                    if (up && c >= a.Left && c <= a.Right && r >= a.Top)
                    {
                        store.Remove(cell.Key);
                        if (r > a.Bottom) moved[Tuple.Create(r - a.Rows, c)] = cell.Value;
                    }
                    else if (!up && r >= a.Top && r <= a.Bottom && c >= a.Left)
                    {
                        store.Remove(cell.Key);
                        if (c > a.Right) moved[Tuple.Create(r, c - a.Columns)] = cell.Value;
                    }
                }
                foreach (var cell in moved)
                {
                    store[cell.Key] = cell.Value;
                }
            }
            Worksheet.Parent.Saved = false;
        }

        /// <summary>The next (or previous) non-empty cell after After whose text holds What ("*" matches any), wrapping round; null when none.</summary>
        public Range Find(object What, object After = null, object LookIn = null, object LookAt = null, object SearchOrder = null, XlSearchDirection SearchDirection = XlSearchDirection.xlNext, object MatchCase = null, object MatchByte = null, object SearchFormat = null)
        {
            string what = Convert.ToString(What, CultureInfo.InvariantCulture);
            bool whole = LookAt is XlLookAt look && look == XlLookAt.xlWhole;
            bool caseSensitive = MatchCase != null && !(MatchCase is System.Reflection.Missing) && Convert.ToBoolean(MatchCase);
            // Only "*" acts as a wildcard here, whereas Excel also treats "?" as any one character
            // and "~" as an escape; LookIn is ignored, so only stored values are searched.
            var pattern = new Regex((whole ? "^" : "") + string.Join(".*", what.Split('*').Select(Regex.Escape)) + (whole ? "$" : ""), caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
            bool byColumns = SearchOrder is XlSearchOrder order && order == XlSearchOrder.xlByColumns;
            Func<Tuple<int, int>, long> position = k => byColumns ? (long)k.Item2 * Worksheet.MaxRows + k.Item1 : (long)k.Item1 * Worksheet.MaxColumns + k.Item2;
            var found = Worksheet.CellValues.Where(c => Contains(c.Key) && pattern.IsMatch(Convert.ToString(c.Value, CultureInfo.InvariantCulture)))
                .Select(c => c.Key).OrderBy(position).ToList();
            if (found.Count == 0)
            {
                return null;
            }
            var start = After is Range after ? Tuple.Create(after.Row, after.Column) : Tuple.Create(Area.Top, Area.Left);
            var key = SearchDirection == XlSearchDirection.xlPrevious
                ? found.LastOrDefault(k => position(k) < position(start)) ?? found.Last()
                : found.FirstOrDefault(k => position(k) > position(start)) ?? found.First();
            return Single(key.Item1, key.Item2);
        }

        public void Activate()
        {
            // Selection is left unchanged here, whereas Excel makes this range the active cell and
            // selects it when it lies outside the selection.
            Worksheet.Activate();
        }

        public void Select()
        {
            Worksheet.Activate();
            Worksheet.Application.Selection = this;
        }

        /// <summary>Cells in order, or rows of a Rows range, or columns of a Columns range.</summary>
        public IEnumerator GetEnumerator()
        {
            foreach (var area in areas)
            {
                if (kind == RangeKind.Rows)
                {
                    for (int r = area.Top; r <= area.Bottom; r++) yield return new Range(Worksheet, new[] { new Area(r, area.Left, r, area.Right) });
                }
                else if (kind == RangeKind.Columns)
                {
                    for (int c = area.Left; c <= area.Right; c++) yield return new Range(Worksheet, new[] { new Area(area.Top, c, area.Bottom, c) });
                }
                else
                {
                    for (int r = area.Top; r <= area.Bottom; r++)
                        for (int c = area.Left; c <= area.Right; c++) yield return Single(r, c);
                }
            }
        }

        public class AreasCollection : IEnumerable
        {
            private readonly Range range;

            internal AreasCollection(Range range)
            {
                this.range = range;
            }

            public int Count => range.areas.Length;

            public Range this[int index] => new Range(range.Worksheet, new[] { range.areas[index - 1] });

            public IEnumerator GetEnumerator() => range.areas.Select(a => new Range(range.Worksheet, new[] { a })).GetEnumerator();
        }
    }

    public class AddressIndexer
    {
        private readonly Range range;

        internal AddressIndexer(Range range)
        {
            this.range = range;
        }

        public string this[object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null]
            => range.get_Address(RowAbsolute, ColumnAbsolute, ReferenceStyle, External, RelativeTo);

        public static implicit operator string(AddressIndexer address) => address.range.get_Address();

        public override string ToString() => this;
    }

    public class OffsetIndexer
    {
        private readonly Range range;

        internal OffsetIndexer(Range range)
        {
            this.range = range;
        }

        public Range this[object RowOffset = null, object ColumnOffset = null] => range.Shift(Number(RowOffset, 0), Number(ColumnOffset, 0));

        internal static int Number(object value, int missing) => value == null || value is System.Reflection.Missing ? missing : Convert.ToInt32(value);
    }

    public class ResizeIndexer
    {
        private readonly Range range;

        internal ResizeIndexer(Range range)
        {
            this.range = range;
        }

        public Range this[object RowSize = null, object ColumnSize = null]
            => range.Sized(OffsetIndexer.Number(RowSize, range.Area.Rows), OffsetIndexer.Number(ColumnSize, range.Area.Columns));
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
            // An uncoloured cell gives null here, whereas Excel reports white (16777215) for the
            // default fill.
            get => range.Worksheet.InteriorColors.TryGetValue(Tuple.Create(range.Row, range.Column), out var color) ? color : null;
            set
            {
                foreach (var key in range.Keys()) range.Worksheet.InteriorColors[key] = value;
            }
        }
    }

    public class Font
    {
        private readonly Range range;

        internal Font(Range range)
        {
            this.range = range;
        }

        public object Color
        {
            // An uncoloured cell gives null here, whereas Excel reports the font's actual colour,
            // black (0) by default.
            get => range.Worksheet.FontColors.TryGetValue(Tuple.Create(range.Row, range.Column), out var color) ? color : null;
            set
            {
                foreach (var key in range.Keys()) range.Worksheet.FontColors[key] = value;
            }
        }
    }
}
