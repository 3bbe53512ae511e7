/*
 * Wraps an embedded Crystal Reports layout as a typed ReportClass, so its sections and parameter
 * fields can be reached through named properties. Each property reads the live ReportDefinition or
 * DataDefinition by position on every call and caches nothing. The names therefore hold only while
 * those positions match the layout stored in the report file. The resource-name properties ignore
 * assignment, which keeps the class bound to this one report.
 */
using System.ComponentModel;
using System.Runtime.Serialization.Formatters;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
namespace Esta14.Reps_MIBETRO
{
	public class RevEst1 : ReportClass
	{
		public RevEst1()
		{
		}
		public override string ResourceName
		{
			get
			{
				// Only the bare file name is given here; FullResourceName carries the
				// namespace-qualified path of the embedded resource.
				return "RevEst1.rpt";
			}
            // Assigned values are dropped, so the report cannot be pointed at another resource
            // through this property.
            set { }
		}

        public override bool NewGenerator
        {
            get { return true; }
            // The getter always yields true and any assigned value is discarded.
            set { }
        }

        public override string FullResourceName
        {
            get
            {
                // The folder Reps_MIBETRO appears with a space in place of the underscore in this
                // resource path.
                return "Esta14.Reps MIBETRO.RevEst1.rpt";
            }
            // The setter is empty, so the qualified path stays fixed whatever a caller assigns.
            set { }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection1 
		{
			// Section names do not follow index order. ReportHeaderSection5 is index 1 and
			// ReportHeaderSection3 is index 4, so when the layout changes, match properties by
			// index and not by the number in the name.
			get { return this.ReportDefinition.Sections[0]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection5 
		{
			get { return this.ReportDefinition.Sections[1]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection2 
		{
			get { return this.ReportDefinition.Sections[2]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection4 
		{
			get { return this.ReportDefinition.Sections[3]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection3 
		{
			get { return this.ReportDefinition.Sections[4]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection1 
		{
			// The two page header sections sit at indexes 5 and 6, after all five report header
			// sections.
			get { return this.ReportDefinition.Sections[5]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection2 
		{
			get { return this.ReportDefinition.Sections[6]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section DetailSection1 
		{
			get { return this.ReportDefinition.Sections[7]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section DetailSection2 
		{
			get { return this.ReportDefinition.Sections[8]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection1 
		{
			// The report footer comes before the page footer in the collection, at index 9 against
			// 10.
			get { return this.ReportDefinition.Sections[9]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageFooterSection1 
		{
			get { return this.ReportDefinition.Sections[10]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_pDoc
		{
			// Parameter fields are also read by position, from index 0 to 7.
			get { return this.DataDefinition.ParameterFields[0]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_pDiv
		{
			get { return this.DataDefinition.ParameterFields[1]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_pDivLabel
		{
			get { return this.DataDefinition.ParameterFields[2]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_pSDiv
		{
			get { return this.DataDefinition.ParameterFields[3]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_pSDivLabel
		{
			get { return this.DataDefinition.ParameterFields[4]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_pStamp3
		{
			// pStamp3 sits at index 5, ahead of pStamp1 at 6 and pStamp2 at 7, so the numbers in
			// the names do not give the order.
			get { return this.DataDefinition.ParameterFields[5]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_pStamp1
		{
			get { return this.DataDefinition.ParameterFields[6]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_pStamp2
		{
			get { return this.DataDefinition.ParameterFields[7]; }
		}
	}
}
