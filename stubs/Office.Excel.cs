// STAND-IN for Microsoft.Office.Interop.Excel (the Excel PIA). Excel is not rebuilt. Workbooks live
// in memory: per sheet a dictionary of cells (double, string, bool or formula). Setting a value works
// like typing it: "" clears, "=..." is a formula (kept as text; SUM/MIN/MAX/AVERAGE/COUNT/ROUND/ABS,
// + - * / ^ and cell references are evaluated when read through Value2), "'..." is text, a number in
// invariant culture becomes a double unless the cell lies in a range given NumberFormat "@".
// Insert/Delete/Copy move cells, live Range objects and formula references as Excel does. Formatting
// calls are accepted and ignored (ColumnWidth and EntireRow.Hidden are shown by the viewer).
// Application.Visible = true shows a non-modal window with the cells (DataGridView).
//
// FILE FORMAT used by Workbooks.Open and Workbook.Save/SaveAs (whatever the extension, e.g. .xls):
// UTF-8 text; a line "#sheet <name>" starts a sheet (without any such line the file is one sheet
// "Sheet1"); each following line is one row (row 1 first), cells separated by TAB, an empty field is
// an empty cell. A field is read like a typed entry: number (invariant culture, '.' decimal) ->
// double, "=..." -> formula, "'..." -> the text after the apostrophe, TRUE/FALSE -> bool, else text.
// In a field "\t", "\n", "\r" and "\\" stand for tab, newline, CR and backslash.
// Backslashes in paths are turned into '/' on Unix. Open on a missing file throws COMException.
//
// TEST API: Application.Instances / Application.Last (every Application/ApplicationClass created),
// Workbooks[i], Workbook.Worksheets.get_Item(i), Worksheet.GetCell(row, col) (= Value2),
// Worksheet.GetFormula(row, col), Worksheet.MaxRow / MaxColumn, Worksheet.IsRowHidden(row),
// Application.Window (the viewer Form, once Visible was set).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using WF = System.Windows.Forms;

