using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// The estimate's settings (its EstNames row) read with cdFormat.getFormat and saved with
    /// cdFormat.saveFormat; after saving, cTenderers.getEstParams refreshes GlobalClass. Opened
    /// after a new estimate with blnShow4AddItems, it offers adding items next.
    /// </summary>
    public partial class frmEstFormat : Form
    {
        public bool blnShow4AddItems;

        private long TenderNo;

        public frmEstFormat()
        {
            InitializeComponent();
        }

        private void frmEstFormat_Load(object sender, EventArgs e)
        {
            try
            {
                tAddItems.Visible = blnShow4AddItems;

                cdFormat cdf = new cdFormat();
                DataTable dt = cdf.getFormat();
                if (dt.Rows.Count == 0) return;
                DataRow dr = dt.Rows[0];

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

                txtEstNo.Text = cdf.getEstimteNo();
                chkLocked.Checked = cdf.lockedEstimate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmEstFormat_Load");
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
                cdf.saveFormat(cf);
                cdf.saveEstimteNo(txtEstNo.Text);
                if (chkLocked.Checked != cdf.lockedEstimate())
                {
                    cdf.lockEstimate(chkLocked.Checked ? 1 : 0);
                }

                cTenderers ct = new cTenderers();
                ct.getEstParams();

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
                        frmAddDBItemsEO v9_4 = new frmAddDBItemsEO();
                        v9_4.MdiParent = this.MdiParent;
                        v9_4.blnShowEstItems = true;
                        v9_4.Show();
                    }
                    else
                    {
                        frmAddDBItems v9_4 = new frmAddDBItems();
                        v9_4.MdiParent = this.MdiParent;
                        v9_4.blnShowEstItems = true;
                        v9_4.Show();
                    }
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tAddItems_Click");
            }
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
