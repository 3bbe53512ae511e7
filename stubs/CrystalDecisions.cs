// STAND-IN for SAP Crystal Reports for .NET (CrystalDecisions.* assemblies). The report renderer is
// not rebuilt and no .rpt file is ever loaded. ReportDocument keeps the data source and parameter
// values it is given (readable back through DataSource and ParameterValues); the generated wrappers
// (ReportClass subclasses, ICachedReport) compile against it; CrystalReportViewer shows the
// ReportSource's DataSet tables in a DataGridView, one table at a time with a table chooser.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CrystalDecisions.Shared
{
    /// <summary>A report parameter (stand-in).</summary>
    public interface IParameterField
    {
        string Name { get; }
    }

    /// <summary>Only used as typeof(...) in a ToolboxBitmap attribute.</summary>
    public class ExportOptions { }

    /// <summary>Request passed to ICachedReport.GetCustomizedCacheKey (unused here).</summary>
    public class RequestContext { }
}

namespace CrystalDecisions.ReportSource
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    using CrystalDecisions.Shared;

    /// <summary>A report section, created on demand (the layout is not known).</summary>
    public class Section
    {
        public Section(int index) { Index = index; Name = "Section" + index; }
        public int Index { get; private set; }
        public string Name { get; set; }
        public bool SuppressSection { get; set; } // kept, no effect
    }

    public class Sections
    {
        private readonly List<Section> list = new List<Section>();
        public Section this[int index]
        {
            get { while (list.Count <= index) list.Add(new Section(list.Count)); return list[index]; }
        }
        public int Count { get { return list.Count; } }
    }

    public class ReportDefinition
    {
        private readonly Sections sections = new Sections();
        public Sections Sections { get { return sections; } }
    }

    public class ParameterFieldDefinition : IParameterField
    {
        private readonly ReportDocument owner;
        internal ParameterFieldDefinition(ReportDocument owner, int index) { this.owner = owner; Index = index; }
        public int Index { get; private set; }
        public string Name { get; internal set; }
        public string ParameterFieldName { get { return Name; } }
        /// <summary>The value set through SetParameterValue (stand-in extra).</summary>
        public object Value
        {
            get { object v; return owner.ParameterValues.TryGetValue(owner.ParamKey(Index), out v) ? v : null; }
        }
    }

    public class ParameterFieldDefinitions
    {
        private readonly ReportDocument owner;
        private readonly List<ParameterFieldDefinition> list = new List<ParameterFieldDefinition>();
        internal ParameterFieldDefinitions(ReportDocument owner) { this.owner = owner; }
        public ParameterFieldDefinition this[int index]
        {
            get
            {
                while (list.Count <= index) list.Add(new ParameterFieldDefinition(owner, list.Count));
                return list[index];
            }
        }
        public ParameterFieldDefinition this[string name]
        {
            get { return list.Find(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
        public int Count { get { return list.Count; } }
    }

    public class DataDefinition
    {
        private readonly ParameterFieldDefinitions fields;
        internal DataDefinition(ReportDocument owner) { fields = new ParameterFieldDefinitions(owner); }
        public ParameterFieldDefinitions ParameterFields { get { return fields; } }
    }

    /// <summary>
    /// Keeps what a report would be rendered from: DataSource (a DataSet; a DataTable given alone is
    /// wrapped in one) and ParameterValues (name -> value; a value set by index whose name is unknown
    /// is kept under "#index").
    /// </summary>
    public class ReportDocument : Component
    {
        private DataDefinition dataDefinition;
        private readonly ReportDefinition reportDefinition = new ReportDefinition();
        private readonly Dictionary<string, object> parameterValues =
            new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public DataSet DataSource { get; private set; }
        public Dictionary<string, object> ParameterValues { get { return parameterValues; } }
        /// <summary>The file name given to Load; nothing is read.</summary>
        public string FileName { get; private set; }

        public DataDefinition DataDefinition
        {
            get
            {
                if (dataDefinition == null)
                {
                    dataDefinition = new DataDefinition(this);
                    NameParametersFromWrapper();
                }
                return dataDefinition;
            }
        }
        public ReportDefinition ReportDefinition { get { return reportDefinition; } }

        // The generated wrappers expose "Parameter_<name>" properties that return ParameterFields[i];
        // calling each one tells which index carries which name.
        private void NameParametersFromWrapper()
        {
            foreach (var p in GetType().GetProperties())
            {
                if (!p.Name.StartsWith("Parameter_") || p.GetIndexParameters().Length > 0) continue;
                try
                {
                    var def = p.GetValue(this, null) as ParameterFieldDefinition;
                    if (def != null && def.Name == null) def.Name = p.Name.Substring("Parameter_".Length);
                }
                catch { }
            }
        }

        internal string ParamKey(int index)
        {
            var def = DataDefinition.ParameterFields[index];
            return def.Name ?? "#" + index;
        }

        public virtual void Load(string filename) { FileName = filename; }
        public virtual void SetDataSource(DataSet dataSet) { DataSource = dataSet; }
        public virtual void SetDataSource(DataTable dataTable)
        {
            if (dataTable == null) { DataSource = null; return; }
            if (dataTable.DataSet != null) { DataSource = dataTable.DataSet; return; }
            var ds = new DataSet();
            ds.Tables.Add(dataTable);
            DataSource = ds;
        }
        public virtual void SetParameterValue(string name, object val) { parameterValues[name] = val; }
        public virtual void SetParameterValue(int index, object val) { parameterValues[ParamKey(index)] = val; }
        public virtual void Refresh() { }
        public virtual void Close() { }
    }

    /// <summary>Base of the generated strongly typed report wrappers.</summary>
    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
        public virtual string FullResourceName { get; set; }
    }
}

namespace CrystalDecisions.Windows.Forms
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Viewer stand-in: shows the tables of the ReportSource's DataSource in a grid, with a combo to
    /// pick the table and a line listing the parameter values.
    /// </summary>
    public class CrystalReportViewer : UserControl
    {
        private readonly ComboBox tables = new ComboBox();
        private readonly Label info = new Label();
        private readonly DataGridView grid = new DataGridView();
        private object reportSource;

        public CrystalReportViewer()
        {
            tables.DropDownStyle = ComboBoxStyle.DropDownList;
            tables.Dock = DockStyle.Top;
            tables.SelectedIndexChanged += (s, e) => ShowTable();
            info.Dock = DockStyle.Top;
            info.AutoSize = false;
            info.Height = 36;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            Controls.Add(grid);
            Controls.Add(tables);
            Controls.Add(info);
            Size = new Size(600, 400);
        }

        public int ActiveViewIndex { get; set; }
        public bool DisplayGroupTree { get; set; }
        public bool DisplayToolbar { get; set; }
        public bool DisplayStatusBar { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowPrintButton { get; set; }
        public bool ShowExportButton { get; set; }
        public string SelectionFormula { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ReportSource
        {
            get { return reportSource; }
            set { reportSource = value; RefreshReport(); }
        }

        public void RefreshReport()
        {
            tables.Items.Clear();
            grid.DataSource = null;
            var doc = reportSource as ReportDocument;
            info.Text = doc == null ? "" : doc.GetType().Name + "  " + string.Join("   ",
                System.Linq.Enumerable.Select(doc.ParameterValues, kv => kv.Key + " = " + kv.Value));
            if (doc == null || doc.DataSource == null) return;
            int pick = -1;
            foreach (DataTable t in doc.DataSource.Tables)
            {
                int i = tables.Items.Add(t.TableName + " (" + t.Rows.Count + " rows)");
                if (pick < 0 && t.Rows.Count > 0) pick = i;
            }
            if (tables.Items.Count > 0) tables.SelectedIndex = pick < 0 ? 0 : pick;
        }

        private void ShowTable()
        {
            var doc = reportSource as ReportDocument;
            int i = tables.SelectedIndex;
            if (doc == null || doc.DataSource == null || i < 0 || i >= doc.DataSource.Tables.Count) return;
            grid.DataSource = doc.DataSource.Tables[i];
        }
    }
}