namespace Microsoft.Office.Interop.Excel {
    /// <summary>
    /// Keeps workbooks, sheets and cells in memory and copies the Excel interop object model over
    /// them. Workbooks creates, opens and closes Workbook objects, and each Workbook's Sheets list
    /// holds Worksheets. A Worksheet stores its cells in one dictionary whose long key packs the
    /// row above the low 15 bits and the column in them, and every Range reads and writes through
    /// that worksheet. Values pass through Cell.Typed when they are written, and formulas are
    /// evaluated by FormulaParser only when they are read. Inserting or deleting rewrites cell
    /// keys, formula references and every live Range registered with the sheet. Each change bumps
    /// Application.Version, which the viewer window polls every 500 ms to refresh itself.
    /// </summary>
    public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignCenterAcrossSelection = 7, xlHAlignDistributed = -4117, xlHAlignFill = 5, xlHAlignGeneral = 1, xlHAlignJustify = -4130, xlHAlignLeft = -4131, xlHAlignRight = -4152 }
    public enum XlVAlign { xlVAlignBottom = -4107, xlVAlignCenter = -4108, xlVAlignDistributed = -4117, xlVAlignJustify = -4130, xlVAlignTop = -4160 }
    public enum XlColorIndex { xlColorIndexAutomatic = -4105, xlColorIndexNone = -4142 }
    public enum XlLineStyle { xlContinuous = 1, xlDash = -4115, xlDashDot = 4, xlDashDotDot = 5, xlDot = -4118, xlDouble = -4119, xlSlantDashDot = 13, xlLineStyleNone = -4142 }
    public enum XlBorderWeight { xlHairline = 1, xlMedium = -4138, xlThick = 4, xlThin = 2 }
    public enum XlInsertShiftDirection { xlShiftDown = -4121, xlShiftToRight = -4161 }
    public enum XlInsertFormatOrigin { xlFormatFromLeftOrAbove = 0, xlFormatFromRightOrBelow = 1 }
    public enum XlDeleteShiftDirection { xlShiftToLeft = -4159, xlShiftUp = -4162 }
    public enum XlDirection { xlDown = -4121, xlToLeft = -4159, xlToRight = -4161, xlUp = -4162 }

    /// <summary>The Excel application (stand-in). `new Application()` and `new ApplicationClass()` both work.</summary>
    public class Application {
        public static readonly List<Application> Instances = new List<Application>();
        public static Application Last { get { return Instances.Count == 0 ? null : Instances[Instances.Count - 1]; } }
        internal static int Version; // bumped on every change, polled by the viewer

        private readonly Workbooks workbooks;
        private bool visible;
        private ExcelWindow window;

        public Application() { workbooks = new Workbooks(this); Instances.Add(this); }

        public Workbooks Workbooks { get { return workbooks; } }
        public Workbook ActiveWorkbook { get; internal set; }
        public object ActiveSheet { get { return ActiveWorkbook == null ? null : ActiveWorkbook.ActiveSheet; } }
        /// <summary>
        /// UserControl, DisplayAlerts, ScreenUpdating and Interactive are only stored and nothing
        /// reads them, so in this stub DisplayAlerts = false changes nothing and no prompt is ever
        /// shown.
        /// </summary>
        public bool UserControl { get; set; }
        public bool DisplayAlerts { get; set; }
        public bool ScreenUpdating { get; set; }
        public bool Interactive { get; set; }
        /// <summary>The viewer window (null until Visible is set to true).</summary>
        public WF.Form Window { get { return window; } }

        public bool Visible {
            get { return visible; }
            set {
                visible = value;
                if (value) {
                    if (window == null || window.IsDisposed) { window = new ExcelWindow(this); window.FormClosed += (s, e) => { visible = false; window = null; }; }
                    window.Reload();
                    window.Show();
                } else if (window != null && !window.IsDisposed) window.Hide();
            }
        }

        /// <summary>
        /// Quit only closes the viewer in this stub. The workbooks stay listed, the instance stays
        /// in Instances, and unsaved changes are dropped without the save prompt Excel shows while
        /// DisplayAlerts is on.
        /// </summary>
        public void Quit() { if (window != null && !window.IsDisposed) window.Close(); window = null; visible = false; }
    }

    public class ApplicationClass : Application { }

    public class Workbooks : IEnumerable {
        private readonly Application app;
        internal readonly List<Workbook> list = new List<Workbook>();
        private int bookNo;
        internal Workbooks(Application app) { this.app = app; }

        public int Count { get { return list.Count; } }
        public Application Application { get { return app; } }
        public Workbook this[object index] {
            get {
                // An unknown name gives null in this stub and an index out of range gives
                // ArgumentOutOfRangeException, whereas Excel throws COMException in both cases.
                if (index is string) return list.Find(w => string.Equals(w.Name, (string)index, StringComparison.OrdinalIgnoreCase));
                return list[Convert.ToInt32(index) - 1];
            }
        }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }

        /// <summary>Template missing/null: a new blank workbook with one sheet; a file name: opens it as a copy.</summary>
        public Workbook Add([Optional] object Template) {
            var wb = new Workbook(app, "Book" + (++bookNo));
            if (Template is string) { wb.Load(Workbook.NormalizePath((string)Template)); wb.FullName = wb.Name; }
            else wb.AddSheet("Sheet1");
            return Register(wb);
        }

        /// <summary>
        /// Only Filename is used here. ReadOnly, Password, Format, Delimiter and the other
        /// arguments are ignored, while Excel honours them.
        /// </summary>
        public Workbook Open(string Filename, [Optional] object UpdateLinks, [Optional] object ReadOnly, [Optional] object Format,
            [Optional] object Password, [Optional] object WriteResPassword, [Optional] object IgnoreReadOnlyRecommended,
            [Optional] object Origin, [Optional] object Delimiter, [Optional] object Editable, [Optional] object Notify,
            [Optional] object Converter, [Optional] object AddToMru, [Optional] object Local, [Optional] object CorruptLoad)
        {
            string path = Workbook.NormalizePath(Filename);
            if (!File.Exists(path))
                throw new COMException("'" + Filename + "' could not be found. Check the spelling of the file name, and verify that the file location is correct.", unchecked((int)0x800A03EC));
            var wb = new Workbook(app, Path.GetFileName(path));
            wb.Load(path);
            wb.FullName = Path.GetFullPath(path);
            return Register(wb);
        }

        private Workbook Register(Workbook wb) {
            list.Add(wb);
            app.ActiveWorkbook = wb;
            Application.Version++;
            return wb;
        }

        /// <summary>
        /// Drops every workbook at once without saving or asking, whereas Excel prompts for each
        /// unsaved workbook while DisplayAlerts is on.
        /// </summary>
        public void Close() { list.Clear(); app.ActiveWorkbook = null; Application.Version++; }
    }

    public class _Workbook {
        internal readonly Application app;
        internal readonly Sheets sheets;
        internal _Workbook(Application app, string name) { this.app = app; Name = name; FullName = name; sheets = new Sheets(this); }

        public string Name { get; internal set; }
        public string FullName { get; internal set; }
        public string Path { get { return System.IO.Path.GetDirectoryName(FullName) ?? ""; } }
        public Application Application { get { return app; } }
        public Sheets Worksheets { get { return sheets; } }
        public Sheets Sheets { get { return sheets; } }
        public object ActiveSheet { get; internal set; }
        public bool Saved { get; set; }

        internal Worksheet AddSheet(string name) {
            var ws = new Worksheet((Workbook)this, name);
            sheets.list.Add(ws);
            if (ActiveSheet == null) ActiveSheet = ws;
            return ws;
        }

        public void Activate() { app.ActiveWorkbook = (Workbook)this; }

        /// <summary>Writes the workbook to FullName (a never-saved workbook goes to the current directory as Name.xls).</summary>
        public void Save() {
            if (!System.IO.Path.IsPathRooted(FullName)) FullName = System.IO.Path.GetFullPath(Name + (System.IO.Path.HasExtension(Name) ? "" : ".xls"));
            Write(FullName);
        }

        public void SaveAs([Optional] object Filename, [Optional] object FileFormat, [Optional] object Password, [Optional] object WriteResPassword,
            [Optional] object ReadOnlyRecommended, [Optional] object CreateBackup, [Optional] object AccessMode, [Optional] object ConflictResolution,
            [Optional] object AddToMru, [Optional] object TextCodepage, [Optional] object TextVisualLayout, [Optional] object Local)
        {
            // FileFormat, Password, CreateBackup and the other arguments are ignored in this stub.
            // The tab-separated text format is always written, whatever format or extension is
            // asked for, while Excel writes the requested file format.
            if (Filename is string) { FullName = System.IO.Path.GetFullPath(NormalizePath((string)Filename)); Name = System.IO.Path.GetFileName(FullName); }
            Save();
        }

        public void Close([Optional] object SaveChanges, [Optional] object Filename, [Optional] object RouteWorkbook) {
            if (Filename is string) FullName = System.IO.Path.GetFullPath(NormalizePath((string)Filename));
            // With SaveChanges missing, unsaved changes are discarded silently in this stub,
            // whereas Excel asks the user whether to save them.
            if (SaveChanges is bool && (bool)SaveChanges) Save();
            app.Workbooks.list.Remove((Workbook)this);
            if (app.ActiveWorkbook == this) app.ActiveWorkbook = app.Workbooks.list.Count > 0 ? app.Workbooks.list[0] : null;
            Application.Version++;
        }

        internal static string NormalizePath(string p) {
            if (p == null) throw new ArgumentNullException("Filename");
            return System.IO.Path.DirectorySeparatorChar == '/' ? p.Replace('\\', '/') : p;
        }

        internal void Write(string path) {
            var sb = new StringBuilder();
            foreach (Worksheet ws in sheets.list) {
                sb.Append("#sheet ").Append(ws.Name).Append('\n');
                int maxR = ws.MaxRow, maxC = ws.MaxColumn;
                for (int r = 1; r <= maxR; r++) {
                    int last = 0;
                    for (int c = 1; c <= maxC; c++) if (ws.Raw(r, c) != null) last = c;
                    for (int c = 1; c <= last; c++) {
                        if (c > 1) sb.Append('\t');
                        sb.Append(Escape(ws.Raw(r, c)));
                    }
                    sb.Append('\n');
                }
            }
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
            Saved = true;
        }

        private static string Escape(object v) {
            string s;
            if (v == null) return "";
            if (v is Formula) s = ((Formula)v).Text;
            else if (v is double) s = ((double)v).ToString("R", CultureInfo.InvariantCulture);
            else if (v is bool) s = (bool)v ? "TRUE" : "FALSE";
            else {
                s = Convert.ToString(v, CultureInfo.InvariantCulture);
                object t = Cell.Typed(s, false);
                if (!(t is string) || (string)t != s || s.StartsWith("#sheet ")) s = "'" + s;
            }
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string s) {
            if (s.IndexOf('\\') < 0) return s;
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++) {
                if (s[i] == '\\' && i + 1 < s.Length) {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                } else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        internal void Load(string path) {
            Worksheet ws = null;
            int row = 0;
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8)) {
                string line = raw.TrimEnd('\r');
                if (line.StartsWith("#sheet ")) { ws = AddSheet(line.Substring(7).Trim()); row = 0; continue; }
                if (ws == null) ws = AddSheet("Sheet1");
                row++;
                string[] f = line.Split('\t');
                for (int c = 0; c < f.Length; c++)
                    if (f[c].Length > 0) ws.SetRaw(row, c + 1, Cell.Typed(Unescape(f[c]), false));
            }
            if (ws == null) AddSheet("Sheet1");
            Saved = true;
        }
    }

    public class Workbook : _Workbook {
        internal Workbook(Application app, string name) : base(app, name) { }
    }

    public class Sheets : IEnumerable {
        private readonly _Workbook wb;
        internal readonly List<Worksheet> list = new List<Worksheet>();
        internal Sheets(_Workbook wb) { this.wb = wb; }

        public int Count { get { return list.Count; } }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public object this[object Index] { get { return get_Item(Index); } }
        public object get_Item(object Index) {
            if (Index is string) {
                var ws = list.Find(w => string.Equals(w.Name, (string)Index, StringComparison.OrdinalIgnoreCase));
                if (ws == null) throw new COMException("Invalid index.", unchecked((int)0x8002000B));
                return ws;
            }
            int i = Convert.ToInt32(Index);
            if (i < 1 || i > list.Count) throw new COMException("Invalid index.", unchecked((int)0x8002000B));
            return list[i - 1];
        }
        public object Add([Optional] object Before, [Optional] object After, [Optional] object Count, [Optional] object Type) {
            // Before, After, Count and Type are ignored. Exactly one sheet is appended at the end
            // and named from the current sheet count, so the name can repeat one already in the
            // workbook. Excel inserts before the active sheet by default, honours Count and keeps
            // sheet names unique.
            var ws = wb.AddSheet("Sheet" + (list.Count + 1));
            wb.ActiveSheet = ws;
            Application.Version++;
            return ws;
        }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    internal sealed class Formula {
        public readonly string Text;
        public Formula(string text) { Text = text; }
    }

    internal static class Cell {
        public const int MaxRows = 1048576, MaxCols = 16384;

        /// <summary>Converts a value as Excel does when it is assigned (or typed).</summary>
        public static object Typed(object v, bool textFormat) {
            if (v == null || v is DBNull) return null;
            var s = v as string;
            if (s == null) {
                if (v is double || v is bool) return v;
                if (v is DateTime) return ((DateTime)v).ToOADate();
                if (v is Enum) return (double)Convert.ToInt64(v);
                if (v is IConvertible && !(v is char)) return Convert.ToDouble(v, CultureInfo.InvariantCulture);
                s = v.ToString();
            }
            if (s.Length == 0) return null;
            if (textFormat) return s;
            if (s[0] == '\'') return s.Substring(1);
            if (s[0] == '=' && s.Length > 1) return new Formula(s);
            double d;
            // Only invariant-culture numbers and TRUE/FALSE are recognised here. An entry such as
            // a date, a percentage or a currency amount stays text, whereas Excel converts such
            // entries according to the current locale.
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            if (string.Equals(s, "TRUE", StringComparison.OrdinalIgnoreCase)) return true;
            if (string.Equals(s, "FALSE", StringComparison.OrdinalIgnoreCase)) return false;
            return s;
        }

        public static int ColNumber(string letters) {
            int n = 0;
            foreach (char ch in letters.ToUpperInvariant()) n = n * 26 + (ch - 'A' + 1);
            return n;
        }

        public static string ColName(int c) {
            string s = "";
            for (; c > 0; c = (c - 1) / 26) s = (char)('A' + (c - 1) % 26) + s;
            return s;
        }

        private static readonly Regex addr = new Regex(@"^\$?([A-Za-z]{1,3})\$?(\d+)$");

        public static void Parse(string a, out int r, out int c) {
            var m = addr.Match(a.Trim());
            if (!m.Success) throw new COMException("Exception from HRESULT: 0x800A03EC (bad address '" + a + "')", unchecked((int)0x800A03EC));
            c = ColNumber(m.Groups[1].Value);
            r = int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
        }
    }

    public class _Worksheet {
        private readonly Dictionary<long, object> cells = new Dictionary<long, object>();
        private readonly List<WeakReference> ranges = new List<WeakReference>();
        private readonly List<int[]> textAreas = new List<int[]>();
        internal readonly HashSet<int> hiddenRows = new HashSet<int>();
        internal readonly Dictionary<int, double> widths = new Dictionary<int, double>();
        private readonly Workbook book;
        private readonly HashSet<long> evaluating = new HashSet<long>();

        internal _Worksheet(Workbook book, string name) { this.book = book; Name = name; }

        /// <summary>
        /// Any name is accepted in this stub, including a duplicate of another sheet's name or
        /// characters Excel rejects; Excel throws for those.
        /// </summary>
        public string Name { get; set; }
        public Workbook Parent { get { return book; } }
        public Application Application { get { return book.app; } }
        public int Index { get { return book.sheets.list.IndexOf((Worksheet)this) + 1; } }
        public Range Cells { get { return new Range(this, 1, 1, Cell.MaxRows, Cell.MaxCols); } }
        public Range Rows { get { return new Range(this, 1, 1, Cell.MaxRows, Cell.MaxCols, 'r'); } }
        public Range Columns { get { return new Range(this, 1, 1, Cell.MaxRows, Cell.MaxCols, 'c'); } }
        public Range UsedRange { get { return new Range(this, 1, 1, Math.Max(1, MaxRow), Math.Max(1, MaxColumn)); } }
        public void Activate() { book.ActiveSheet = this; book.Activate(); Application.Version++; }
        public void Select([Optional] object Replace) { Activate(); }

        /// <summary>Range from an address ("A1", "A1:B2") or from one or two Range objects (their bounding box).</summary>
        public Range get_Range(object Cell1, [Optional] object Cell2) {
            int r1, c1, r2, c2;
            Corners(Cell1, out r1, out c1, out r2, out c2);
            if (Cell2 != null && !(Cell2 is System.Reflection.Missing)) {
                int a, b, x, y;
                Corners(Cell2, out a, out b, out x, out y);
                r1 = Math.Min(r1, a); c1 = Math.Min(c1, b); r2 = Math.Max(r2, x); c2 = Math.Max(c2, y);
            }
            return new Range(this, r1, c1, r2, c2);
        }

        private static void Corners(object cell, out int r1, out int c1, out int r2, out int c2) {
            var rg = cell as Range;
            if (rg != null) { r1 = rg.r1; c1 = rg.c1; r2 = rg.r2; c2 = rg.c2; return; }
            string[] parts = Convert.ToString(cell, CultureInfo.InvariantCulture).Split(':');
            Cell.Parse(parts[0], out r1, out c1);
            if (parts.Length > 1) Cell.Parse(parts[1], out r2, out c2); else { r2 = r1; c2 = c1; }
            if (r2 < r1) { int t = r1; r1 = r2; r2 = t; }
            if (c2 < c1) { int t = c1; c1 = c2; c2 = t; }
        }

        // ---- test / viewer API ----
        public object GetCell(int row, int col) { return Value(row, col); }
        public string GetFormula(int row, int col) { var v = Raw(row, col); return v is Formula ? ((Formula)v).Text : Convert.ToString(v, CultureInfo.InvariantCulture) ?? ""; }
        public bool IsRowHidden(int row) { return hiddenRows.Contains(row); }
        public int MaxRow { get { int m = 0; foreach (long k in cells.Keys) m = Math.Max(m, (int)(k >> 15)); return m; } }
        public int MaxColumn { get { int m = 0; foreach (long k in cells.Keys) m = Math.Max(m, (int)(k & 0x7FFF)); return m; } }

        private static long Key(int r, int c) { return ((long)r << 15) | (uint)c; }
        internal object Raw(int r, int c) { object v; return cells.TryGetValue(Key(r, c), out v) ? v : null; }
        internal void SetRaw(int r, int c, object v) {
            if (v == null) cells.Remove(Key(r, c)); else cells[Key(r, c)] = v;
            Application.Version++;
            book.Saved = false;
        }
        internal void SetValue(int r, int c, object v) { SetRaw(r, c, Cell.Typed(v, IsText(r, c))); }
        internal void MarkText(int r1, int c1, int r2, int c2) { textAreas.Add(new[] { r1, c1, r2, c2 }); }
        private bool IsText(int r, int c) { foreach (var a in textAreas) if (r >= a[0] && r <= a[2] && c >= a[1] && c <= a[3]) return true; return false; }
        internal void Register(Range r) {
            if (ranges.Count > 512 && ranges.Count % 512 == 0) ranges.RemoveAll(w => !w.IsAlive);
            ranges.Add(new WeakReference(r));
        }

        /// <summary>Value2 of a cell: formulas evaluated (their text if they cannot be).</summary>
        internal object Value(int r, int c) {
            object v = Raw(r, c);
            var f = v as Formula;
            if (f == null) return v;
            long key = Key(r, c);
            if (!evaluating.Add(key)) return null; // circular reference: counts as empty
            try { return new FormulaParser(this, f.Text.Substring(1)).Run(); }
            catch (Exception) { return f.Text; }
            finally { evaluating.Remove(key); }
        }

        // ---- moving cells ----
        // Moves along one axis: rows (byRows) or columns. count > 0 inserts count lines before 'at';
        // count < 0 deletes -count lines starting at 'at'. Only cells whose other coordinate lies in
        // lo..hi move (Excel shifts just the cells of the range's columns/rows).
        internal void Shift(bool byRows, int at, int count, int lo, int hi) {
            var moved = new Dictionary<long, object>();
            foreach (var kv in cells) {
                int r = (int)(kv.Key >> 15), c = (int)(kv.Key & 0x7FFF);
                int p = byRows ? r : c, o = byRows ? c : r;
                if (o >= lo && o <= hi) {
                    p = MapPos(p, at, count, false);
                    if (p < 0) continue;
                }
                moved[byRows ? Key(p, c) : Key(r, p)] = kv.Value;
            }
            cells.Clear();
            foreach (var kv in moved) {
                var f = kv.Value as Formula;
                cells[kv.Key] = f == null ? kv.Value : new Formula(AdjustRefs(f.Text, byRows, at, count, lo, hi));
            }
            if (byRows && lo <= 1 && hi >= Cell.MaxCols) {
                var h = new List<int>(hiddenRows);
                hiddenRows.Clear();
                foreach (int r in h) { int n = MapPos(r, at, count, false); if (n > 0) hiddenRows.Add(n); }
            }
            foreach (var w in ranges) {
                var rg = w.Target as Range;
                if (rg == null) continue;
                int olo = byRows ? rg.c1 : rg.r1, ohi = byRows ? rg.c2 : rg.r2;
                if (olo < lo || ohi > hi) continue;
                int a = byRows ? rg.r1 : rg.c1, b = byRows ? rg.r2 : rg.c2;
                int na = MapPos(a, at, count, false, true), nb = MapPos(b, at, count, true);
                if (na < 0 || nb < na) continue; // the range itself was deleted: left where it was
                if (byRows) { rg.r1 = na; rg.r2 = Math.Min(nb, Cell.MaxRows); } else { rg.c1 = na; rg.c2 = Math.Min(nb, Cell.MaxCols); }
            }
            Application.Version++;
            book.Saved = false;
        }

        // New position of p; for deletions a position inside the deleted block gives -1 for a single
        // reference, 'at' for a range start, 'at - 1' for a range end.
        private static int MapPos(int p, int at, int count, bool isEnd, bool isRangeStart = false) {
            // Insertion never fails in this stub. Cells pushed past Cell.MaxRows or Cell.MaxCols
            // simply keep keys beyond the sheet's edge, whereas Excel refuses to shift non-empty
            // cells off the worksheet and raises an error.
            if (count > 0) return p >= at ? p + count : p;
            int n = -count;
            if (p < at) return p;
            if (p >= at + n) return p - n;
            if (isEnd) return at - 1;
            return isRangeStart ? at : -1;
        }

        private static readonly Regex refRx = new Regex(@"(?<![A-Za-z0-9_!.])(\$?)([A-Za-z]{1,3})(\$?)(\d+)(?::(\$?)([A-Za-z]{1,3})(\$?)(\d+))?(?![A-Za-z0-9_(!])");

        private static string AdjustRefs(string f, bool byRows, int at, int count, int lo, int hi) {
            return refRx.Replace(f, m => {
                int c1 = Cell.ColNumber(m.Groups[2].Value), r1 = int.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture);
                bool range = m.Groups[6].Success;
                int c2 = range ? Cell.ColNumber(m.Groups[6].Value) : c1, r2 = range ? int.Parse(m.Groups[8].Value, CultureInfo.InvariantCulture) : r1;
                int olo = byRows ? c1 : r1, ohi = byRows ? c2 : r2;
                if (olo < lo || ohi > hi) return m.Value;
                int a = byRows ? r1 : c1, b = byRows ? r2 : c2;
                int na = MapPos(a, at, count, false, range), nb = range ? MapPos(b, at, count, true) : na;
                if (na < 0 || nb < na) return "#REF!";
                if (byRows) { r1 = na; r2 = nb; } else { c1 = na; c2 = nb; }
                string s = m.Groups[1].Value + Cell.ColName(c1) + m.Groups[3].Value + r1;
                return range ? s + ":" + m.Groups[5].Value + Cell.ColName(c2) + m.Groups[7].Value + r2 : s;
            });
        }

        // Formula text moved by (dr, dc): relative references follow, $-fixed parts stay.
        internal static string OffsetRefs(string f, int dr, int dc) {
            Func<string, string, string, string, string> one = (dc1, col, dr1, row) =>
                dc1 + (dc1 == "$" ? col : Cell.ColName(Math.Max(1, Cell.ColNumber(col) + dc))) +
                dr1 + (dr1 == "$" ? row : Math.Max(1, int.Parse(row, CultureInfo.InvariantCulture) + dr).ToString(CultureInfo.InvariantCulture));
            return refRx.Replace(f, m => {
                string s = one(m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value, m.Groups[4].Value);
                return m.Groups[6].Success ? s + ":" + one(m.Groups[5].Value, m.Groups[6].Value, m.Groups[7].Value, m.Groups[8].Value) : s;
            });
        }

        internal void CopyBlock(Range src, _Worksheet dst, int tr, int tc) {
            int dr = tr - src.r1, dc = tc - src.c1;
            var take = new List<KeyValuePair<long, object>>();
            foreach (var kv in cells) {
                int r = (int)(kv.Key >> 15), c = (int)(kv.Key & 0x7FFF);
                if (r >= src.r1 && r <= src.r2 && c >= src.c1 && c <= src.c2)
                    take.Add(new KeyValuePair<long, object>(Key(r + dr, c + dc), kv.Value is Formula ? new Formula(OffsetRefs(((Formula)kv.Value).Text, dr, dc)) : kv.Value));
            }
            var clear = new List<long>();
            foreach (long k in dst.cells.Keys) {
                int r = (int)(k >> 15), c = (int)(k & 0x7FFF);
                if (r >= src.r1 + dr && r <= src.r2 + dr && c >= src.c1 + dc && c <= src.c2 + dc) clear.Add(k);
            }
            foreach (long k in clear) dst.cells.Remove(k);
            foreach (var kv in take) dst.cells[kv.Key] = kv.Value;
            Application.Version++;
            dst.book.Saved = false;
        }

        internal IEnumerable<double> Numbers(int r1, int c1, int r2, int c2, bool count) {
            var keys = new List<long>();
            foreach (long k in cells.Keys) {
                int r = (int)(k >> 15), c = (int)(k & 0x7FFF);
                if (r >= r1 && r <= r2 && c >= c1 && c <= c2) keys.Add(k);
            }
            foreach (long k in keys) {
                object v = Value((int)(k >> 15), (int)(k & 0x7FFF));
                if (v is double) yield return (double)v;
            }
        }
    }

    public class Worksheet : _Worksheet {
        internal Worksheet(Workbook book, string name) : base(book, name) { }
    }

    /// <summary>Tiny evaluator for =SUM(A1:A9)-style formulas: numbers, references, + - * / ^, parentheses,
    /// SUM, MIN, MAX, AVERAGE, COUNT, ROUND, ABS. Anything else throws (the formula text is then shown).</summary>
    internal sealed class FormulaParser {
        private readonly _Worksheet ws;
        private readonly string s;
        private int i;
        public FormulaParser(_Worksheet ws, string s) { this.ws = ws; this.s = s.Replace(" ", ""); }

        public object Run() {
            double v = Expr();
            if (i != s.Length) throw new FormatException();
            return v;
        }

        private bool Eat(char ch) { if (i < s.Length && s[i] == ch) { i++; return true; } return false; }

        private double Expr() {
            double v = Term();
            for (;;) { if (Eat('+')) v += Term(); else if (Eat('-')) v -= Term(); else return v; }
        }
        private double Term() {
            double v = Unary();
            // Division by zero yields infinity or NaN as a double here, not the #DIV/0! error
            // value that Excel produces.
            for (;;) { if (Eat('*')) v *= Unary(); else if (Eat('/')) v /= Unary(); else return v; }
        }
        private double Unary() {
            if (Eat('-')) return -Unary();
            if (Eat('+')) return Unary();
            double v = Primary();
            return Eat('^') ? Math.Pow(v, Unary()) : v;
        }

        private static readonly Regex num = new Regex(@"\G\d+(\.\d*)?([eE][-+]?\d+)?|\G\.\d+");
        private static readonly Regex name = new Regex(@"\G[A-Za-z]+");
        private static readonly Regex refr = new Regex(@"\G\$?([A-Za-z]{1,3})\$?(\d+)(?::\$?([A-Za-z]{1,3})\$?(\d+))?");

        private double Primary() {
            if (Eat('(')) { double v = Expr(); if (!Eat(')')) throw new FormatException(); return v; }
            var m = num.Match(s, i);
            if (m.Success) { i += m.Length; return double.Parse(m.Value, CultureInfo.InvariantCulture); }
            m = name.Match(s, i);
            if (m.Success && i + m.Length < s.Length && s[i + m.Length] == '(') {
                string fn = m.Value.ToUpperInvariant();
                i += m.Length + 1;
                var args = new List<double>();
                int n = 0;
                if (!Eat(')')) {
                    do { n++; Arg(args); } while (Eat(','));
                    if (!Eat(')')) throw new FormatException();
                }
                switch (fn) {
                    case "SUM": { double t = 0; foreach (var a in args) t += a; return t; }
                    case "MIN": { double t = args.Count == 0 ? 0 : double.MaxValue; foreach (var a in args) t = Math.Min(t, a); return t; }
                    case "MAX": { double t = args.Count == 0 ? 0 : double.MinValue; foreach (var a in args) t = Math.Max(t, a); return t; }
                    // With no numbers at all this returns NaN (0/0), where Excel gives #DIV/0!.
                    case "AVERAGE": { double t = 0; foreach (var a in args) t += a; return t / args.Count; }
                    case "COUNT": return args.Count;
                    case "ABS": return Math.Abs(args[0]);
                    case "ROUND": return Math.Round(args[0], (int)(n > 1 ? args[1] : 0), MidpointRounding.AwayFromZero);
                }
                throw new NotSupportedException(fn);
            }
            m = refr.Match(s, i);
            if (m.Success && !m.Groups[3].Success) {
                i += m.Length;
                object v = ws.Value(int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture), Cell.ColNumber(m.Groups[1].Value));
                if (v == null) return 0;
                if (v is bool) return (bool)v ? 1 : 0;
                return Convert.ToDouble(v, CultureInfo.InvariantCulture);
            }
            throw new FormatException();
        }

        private void Arg(List<double> args) {
            var m = refr.Match(s, i);
            if (m.Success && m.Groups[3].Success) {
                i += m.Length;
                int r1 = int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture), r2 = int.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture);
                int c1 = Cell.ColNumber(m.Groups[1].Value), c2 = Cell.ColNumber(m.Groups[3].Value);
                args.AddRange(ws.Numbers(Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2), false));
            } else args.Add(Expr());
        }
    }

    public class Font {
        public object Bold { get; set; }
        public object Italic { get; set; }
        public object Underline { get; set; }
        public object Size { get; set; }
        public object Name { get; set; }
        public object Color { get; set; }
        public object ColorIndex { get; set; }
    }

    /// <summary>A block of cells. Range objects follow their cells when rows/columns are inserted or deleted.</summary>
    public class Range : IEnumerable {
        internal readonly _Worksheet ws;
        internal int r1, c1, r2, c2;
        private readonly char kind; // 'k' cells, 'r' rows, 'c' columns (what Count and the indexer count)
        private Font font;

        internal Range(_Worksheet ws, int r1, int c1, int r2, int c2, char kind = 'k') {
            this.ws = ws; this.r1 = r1; this.c1 = c1; this.r2 = r2; this.c2 = c2; this.kind = kind;
            ws.Register(this);
        }

        public Worksheet Worksheet { get { return (Worksheet)ws; } }
        public Application Application { get { return ws.Application; } }
        public int Row { get { return r1; } }
        public int Column { get { return c1; } }
        public int Count { get { return kind == 'r' ? r2 - r1 + 1 : kind == 'c' ? c2 - c1 + 1 : (int)Math.Min(int.MaxValue, CountLarge); } }
        public long CountLarge { get { return (long)(r2 - r1 + 1) * (c2 - c1 + 1); } }
        public Range Rows { get { return new Range(ws, r1, c1, r2, c2, 'r'); } }
        public Range Columns { get { return new Range(ws, r1, c1, r2, c2, 'c'); } }
        public Range Cells { get { return new Range(ws, r1, c1, r2, c2); } }
        public Range EntireRow { get { return new Range(ws, r1, 1, r2, Cell.MaxCols, 'r'); } }
        public Range EntireColumn { get { return new Range(ws, 1, c1, Cell.MaxRows, c2, 'c'); } }
        public Range get_Range(object Cell1, [Optional] object Cell2) { return ws.get_Range(Cell1, Cell2); }

        /// <summary>Cells[row, col] relative to the range's top-left; with one index, the n-th cell/row/column.</summary>
        public object this[object RowIndex, [Optional] object ColumnIndex] {
            get { return At(RowIndex, ColumnIndex); }
            set { var c = At(RowIndex, ColumnIndex); c.Value2 = value is Range ? ((Range)value).Value2 : value; }
        }

        private Range At(object row, object col) {
            if (col == null || col is System.Reflection.Missing) {
                int n = Convert.ToInt32(row) - 1;
                if (kind == 'r') return new Range(ws, r1 + n, c1, r1 + n, c2);
                if (kind == 'c') return new Range(ws, r1, c1 + n, r2, c1 + n);
                int w = c2 - c1 + 1;
                return new Range(ws, r1 + n / w, c1 + n % w, r1 + n / w, c1 + n % w);
            }
            int r = r1 + Convert.ToInt32(row) - 1;
            int c = c1 + (col is string ? Cell.ColNumber((string)col) : Convert.ToInt32(col)) - 1;
            return new Range(ws, r, c, r, c);
        }

        public IEnumerator GetEnumerator() {
            for (int r = r1; r <= r2; r++)
                for (int c = c1; c <= c2; c++) yield return new Range(ws, r, c, r, c);
        }

        private bool Single { get { return r1 == r2 && c1 == c2; } }

        /// <summary>One cell: its value (formulas evaluated); several: object[,] with 1-based bounds.</summary>
        public object Value2 {
            get {
                if (Single) return ws.Value(r1, c1);
                int nr = r2 - r1 + 1, nc = c2 - c1 + 1;
                if ((long)nr * nc > 10000000) throw new COMException("Range too large for the stand-in.");
                var a = Array.CreateInstance(typeof(object), new[] { nr, nc }, new[] { 1, 1 });
                for (int r = 0; r < nr; r++) for (int c = 0; c < nc; c++) a.SetValue(ws.Value(r1 + r, c1 + c), r + 1, c + 1);
                return a;
            }
            set {
                var arr = value as Array;
                // A 2-D array smaller than the range leaves the remaining cells unchanged, whereas
                // Excel fills them with #N/A. A one-dimensional array falls through to the scalar
                // loop below and is stored as its ToString text, while Excel spreads it along a
                // row.
                if (arr != null && arr.Rank == 2) {
                    int lr = arr.GetLowerBound(0), lc = arr.GetLowerBound(1);
                    for (int r = 0; r < arr.GetLength(0) && r1 + r <= r2; r++)
                        for (int c = 0; c < arr.GetLength(1) && c1 + c <= c2; c++) ws.SetValue(r1 + r, c1 + c, arr.GetValue(lr + r, lc + c));
                    return;
                }
                if (CountLarge > 1000000) throw new COMException("Range too large for the stand-in.");
                for (int r = r1; r <= r2; r++) for (int c = c1; c <= c2; c++) ws.SetValue(r, c, value);
            }
        }
        public object Value { get { return Value2; } set { Value2 = value; } }
        public object Formula {
            // For a range of several cells this returns the evaluated values, whereas Excel
            // returns the formula texts as an array.
            get { return Single ? ws.GetFormula(r1, c1) : Value2; }
            set { Value2 = value; }
        }
        /// <summary>
        /// NumberFormat and column width play no part in this stub; the value is just converted
        /// with the current culture. Excel returns the displayed text, for example "####" when the
        /// column is too narrow.
        /// </summary>
        public object Text { get { object v = Value2; return v is Array ? null : Convert.ToString(v, CultureInfo.CurrentCulture) ?? ""; } }

        // ---- formatting: kept on this object, not shown (except ColumnWidth and Hidden) ----
        public Font Font { get { return font ?? (font = new Font()); } }
        public object HorizontalAlignment { get; set; }
        public object VerticalAlignment { get; set; }
        public object WrapText { get; set; }
        public object RowHeight { get; set; }
        public object MergeCells { get; set; }
        public object NumberFormat {
            get { return numberFormat; }
            set { numberFormat = value; if ("@".Equals(value)) ws.MarkText(r1, c1, r2, c2); }
        }
        private object numberFormat;
        public object ColumnWidth {
            get { double w; return ws.widths.TryGetValue(c1, out w) ? w : 8.43; }
            set { if (c2 - c1 < 1000) for (int c = c1; c <= c2; c++) ws.widths[c] = Convert.ToDouble(value, CultureInfo.InvariantCulture); Application.Version++; }
        }
        /// <summary>Hides/shows whole rows (as on EntireRow); other ranges are accepted and ignored.</summary>
        public object Hidden {
            get { return ws.hiddenRows.Contains(r1); }
            set {
                if (c1 != 1 || c2 != Cell.MaxCols || r2 - r1 > 100000) return;
                for (int r = r1; r <= r2; r++) { if (Convert.ToBoolean(value)) ws.hiddenRows.Add(r); else ws.hiddenRows.Remove(r); }
                Application.Version++;
            }
        }
        /// <summary>
        /// Merge only records MergeCells here and every cell keeps its value, whereas Excel keeps
        /// just the top-left value of the merged block.
        /// </summary>
        public void Merge([Optional] object Across) { MergeCells = true; }
        public void UnMerge() { MergeCells = false; }
        public object BorderAround(object LineStyle = null, XlBorderWeight Weight = XlBorderWeight.xlThin,
            XlColorIndex ColorIndex = XlColorIndex.xlColorIndexAutomatic, object Color = null) { return true; }
        public object AutoFit() { return true; }
        public object Select() { return true; }
        public object Activate() { return true; }

        // ---- structure ----
        private static bool IsMissing(object o) { return o == null || o is System.Reflection.Missing; }

        /// <summary>Inserts blank cells of this range's size, shifting the cells down (xlShiftDown / xlDown) or right.</summary>
        public object Insert([Optional] object Shift, [Optional] object CopyOrigin) {
            bool down = IsMissing(Shift) ? (kind == 'r' || c2 - c1 >= r2 - r1) : Convert.ToInt32(Shift) != (int)XlInsertShiftDirection.xlShiftToRight;
            if (kind == 'c' && IsMissing(Shift)) down = false;
            int a = r1, b = r2, c = c1, d = c2;
            if (down) ws.Shift(true, a, b - a + 1, c, d); else ws.Shift(false, c, d - c + 1, a, b);
            return true;
        }

        /// <summary>Deletes the cells, shifting the cells below up (xlShiftUp) or those to the right left.</summary>
        public object Delete([Optional] object Shift) {
            bool up = IsMissing(Shift) ? (kind == 'r' || c2 - c1 >= r2 - r1) : Convert.ToInt32(Shift) != (int)XlDeleteShiftDirection.xlShiftToLeft;
            if (kind == 'c' && IsMissing(Shift)) up = false;
            int a = r1, b = r2, c = c1, d = c2;
            if (up) ws.Shift(true, a, -(b - a + 1), c, d); else ws.Shift(false, c, -(d - c + 1), a, b);
            return true;
        }

        /// <summary>Copies values and formulas (relative references adjusted) to the destination's top-left cell.</summary>
        public object Copy([Optional] object Destination) {
            // Without a Destination nothing happens in this stub, while Excel copies the range to
            // the clipboard.
            var dst = Destination as Range;
            if (dst != null) ws.CopyBlock(this, dst.ws, dst.r1, dst.c1);
            return true;
        }

        /// <summary>
        /// Clear removes only the contents in this stub; in Excel it also removes the formats.
        /// </summary>
        public object Clear() { return ClearContents(); }
        public object ClearContents() {
            // At most the first 100001 rows and 1001 columns of the range are visited. Clearing
            // Cells or an EntireRow therefore leaves any values beyond column 1001 of the range,
            // or beyond its 100001st row, in place, unlike Excel.
            for (int r = r1; r <= Math.Min(r2, r1 + 100000); r++) for (int c = c1; c <= Math.Min(c2, c1 + 1000); c++) if (ws.Raw(r, c) != null) ws.SetRaw(r, c, null);
            return true;
        }

        /// <summary>Range.End[direction] (Ctrl+arrow) from the top-left cell.</summary>
        public Range get_End(XlDirection Direction) {
            int dr = Direction == XlDirection.xlDown ? 1 : Direction == XlDirection.xlUp ? -1 : 0;
            int dc = Direction == XlDirection.xlToRight ? 1 : Direction == XlDirection.xlToLeft ? -1 : 0;
            int r = r1, c = c1, maxR = Math.Max(ws.MaxRow, 1), maxC = Math.Max(ws.MaxColumn, 1);
            Func<int, int, bool> ok = (x, y) => x >= 1 && y >= 1 && x <= Cell.MaxRows && y <= Cell.MaxCols;
            Func<int, int, bool> full = (x, y) => ws.Raw(x, y) != null;
            if (full(r, c) && ok(r + dr, c + dc) && full(r + dr, c + dc)) {
                while (ok(r + dr, c + dc) && full(r + dr, c + dc)) { r += dr; c += dc; }
            } else {
                do { r += dr; c += dc; } while (ok(r, c) && !full(r, c) && r <= maxR + 1 && c <= maxC + 1);
                if (!ok(r, c) || !full(r, c)) { r = dr > 0 ? Cell.MaxRows : dr < 0 ? 1 : r - dr; c = dc > 0 ? Cell.MaxCols : dc < 0 ? 1 : c - dc; if (dr == 0) r = r1; if (dc == 0) c = c1; }
            }
            return new Range(ws, r, c, r, c);
        }

        public string Address { get { string a = Cell.ColName(c1) + r1; return Single ? a : a + ":" + Cell.ColName(c2) + r2; } }
    }

    /// <summary>The window shown by Application.Visible = true: the chosen sheet's cells, read-only.</summary>
    internal sealed class ExcelWindow : WF.Form {
        private readonly Application app;
        private readonly WF.ComboBox pick = new WF.ComboBox();
        private readonly WF.TextBox formula = new WF.TextBox();
        private readonly WF.DataGridView grid = new WF.DataGridView();
        private readonly WF.Timer timer = new WF.Timer();
        private readonly List<Worksheet> shown = new List<Worksheet>();
        private int version = -1;

        public ExcelWindow(Application app) {
            this.app = app;
            Width = 1000; Height = 650;
            pick.DropDownStyle = WF.ComboBoxStyle.DropDownList; pick.Dock = WF.DockStyle.Top;
            pick.SelectedIndexChanged += (s, e) => FillGrid();
            formula.ReadOnly = true; formula.Dock = WF.DockStyle.Top;
            grid.Dock = WF.DockStyle.Fill; grid.VirtualMode = true; grid.ReadOnly = true;
            grid.AllowUserToAddRows = false; grid.AllowUserToDeleteRows = false; grid.RowHeadersWidth = 60;
            grid.CellValueNeeded += (s, e) => { var ws = Sheet; if (ws != null) e.Value = Fmt(ws.GetCell(e.RowIndex + 1, e.ColumnIndex + 1)); };
            grid.CurrentCellChanged += (s, e) => {
                var ws = Sheet; var cc = grid.CurrentCell;
                formula.Text = ws == null || cc == null ? "" : Cell.ColName(cc.ColumnIndex + 1) + (cc.RowIndex + 1) + "   " + ws.GetFormula(cc.RowIndex + 1, cc.ColumnIndex + 1);
            };
            grid.RowPostPaint += (s, e) => WF.TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(CultureInfo.InvariantCulture),
                grid.Font, new System.Drawing.Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth - 4, e.RowBounds.Height),
                System.Drawing.SystemColors.ControlText, WF.TextFormatFlags.Right | WF.TextFormatFlags.VerticalCenter);
            Controls.Add(grid); Controls.Add(formula); Controls.Add(pick);
            timer.Interval = 500;
            timer.Tick += (s, e) => { if (version != Application.Version) Reload(); };
            timer.Start();
            FormClosed += (s, e) => timer.Dispose();
        }

        private Worksheet Sheet { get { int i = pick.SelectedIndex; return i >= 0 && i < shown.Count ? shown[i] : null; } }

        private static string Fmt(object v) {
            if (v is double) return ((double)v).ToString("0.##########", CultureInfo.CurrentCulture);
            return Convert.ToString(v, CultureInfo.CurrentCulture);
        }

        public void Reload() {
            version = Application.Version;
            var keep = Sheet;
            shown.Clear(); pick.Items.Clear();
            foreach (Workbook wb in app.Workbooks.list)
                foreach (Worksheet ws in wb.sheets.list) { shown.Add(ws); pick.Items.Add(wb.Name + " - " + ws.Name); }
            var active = app.ActiveWorkbook == null ? null : app.ActiveWorkbook.ActiveSheet as Worksheet;
            int idx = shown.IndexOf(keep != null && shown.Contains(keep) ? keep : active);
            Text = (app.ActiveWorkbook == null ? "(no workbook)" : app.ActiveWorkbook.Name) + " - Excel (stand-in)";
            if (idx < 0 && shown.Count > 0) idx = 0;
            if (idx >= 0) pick.SelectedIndex = idx; // fires FillGrid
            FillGrid();
        }

        private void FillGrid() {
            var ws = Sheet;
            int rows = ws == null ? 0 : ws.MaxRow, cols = ws == null ? 0 : Math.Max(ws.MaxColumn, 1);
            if (ws != null) cols = Math.Max(cols, 8);
            int top = grid.FirstDisplayedScrollingRowIndex;
            grid.RowCount = 0;
            if (grid.ColumnCount != cols) grid.ColumnCount = cols;
            for (int c = 0; c < cols; c++) {
                grid.Columns[c].HeaderText = Cell.ColName(c + 1);
                grid.Columns[c].SortMode = WF.DataGridViewColumnSortMode.NotSortable;
                double w;
                grid.Columns[c].Width = ws != null && ws.widths.TryGetValue(c + 1, out w) ? Math.Max(20, Math.Min(600, (int)(w * 7 + 5))) : 70;
            }
            grid.RowCount = rows;
            if (ws != null) foreach (int r in ws.hiddenRows) if (r >= 1 && r <= rows) grid.Rows[r - 1].Visible = false;
            if (top > 0 && top < rows && grid.Rows[top].Visible) grid.FirstDisplayedScrollingRowIndex = top;
            grid.Invalidate();
        }
    }
}
