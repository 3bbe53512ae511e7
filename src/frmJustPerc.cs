/*
 * Form where the user enters a cost-index percentage. Both the toolbar Print button and the To
 * Excel button run cJustByPerc with that percentage and the agreed-price checkbox, then export the
 * result through clsToExcel.
 */
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace Esta14
{
	public partial class frmJustPerc : Form
	{
		public frmJustPerc()
		{
			InitializeComponent();
		}

		private void frmJustPerc_Load(object sender, EventArgs e)
		{
			try
			{
				cTenderers C = new cTenderers();
				// getEstParams runs before NameOfWork is read, so the label shows the value left
				// after that call.
				C.getEstParams();
				lblNameOfWork.Text = GlobalClass.NameOfWork;

			}
			catch (System.Exception excep)
			{
				MessageBox.Show(excep.Message, "frmJustPerc_Load");
			}
		}

		private void bPrint_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// double.Parse throws on empty or non-numeric text; the catch then shows the
				// message and skips the export.
				double jPerc = double.Parse(txtPerc.Text);
				cJustByPerc jp = new cJustByPerc();
				jp.doJustByPerc(jPerc, chkJust2Agreed.Checked);
				clsToExcel clstoExcel = new clsToExcel();
				clstoExcel.xlMktToXls();
				Cursor.Current = Cursors.Default;
			}
			catch (System.Exception excep)
			{
				MessageBox.Show(excep.Message, "bPrint_Click");
			}
		}

		private void bClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
