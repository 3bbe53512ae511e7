/*
 * Binds the embedded estDetSubA.rpt layout to a typed ReportClass, exposing its sixteen sections
 * and sixteen parameter fields as named properties. Every property is a positional lookup into
 * ReportDefinition.Sections or DataDefinition.ParameterFields, so the names are only as correct as
 * the order of those collections in the .rpt file. CachedestDetSubA creates instances of this
 * class and gives each one its own Site.
 */
namespace Esta14.Reports1
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System.ComponentModel;

    /// <summary>
    /// The ReportClass base loads the report definition from the embedded resource named by the
    /// overrides below.
    /// </summary>
    public class estDetSubA : ReportClass
    {
        public estDetSubA() { }
        /// <summary>
        /// Short resource name; it must match the .rpt file embedded in this assembly.
        /// </summary>
        public override string ResourceName { get { return "estDetSubA.rpt"; } set { } }
        /// <summary>
        /// Reports true unconditionally; like the other overrides here its setter discards the
        /// value, so these settings cannot be changed at run time.
        /// </summary>
        public override bool NewGenerator { get { return true; } set { } }
        /// <summary>
        /// This string has to equal the embedded resource's manifest name, which is built from the
        /// project namespace and folder, or the layout cannot be found.
        /// </summary>
        public override string FullResourceName { get { return "Esta14.Reports1.estDetSubA.rpt"; } set { } }

        /// <summary>
        /// Sections are fetched by position, not by name: index 0 is whichever section comes first
        /// in the .rpt layout.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1 { get { return this.ReportDefinition.Sections[0]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2 { get { return this.ReportDefinition.Sections[1]; } }
        /// <summary>
        /// The number in a property name does not follow its index: ReportHeaderSection4 is index 2
        /// and ReportHeaderSection3 is index 3, so pick a section by its property, never by
        /// guessing the index from the name.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection4 { get { return this.ReportDefinition.Sections[2]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection3 { get { return this.ReportDefinition.Sections[3]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1 { get { return this.ReportDefinition.Sections[4]; } }
        /// <summary>
        /// Group header sections sit at 5 and 6 and group footer sections at 9 to 11; inserting or
        /// removing a section anywhere in the .rpt shifts all later indices.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1 { get { return this.ReportDefinition.Sections[5]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2 { get { return this.ReportDefinition.Sections[6]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection1 { get { return this.ReportDefinition.Sections[7]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection2 { get { return this.ReportDefinition.Sections[8]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2 { get { return this.ReportDefinition.Sections[9]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection4 { get { return this.ReportDefinition.Sections[10]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1 { get { return this.ReportDefinition.Sections[11]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection10 { get { return this.ReportDefinition.Sections[12]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection9 { get { return this.ReportDefinition.Sections[13]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1 { get { return this.ReportDefinition.Sections[14]; } }
        /// <summary>
        /// Last section, index 15; the layout must hold at least sixteen sections for every
        /// property here to resolve.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageFooterSection1 { get { return this.ReportDefinition.Sections[15]; } }

        /// <summary>
        /// Parameter getters follow the order of DataDefinition.ParameterFields, starting with
        /// pState at 0; the same parameter names sit at other positions in estMatLabSumm, so code
        /// that sets parameters for both reports has to go by name or by these properties, not by a
        /// shared index.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pState { get { return this.DataDefinition.ParameterFields[0]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pBranch { get { return this.DataDefinition.ParameterFields[1]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pDivLabel { get { return this.DataDefinition.ParameterFields[2]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pSDivLabel { get { return this.DataDefinition.ParameterFields[3]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pDiv { get { return this.DataDefinition.ParameterFields[4]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pSDiv { get { return this.DataDefinition.ParameterFields[5]; } }
        /// <summary>
        /// The stamp parameters are not in numeric order: pStamp1 is 6, pStamp3 is 7, pStamp2 is
        /// 10, pStamp5 is 11, pStamp4 is 12 and pStamp6 is 13.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pStamp1 { get { return this.DataDefinition.ParameterFields[6]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pStamp3 { get { return this.DataDefinition.ParameterFields[7]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pDoc { get { return this.DataDefinition.ParameterFields[8]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pHead { get { return this.DataDefinition.ParameterFields[9]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pStamp2 { get { return this.DataDefinition.ParameterFields[10]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pStamp5 { get { return this.DataDefinition.ParameterFields[11]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pStamp4 { get { return this.DataDefinition.ParameterFields[12]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pStamp6 { get { return this.DataDefinition.ParameterFields[13]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pShowHeader { get { return this.DataDefinition.ParameterFields[14]; } }
        /// <summary>
        /// Final parameter, index 15, making sixteen in all.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pFullStamp { get { return this.DataDefinition.ParameterFields[15]; } }
    }
}
