using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// The estimate's settings (its EstNames row) read with cdFormat.getFormat and saved with
    /// cdFormat.saveFormat; after saving, cTenderers.getEstParams refreshes GlobalClass. Opened
    /// after a new estimate with blnShow4AddItems, it offers adding items next. The estimate's
    /// add-ins (EstAddIns, the footer lines) are kept through clsAddInsNew. With Master Format
    /// checked the screen shows and saves the master format (the template new estimates are
    /// copied from, GlobalClass.cnsEstimate) instead of the open estimate.
    /// </summary>
    public partial class frmEstFormat : Form
    {
        public bool blnShow4AddItems;

        private long TenderNo;
        private DataTable dtAddIns = new DataTable();

        public frmEstFormat()
        {
            InitializeComponent();
        }

        private void frmEstFormat_Load(object sender, EventArgs e)
        {
            try
            {
                tAddItems.Visible = blnShow4AddItems;

                loadAddIns();
                cdFormat cdf = new cdFormat();
                DataTable dt = cdf.getFormat();
                if (dt.Rows.Count == 0) return;
                showFormat(dt.Rows[0]);

                txtEstNo.Text = cdf.getEstimteNo();
                chkLocked.Checked = cdf.lockedEstimate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmEstFormat_Load");
            }
        }

        private void showFormat(DataRow dr)
        {
            txtName.Text = dr["EstName"].ToString();
            txtDesc.Text = dr["EstDesc"].ToString();
            txtTS.Text = dr["TSNo"].ToString();
            txtAgree.Text = dr["AgreeNo"].ToString();
            cbOrder.Text = dr["ItemOrder"].Equals(DBNull.Value) ? "I" : dr["ItemOrder"].ToString();
            numRound.Value = toInt(dr["Round"]);
            numRoundMeas.Value = toInt(dr["RoundMeas"]);
            numRoundMeas1.Value = toInt(dr["RoundMeas1"]);
            chkItemRate.Checked = toBool(dr["TenderType"]);
            chkSHead.Checked = toBool(dr["SHead"]);
            chkSubEst.Checked = toBool(dr["SubEst"]);
            chkAbc.Checked = toBool(dr["Abc"]);
            chkBillDisc.Checked = toBool(dr["BillDiscOnTotal"]);
            chkGST18.Checked = toBool(dr["GST18"]);
            chkGST18onSR.Checked = toBool(dr["GST18onSR"]);
            chkNoRounding.Checked = toBool(dr["PrintOR"]);
            chkNoCarriage.Checked = toInt(dr["Hindi"]) > 0;
            chkRoundJust.Checked = dr["strCond"].ToString().Equals("1");
            TenderNo = dr["TenderNo"].Equals(DBNull.Value) ? 0 : Convert.ToInt64(dr["TenderNo"]);
        }

        private void loadAddIns()
        {
            clsAddInsNew addIns = new clsAddInsNew();
            dtAddIns = addIns.getAddIns(tMaster.Checked);
            dgAddIns.DataSource = dtAddIns;
            foreach (DataGridViewColumn c in dgAddIns.Columns)
            {
                c.Width = 50;
            }
            dgAddIns.Columns["RNo"].Visible = false;
            dgAddIns.Columns["Descr"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Switches the screen between the open estimate and the master format. The master keeps
        /// only part of the settings (cdFormat.saveMasterFormat); the others are greyed.
        /// </summary>
        private void tMaster_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                cdFormat cdf = new cdFormat();
                DataTable dt = tMaster.Checked ? cdf.getMastFormat() : cdf.getFormat();
                if (dt.Rows.Count > 0) showFormat(dt.Rows[0]);
                foreach (Control c in new Control[] { txtName, txtDesc, txtEstNo, txtTS, txtAgree, numRoundMeas, numRoundMeas1, chkAbc, chkBillDisc, chkLocked })
                {
                    c.Enabled = !tMaster.Checked;
                }
                loadAddIns();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tMaster_CheckedChanged");
            }
        }

        private static bool toBool(object o)
        {
            return !o.Equals(DBNull.Value) && Convert.ToBoolean(o);
        }

        private static int toInt(object o)
        {
            return o.Equals(DBNull.Value) ? 0 : Convert.ToInt32(o);
        }

        private static double toDbl(object o)
        {
            return o.Equals(DBNull.Value) ? 0 : Convert.ToDouble(o);
        }

        private void tSave_Click(object sender, EventArgs e)
        {
            try
            {
                cFormat cf = new cFormat();
                cf.EstName = txtName.Text;
                cf.EstDesc = txtDesc.Text;
                cf.TSNo = txtTS.Text;
                cf.AgreeNo = txtAgree.Text;
                cf.ItemOrder = cbOrder.Text.Equals("") ? "I" : cbOrder.Text;
                cf.Round = (int)numRound.Value;
                cf.RoundMeas = (int)numRoundMeas.Value;
                cf.RoundMeas1 = (int)numRoundMeas1.Value;
                cf.TenderType = chkItemRate.Checked;
                cf.TenderNo = TenderNo;
                cf.SHead = chkSHead.Checked;
                cf.subEst = chkSubEst.Checked;
                cf.Abc = chkAbc.Checked;
                cf.BillDiscOnTotal = chkBillDisc.Checked;
                cf.GST18 = chkGST18.Checked;
                cf.GST18onSR = chkGST18onSR.Checked;
                cf.NoRounding = chkNoRounding.Checked;
                cf.NoCarriageAnal = chkNoCarriage.Checked;
                cf.RoundJustAmt = chkRoundJust.Checked ? "1" : "0";

                cdFormat cdf = new cdFormat();
                if (tMaster.Checked)
                {
                    cdf.saveMasterFormat(cf);
                }
                else
                {
                    cdf.saveFormat(cf);
                    cdf.saveEstimteNo(txtEstNo.Text);
                    if (chkLocked.Checked != cdf.lockedEstimate())
                    {
                        cdf.lockEstimate(chkLocked.Checked ? 1 : 0);
                    }

                    cTenderers ct = new cTenderers();
                    ct.getEstParams();
                }

                MessageBox.Show(this, "Saved", "Estimate Format", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tSave_Click");
            }
        }

        private void tGst18_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dr = MessageBox.Show(this, "Add GST @18% in place of 12% to the estimate", "GST 18%",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    cdFormat cdf = new cdFormat();
                    cdf.updateGst18(GlobalClass.cnEstCurrent);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tGst18_Click");
            }
        }

        /// <summary>
        /// A new estimate goes on to adding items: the item picker opens and shows the estimate's
        /// items when it closes. It is the estimate module, so it is behind the same check as the
        /// control panel's estimate button.
        /// </summary>
        private void tAddItems_Click(object sender, EventArgs e)
        {
            try
            {
                GlobalClass.tableEstItems = "EstItems";
                if (!GlobalClass.k2p || !GlobalClass.o1s || !GlobalClass.v3j)
                {
                    Application.Exit();
                }
                else
                {
                    if (GlobalClass.Order.Equals("P"))
                    {
                        frmAddDBItemsEO f = new frmAddDBItemsEO();
                        f.MdiParent = this.MdiParent;
                        f.blnShowEstItems = true;
                        f.Show();
                    }
                    else
                    {
                        frmAddDBItems f = new frmAddDBItems();
                        f.MdiParent = this.MdiParent;
                        f.blnShowEstItems = true;
                        f.Show();
                    }
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tAddItems_Click");
            }
        }

        /// <summary>
        /// Adds a blank add-in line at the end (clsAddInsNew gives it the next SNo), to be filled
        /// in the grid and written with Update Add-Ins, as Add Row does on the measurements.
        /// </summary>
        private void tAddInAdd_Click(object sender, EventArgs e)
        {
            try
            {
                updAddIns();
                clsAddInsNew addIns = new clsAddInsNew();
                addIns.addAddInRateAmt("", 0, false, 0, 0, tMaster.Checked, false);
                addInsChanged();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tAddInAdd_Click");
            }
        }

        private void tAddInUpd_Click(object sender, EventArgs e)
        {
            try
            {
                updAddIns();
                addInsChanged();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tAddInUpd_Click");
            }
        }

        /// <summary>
        /// Writes back the add-ins changed in the grid; the edit of the current row is ended first,
        /// so a row still being edited counts as changed.
        /// </summary>
        private void updAddIns()
        {
            dgAddIns.EndEdit();
            BindingContext[dtAddIns].EndCurrentEdit();
            foreach (DataRow dr in dtAddIns.Rows)
            {
                if (dr.RowState != DataRowState.Modified) continue;
                clsAddInsNew addIns = new clsAddInsNew();
                addIns.updAddInRateAmt(Convert.ToInt32(dr["RNo"]), toInt(dr["SNo"]), dr["Descr"].ToString(), toDbl(dr["Rate"]), toBool(dr["OnSR"]),
                    toDbl(dr["Amount"]), toInt(dr["Round"]), toInt(dr["cType"]), tMaster.Checked, toBool(dr["OnMR"]));
            }
        }

        private void tAddInDel_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgAddIns.CurrentRow == null) return;
                DataRowView drv = (DataRowView)dgAddIns.CurrentRow.DataBoundItem;
                clsAddInsNew addIns = new clsAddInsNew();
                addIns.delAddInRateAmt(Convert.ToInt64(drv["RNo"]), tMaster.Checked);
                addInsChanged();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tAddInDel_Click");
            }
        }

        /// <summary>
        /// The estimate's footer is laid out again from its add-ins, summed and written back, as
        /// the control panel does for a new estimate. The master format has no footer.
        /// </summary>
        private void addInsChanged()
        {
            if (!tMaster.Checked)
            {
                clsAddInsUpdEst AI = new clsAddInsUpdEst();
                AI.insAddIns2Estimate();
                AI.doCalcSumInAddIns();
                AI.updAddIns2Estimate();
            }
            loadAddIns();
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
