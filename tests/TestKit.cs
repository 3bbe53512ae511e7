using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Esta14.Tests
{
    /// <summary>
    /// Test helpers: a fresh data folder made from data/*.sql and pointed at as Program does,
    /// direct SQL on its files, and answers to the message boxes the code shows.
    /// </summary>
    static class TestKit
    {
        /// <summary>
        /// Climbs from the test binaries' folder to the first ancestor holding both data and src.
        /// Past the root, GetDirectoryName yields null and Path.Combine throws.
        /// </summary>
        public static string RepoDir
        {
            get
            {
                string d = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(d, "data")) || !Directory.Exists(Path.Combine(d, "src"))) d = Path.GetDirectoryName(d);
                return d;
            }
        }

        /// <summary>Makes a data folder from data/*.sql and sets GlobalClass as Program.Main does.</summary>
        public static string NewDataFolder()
        {
            CloseAllForms();
            // Closing the estimate connection releases the previous estimate file. The connection
            // object itself is kept, since ResetGlobals leaves non-string reference fields alone.
            if (GlobalClass.cnEstCurrent.State != ConnectionState.Closed) GlobalClass.cnEstCurrent.Close();
            // Eight hex characters of a new GUID give each call its own folder under esta14t in
            // the temp directory.
            string dir = Path.Combine(Path.GetTempPath(), "esta14t", Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            foreach (string sql in Directory.GetFiles(Path.Combine(RepoDir, "data"), "*.sql"))
            {
                Exec(Path.Combine(dir, Path.GetFileNameWithoutExtension(sql)), File.ReadAllText(sql));
            }
            // ResetGlobals must run before setGlobals, or it would blank the paths that setGlobals
            // writes.
            Directory.SetCurrentDirectory(dir);
            ResetGlobals();
            Program.setGlobals(dir);
            // EstPath is created here because NewEstimateFile copies into it.
            Directory.CreateDirectory(GlobalClass.EstPath);
            return dir;
        }

        static void ResetGlobals()
        {
            foreach (FieldInfo f in typeof(GlobalClass).GetFields(BindingFlags.Static | BindingFlags.Public))
            {
                // Skips const and readonly fields. Strings become empty and value types take their
                // default (0, false), while other reference types keep their values.
                if (f.IsLiteral || f.IsInitOnly) continue;
                if (f.FieldType == typeof(string)) f.SetValue(null, "");
                else if (f.FieldType.IsValueType) f.SetValue(null, Activator.CreateInstance(f.FieldType));
            }
            // Starting values that differ from the defaults are restored after the sweep; the
            // table names point the estimate code at the EstItems family of tables.
            GlobalClass.subID = 1;
            GlobalClass.EstID = 1;
            GlobalClass.Order = "I";
            GlobalClass.AAESHA = "E";
            GlobalClass.tableEstItems = "EstItems";
            GlobalClass.tableAnalysis = "EstAnalysis";
            GlobalClass.tableMaterials = "EstMaterials";
            GlobalClass.tableAnalHier = "EstAnalHier";
            GlobalClass.tableAnalItems = "EstAnalItems";
            GlobalClass.tableMatItems = "EstMatItems";
        }

        /// <summary>Copies the template into the estimate folder as a new estimate file.</summary>
        public static string NewEstimateFile(string name)
        {
            string f = Path.Combine(GlobalClass.EstPath, name);
            // Copies the Estimate template from DBPath; File.Copy throws if an estimate of that
            // name already exists.
            File.Copy(Path.Combine(GlobalClass.DBPath, "Estimate"), f);
            return f;
        }

        /// <summary>Runs SQL on a database file of the data folder (name relative to it, or a full path).</summary>
        public static void Exec(string file, string sql)
        {
            // Backslashes become forward slashes in the data source. The whole sql string, which
            // may hold several statements separated by semicolons, runs in one ExecuteNonQuery.
            using (var cn = new SqliteConnection("Data Source=" + Path.Combine(GlobalClass.DBPath, file).Replace('\\', '/') + ";Default Timeout=30"))
            {
                cn.Open();
                using (var cmd = new SqliteCommand(sql, cn)) cmd.ExecuteNonQuery();
            }
        }

        public static DataTable Query(string file, string sql)
        {
            using (var cn = new SqliteConnection("Data Source=" + Path.Combine(GlobalClass.DBPath, file).Replace('\\', '/') + ";Default Timeout=30"))
            {
                cn.Open();
                // The reader is loaded into a DataTable before the connection closes, so the rows
                // outlive it.
                var dt = new DataTable();
                using (var cmd = new SqliteCommand(sql, cn))
                using (var rd = cmd.ExecuteReader()) dt.Load(rd);
                return dt;
            }
        }

        public static object Scalar(string file, string sql)
        {
            using (var cn = new SqliteConnection("Data Source=" + Path.Combine(GlobalClass.DBPath, file).Replace('\\', '/') + ";Default Timeout=30"))
            {
                cn.Open();
                // Gives the first column of the first row, or null when the query returns no rows.
                using (var cmd = new SqliteCommand(sql, cn)) return cmd.ExecuteScalar();
            }
        }

        /// <summary>Calls a private or public instance method (a form's event handler, say).</summary>
        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = null;
            // Walks from the runtime type up through the base types with DeclaredOnly, so a
            // private method declared on a base form is still found. An unknown name leaves m
            // null, and Invoke then throws NullReferenceException.
            for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
                m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            // The inner exception is rethrown, so a test sees the handler's own exception rather
            // than the reflection wrapper.
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        public static void Click(object form, string handler)
        {
            // Passes the form as sender and EventArgs.Empty, so only handlers whose parameters
            // accept (object, EventArgs) can be clicked this way.
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>A control or component field of a form, by its name.</summary>
        public static T Get<T>(object form, string field)
        {
            FieldInfo f = null;
            // Same base-type walk as Call, for fields. A wrong name gives NullReferenceException
            // and a wrong T gives InvalidCastException.
            for (Type t = form.GetType(); f == null && t != null; t = t.BaseType)
                f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            return (T)f.GetValue(form);
        }

        /// <summary>Types into a grid cell as a user does: the cell's edit begins and its edit box takes the text.</summary>
        public static void Type(DataGridView dg, int row, string col, string text)
        {
            dg.CurrentCell = dg.Rows[row].Cells[col];
            // BeginEdit(true) selects the cell's content so the new text replaces it. The edit is
            // left open for the grid to commit when it ends.
            dg.BeginEdit(true);
            dg.EditingControl.Text = text;
        }

        public static void Pump()
        {
            // Five DoEvents rounds give posted messages, and messages they post in turn, a chance
            // to run.
            for (int i = 0; i < 5; i++) Application.DoEvents();
        }

        public static T OpenForm<T>() where T : Form
        {
            Pump();
            // Returns the last open form of type T in Application.OpenForms, or null when none is
            // open; the tests use null to check that a screen did not open.
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        public static void CloseAllForms()
        {
            // The list is copied before closing, since closing changes Application.OpenForms.
            // Errors from any one form are swallowed so that the rest still close.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                try { f.Close(); f.Dispose(); } catch { }
            }
            Pump();
        }

        /// <summary>
        /// Answers every message box shown until Dispose with the given result, and records
        /// their texts: the code shows MessageBox.Show, which would wait for a user.
        /// </summary>
        public sealed class MsgBoxes : IDisposable
        {
            public readonly List<string> Texts = new List<string>();
            /// <summary>
            /// A Windows Forms timer: its Tick runs on the UI thread, inside the modal loop of
            /// MessageBox.Show, so the box is closed while the code under test waits in that call.
            /// </summary>
            readonly Timer timer = new Timer();
            /// <summary>
            /// Public and writable, so a test can switch the answer while the scope is open.
            /// </summary>
            public DialogResult Answer;

            public MsgBoxes(DialogResult answer = DialogResult.OK)
            {
                Answer = answer;
                timer.Interval = 30;
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Only forms whose type name contains MessageBox are handled; each is
                        // recorded, given Answer as its result and closed.
                        if (!f.GetType().Name.Contains("MessageBox")) continue;
                        Texts.Add(string.Join(" ", AllText(f)));
                        f.DialogResult = Answer;
                        f.Close();
                    }
                };
                timer.Start();
            }

            static IEnumerable<string> AllText(Control c)
            {
                yield return c.Text;
                foreach (FieldInfo fi in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                {
                    // Along with each control's Text, also yields any private string field whose
                    // name contains msgbox_text.
                    if (fi.FieldType == typeof(string) && fi.Name.IndexOf("msgbox_text", StringComparison.OrdinalIgnoreCase) >= 0) yield return (string)fi.GetValue(c);
                }
                // Recurses into child controls, so one entry in Texts joins the texts of the box
                // and all of its controls with spaces.
                foreach (Control k in c.Controls) foreach (string s in AllText(k)) yield return s;
            }

            /// <summary>
            /// Joins the entries with " | ", so Assert.Contains can look for any one message.
            /// </summary>
            public string All { get { return string.Join(" | ", Texts); } }

            public void Dispose()
            {
                // After Dispose no box is answered any more, and a later MessageBox.Show would
                // wait.
                timer.Stop();
                timer.Dispose();
            }
        }
    }
}
