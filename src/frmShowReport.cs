/*
 * Shows one report in a Crystal Reports viewer. The caller sets GlobalClass.ReportNo, and for
 * measurement or market-rate reports also the public fields below, before the form loads. On load,
 * the report number sets the window title, the cReport query that fills the DataSet and, for some
 * reports, a typed report class. The DataSet is then bound to the report, and the report is handed
 * to the viewer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace Esta14
{
    public partial class frmShowReport : Form
    {
        /// <summary>
        /// Used only by reports 1001 and 10010, where it is narrowed to a byte before being passed
        /// to the measurement query.
        /// </summary>
        public int ItemIN;
        /// <summary>
        /// These five fields are read only by the market-rate cases; locName appears only in the
        /// window title.
        /// </summary>
        public string locid = "";
        public string locName = "";
        public string idFrom = "";
        public string idTo = "";
        public bool showAll;

        public frmShowReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the DataSet of report GlobalClass.ReportNo with the cReport method its button
        /// names, and shows it in the viewer. The three reports that have a typed wrapper use it as
        /// their document.
        /// </summary>
        private void frmShowReport_Load(object sender, EventArgs e)
        {
            try
            {
                cReport cRep = new cReport();
                // Cases 1, 10 and 8 replace this with a typed report; every other case binds its
                // DataSet to this plain ReportDocument.
                ReportDocument rDoc = new ReportDocument();
                // Stays null when ReportNo matches no case, and the title then keeps its designer
                // text.
                DataSet dsRep = null;
                switch (GlobalClass.ReportNo)
                {
                    case 1:
                        this.Text = "Detailed Estimate";
                        rDoc = new Reports1.estDetSubA();
                        dsRep = cRep.GetDetEst();
                        // Runs after rDoc has become the typed report, so the parameter is set on
                        // the document that is later shown.
                        rDoc.SetParameterValue("pShowHeader", cRep.showSubHead(GlobalClass.EstID));
                        break;
                    case 2:
                        this.Text = "Work Schedule (% rate)";
                        dsRep = cRep.GetDetNit();
                        break;
                    case 3:
                        this.Text = "Work Schedule (Item rate)";
                        dsRep = cRep.GetDetTender();
                        break;
                    case 4:
                        this.Text = "General Abs-Original Est.";
                        dsRep = cRep.GetAbsofCost();
                        break;
                    case 5:
                        this.Text = "General Abs (% rate)";
                        dsRep = cRep.GetAbsNit();
                        break;
                    case 6:
                        this.Text = "General Abs (Item rate)";
                        dsRep = cRep.GetAbsTender();
                        break;
                    case 22:
                        this.Text = "Qty of Cement/Bitumen";
                        dsRep = cRep.GetBitumen();
                        break;
                    case 1001:
                        this.Text = "Print Measurements";
                        dsRep = cRep.GetMeasure((byte)ItemIN);
                        break;
                    case 10010:
                        this.Text = "Print Measurements2";
                        dsRep = cRep.getEstMeasOnly((byte)ItemIN);
                        break;
                    case 10:
                        this.Text = "Material Rate (SR+MR)";
                        rDoc = new Reports.MaterialLab();
                        dsRep = cRep.GetEstMatRate();
                        break;
                    case 11:
                        this.Text = "Material Rate (MR)";
                        dsRep = cRep.GetEstMatRate();
                        break;
                    case 12:
                        this.Text = "Justification Statement";
                        dsRep = cRep.GetEstJust(false);
                        break;
                    case 8:
                        this.Text = "Estimate Market Rate";
                        rDoc = new Reps_MIBETRO.RevEst1();
                        dsRep = cRep.GetDetMR();
                        break;
                    // These three report numbers share one query and one title; the shown code
                    // gives them no typed report.
                    case (int)GlobalClass.Reports.eMarketRateMat:
                    case (int)GlobalClass.Reports.eMarketRateMat2:
                    case (int)GlobalClass.Reports.eMarketRateMat20:
                        this.Text = "Market Rates - " + locName;
                        dsRep = cRep.GetMasterMktRates(locid, idFrom, idTo, showAll);
                        break;
                    case (int)GlobalClass.Reports.eMarketRateMatCh:
                        this.Text = "Market Rate Changes - " + locName;
                        dsRep = cRep.GetRateChanges(locid);
                        break;
                }
                // Runs for every case once the switch ends, so each branch only has to choose
                // dsRep and, where needed, rDoc.
                rDoc.SetDataSource(dsRep);
                crystalReportViewer1.ReportSource = rDoc;
            }
            catch (Exception ex)
            {
                // An error in any query or in binding lands here, and the form stays open with an
                // empty viewer.
                MessageBox.Show(ex.Message, "frmShowReport_Load");
            }
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
