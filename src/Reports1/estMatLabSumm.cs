/*
 * Binds the embedded estMatLabSumm.rpt layout to a typed ReportClass, exposing fifteen sections
 * and eighteen parameter fields as named properties. Each property reads a fixed position in
 * ReportDefinition.Sections or DataDefinition.ParameterFields, so its meaning depends entirely on
 * the section and parameter order stored in the .rpt file. Instances are created by
 * CachedestMatLabSumm, which gives each one the wrapper's Site.
 */
namespace Esta14.Reports1
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System.ComponentModel;

    /// <summary>
    /// The ReportClass base loads the layout from the embedded resource named by the overrides
    /// below, so this class adds nothing beyond those names and the positional accessors.
    /// </summary>
    public class estMatLabSumm : ReportClass
    {
        public estMatLabSumm() { }
        /// <summary>
        /// Must equal the file name of the embedded .rpt.
        /// </summary>
        public override string ResourceName { get { return "estMatLabSumm.rpt"; } set { } }
        public override bool NewGenerator { get { return true; } set { } }
        /// <summary>
        /// Namespace-qualified form of the same resource; it has to match the embedded resource's
        /// manifest name exactly, or the layout cannot be found.
        /// </summary>
        public override string FullResourceName { get { return "Esta14.Reports1.estMatLabSumm.rpt"; } set { } }

        /// <summary>
        /// Same accessor pattern as estDetSubA, but this layout has no group sections, so the
        /// detail sections start at index 5 instead of 7.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1 { get { return this.ReportDefinition.Sections[0]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2 { get { return this.ReportDefinition.Sections[1]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection4 { get { return this.ReportDefinition.Sections[2]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection3 { get { return this.ReportDefinition.Sections[3]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1 { get { return this.ReportDefinition.Sections[4]; } }
        /// <summary>
        /// DetailSection2 and DetailSection4 are indices 5 and 6; the numbers in the names do not
        /// give the position.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection2 { get { return this.ReportDefinition.Sections[5]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection4 { get { return this.ReportDefinition.Sections[6]; } }
        /// <summary>
        /// Report footers occupy indices 7 to 13 in the order ReportFooterSection1, 3, 5, 6, 7, 2,
        /// 4; a footer added or removed in the .rpt moves every later index, PageFooterSection1
        /// included.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1 { get { return this.ReportDefinition.Sections[7]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection3 { get { return this.ReportDefinition.Sections[8]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection5 { get { return this.ReportDefinition.Sections[9]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection6 { get { return this.ReportDefinition.Sections[10]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection7 { get { return this.ReportDefinition.Sections[11]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection2 { get { return this.ReportDefinition.Sections[12]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection4 { get { return this.ReportDefinition.Sections[13]; } }
        /// <summary>
        /// Last of fifteen sections, index 14.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageFooterSection1 { get { return this.ReportDefinition.Sections[14]; } }

        /// <summary>
        /// Parameters are also read by position; pDiv is 0 here but 4 in estDetSubA, and pState is
        /// 2 here but 0 there, so an index valid for one report picks a different parameter in the
        /// other.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pDiv { get { return this.DataDefinition.ParameterFields[0]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pDivLabel { get { return this.DataDefinition.ParameterFields[1]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pState { get { return this.DataDefinition.ParameterFields[2]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pSDiv { get { return this.DataDefinition.ParameterFields[3]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pSDivLabel { get { return this.DataDefinition.ParameterFields[4]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pBranch { get { return this.DataDefinition.ParameterFields[5]; } }
        /// <summary>
        /// pStamp3 precedes pStamp1, and pStamp2 sits much later at 15.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pStamp3 { get { return this.DataDefinition.ParameterFields[6]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pStamp1 { get { return this.DataDefinition.ParameterFields[7]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pDoc { get { return this.DataDefinition.ParameterFields[8]; } }
        /// <summary>
        /// The 270 and 280 pairs are split: their Text parameters at 9 and 10, their Val parameters
        /// at 13 and 14.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_p270Text { get { return this.DataDefinition.ParameterFields[9]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_p280Text { get { return this.DataDefinition.ParameterFields[10]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pWater { get { return this.DataDefinition.ParameterFields[11]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pCont { get { return this.DataDefinition.ParameterFields[12]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_p270Val { get { return this.DataDefinition.ParameterFields[13]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_p280Val { get { return this.DataDefinition.ParameterFields[14]; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pStamp2 { get { return this.DataDefinition.ParameterFields[15]; } }
        /// <summary>
        /// pShowHeader and pFullStamp close the list at 16 and 17, the same names that are 14 and
        /// 15 in estDetSubA.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pShowHeader { get { return this.DataDefinition.ParameterFields[16]; } }
        /// <summary>
        /// Index 17 requires the report to define eighteen parameter fields for this getter to
        /// resolve.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_pFullStamp { get { return this.DataDefinition.ParameterFields[17]; } }
    }
}
