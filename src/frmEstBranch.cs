/*
 * Loads the estimate's single Branch row into the text boxes, binds the report list and the signs
 * grid, and writes changes back through the toolbar buttons. Every handler shares crs and the two
 * tables dtSigns and dtRepsStamps, which are replaced on each reload rather than edited in place.
 * loadSigns always ends by calling loadRepsStamps, so any change to the signs refreshes the signs
 * grid, the designation list and the selected report's cell stamps together. The report combo must
 * be bound before loadSigns runs so that SelectedValue already holds a report id.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// The estimate's letterhead (Branch row, myDataAccessEst.getBranch / updateBranch) and its
    /// signatures (Signs) and the stamps of the reports' cells (Reps, RepsSigns), through
    /// cRepsSigns and cRepSigns.
    /// </summary>
    public partial class frmEstBranch : Form
    {
        /// <summary>
        /// One instance serves the load, reload and save calls for signs and report stamps; the
        /// delete-all and stamps-to-master buttons create their own cRepSigns instead.
        /// </summary>
        private cRepsSigns crs = new cRepsSigns();
        /// <summary>
        /// Reassigned by each loadSigns call, so tSaveSign and tDelSign read the same rows the grid
        /// is showing.
        /// </summary>
        private DataTable dtSigns = new DataTable();
        /// <summary>
        /// The cell stamps of the selected report; tSetCell scans it to decide between update and
        /// add.
        /// </summary>
        private DataTable dtRepsStamps = new DataTable();

        public frmEstBranch()
        {
            InitializeComponent();
        }

        private void frmEstBranch_Load(object sender, EventArgs e)
        {
            try
            {
                myDataAccessEst da = new myDataAccessEst();
                DataTable dt = da.getBranch(GlobalClass.cnEstCurrent);
                // Only the first row is read; with no rows the boxes stay empty and both
                // checkboxes unchecked, but reports and signs still load.
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    txtGovt.Text = dr["Govt"].ToString();
                    txtDept.Text = dr["Dept"].ToString();
                    txtStateLabel.Text = dr["StateLabel"].ToString();
                    txtState.Text = dr["State"].ToString();
                    txtBranchLabel.Text = dr["BranchLabel"].ToString();
                    txtBranch.Text = dr["Branch"].ToString();
                    txtDivision.Text = dr["Division"].ToString();
                    txtSubDivision.Text = dr["SubDivision"].ToString();
                    txtDoc.Text = dr["Doc"].ToString();
                    txtLabel1.Text = dr["Label1"].ToString();
                    txtLabel2.Text = dr["Label2"].ToString();
                    // Show header reads the UserType column; a DBNull short-circuits to unchecked
                    // before Convert.ToBoolean can see it.
                    chkShowHeader.Checked = !dr["UserType"].Equals(DBNull.Value) && Convert.ToBoolean(dr["UserType"]);
                    chkITBP.Checked = !dr["b21btnITBP"].Equals(DBNull.Value) && Convert.ToBoolean(dr["b21btnITBP"]);
                }

                // Display and value members are set before DataSource so SelectedValue yields
                // RepID as soon as the list is bound.
                cbReps.DisplayMember = "RepName";
                cbReps.ValueMember = "RepID";
                cbReps.DataSource = crs.getReps(GlobalClass.cnEstCurrent);
                loadSigns();
            }
            catch (Exception ex)
            {
                // A failure here leaves the form open with whatever fields had been filled before
                // it.
                MessageBox.Show(ex.Message, "frmEstBranch_Load");
            }
        }

        private void loadSigns()
        {
            dtSigns = crs.getSigns(GlobalClass.cnEstCurrent);
            dgSigns.DataSource = dtSigns;
            // Signs are edited directly in the grid and only reach the database through tSaveSign.
            dgSigns.ReadOnly = false;
            // Cleared first so reloads don't duplicate entries; the designations offered for a
            // cell are those in Signs at the last load.
            cbDesig.Items.Clear();
            foreach (DataRow dr in dtSigns.Rows)
            {
                cbDesig.Items.Add(dr["Desig"].ToString());
            }
            loadRepsStamps();
        }

        private void loadRepsStamps()
        {
            // With no reports, an empty string is passed as the report id.
            string repID = cbReps.SelectedValue == null ? "" : cbReps.SelectedValue.ToString();
            dtRepsStamps = crs.getRepsStamps(repID, GlobalClass.cnEstCurrent);
            dgRepsSigns.DataSource = dtRepsStamps;
        }

        private void cbReps_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                loadRepsStamps();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cbReps_SelectedIndexChanged");
            }
        }

        private void tSave_Click(object sender, EventArgs e)
        {
            try
            {
                clsBranch cb = new clsBranch();
                cb.Govt = txtGovt.Text;
                cb.Dept = txtDept.Text;
                cb.StateLabel = txtStateLabel.Text;
                cb.State = txtState.Text;
                cb.BranchLabel = txtBranchLabel.Text;
                cb.Branch = txtBranch.Text;
                cb.Division = txtDivision.Text;
                cb.SubDivision = txtSubDivision.Text;
                cb.Doc = txtDoc.Text;
                cb.Label1 = txtLabel1.Text;
                cb.Label2 = txtLabel2.Text;
                cb.ShowHeader = chkShowHeader.Checked;
                cb.b21btnITBP = chkITBP.Checked;

                myDataAccessEst da = new myDataAccessEst();
                da.updateBranch(cb, GlobalClass.cnEstCurrent);
                // The global flag changes only after updateBranch returns without throwing, so it
                // matches what was saved.
                GlobalClass.b21btnITBP = cb.b21btnITBP;

                MessageBox.Show(this, "Saved", "Stamp", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tSave_Click");
            }
        }

        /// <summary>
        /// Saves the signs grid: a designation already in Signs gets its stamp updated, a new one
        /// is added. The row being typed is ended first; Mono's grid then stays in its new-row
        /// edit, which would leave the list empty when loadSigns binds it again, so that edit is
        /// cancelled on the new row.
        /// </summary>
        private void tSaveSign_Click(object sender, EventArgs e)
        {
            try
            {
                dgSigns.EndEdit();
                BindingContext[dtSigns].EndCurrentEdit();
                // Needs AllowUserToAddRows, which the designer sets; otherwise NewRowIndex is -1,
                // Rows[-1] throws and the catch below reports it.
                dgSigns.CurrentCell = dgSigns.Rows[dgSigns.NewRowIndex].Cells[0];
                dgSigns.CancelEdit();
                foreach (DataRow dr in dtSigns.Rows)
                {
                    // Reading fields of a deleted DataRow throws, so deleted rows are skipped;
                    // rows with a blank designation are skipped too.
                    if (dr.RowState == DataRowState.Deleted || dr["Desig"].ToString().Equals("")) continue;
                    // Each row is checked against the database separately: if designation A exists
                    // it gets the row's Stamp, while an unknown B is inserted.
                    if (crs.desigExists(dr["Desig"].ToString(), GlobalClass.cnEstCurrent))
                        crs.updateDesig(dr["Desig"].ToString(), dr["Stamp"].ToString(), GlobalClass.cnEstCurrent);
                    else
                        crs.addDesig(dr["Desig"].ToString(), dr["Stamp"].ToString(), GlobalClass.cnEstCurrent);
                }
                // Reloads so the grid and cbDesig reflect what is now stored.
                loadSigns();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tSaveSign_Click");
            }
        }

        private void tDelSign_Click(object sender, EventArgs e)
        {
            try
            {
                // An index at or past dtSigns.Rows.Count is the grid's new-row placeholder with no
                // DataRow; with 3 signs, selecting row 3 returns here.
                if (dgSigns.CurrentRow == null || dgSigns.CurrentRow.Index >= dtSigns.Rows.Count) return;
                string desig = dtSigns.Rows[dgSigns.CurrentRow.Index]["Desig"].ToString();
                // Deletion is refused while desigExistsInReps reports the designation as used by a
                // report cell.
                if (crs.desigExistsInReps(desig, GlobalClass.cnEstCurrent))
                {
                    MessageBox.Show(this, desig + " is used in reports", "Delete Sign", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                crs.deleteDesig(desig, GlobalClass.cnEstCurrent);
                loadSigns();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tDelSign_Click");
            }
        }

        /// <summary>
        /// Gives the cell of the chosen report the chosen designation.
        /// </summary>
        private void tSetCell_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a report, a cell number and a designation the button silently does
                // nothing.
                if (cbReps.SelectedValue == null || txtCell.Text.Equals("") || cbDesig.Text.Equals("")) return;
                string repID = cbReps.SelectedValue.ToString();
                bool exists = false;
                foreach (DataRow dr in dtRepsStamps.Rows)
                {
                    // Exact, case-sensitive text match; the loop does not stop early, so exists is
                    // true if any row matches, e.g. cell B5 already listed leads to
                    // updateRepsSign.
                    if (dr["CellNo"].ToString().Equals(txtCell.Text)) exists = true;
                }
                if (exists)
                    crs.updateRepsSign(repID, txtCell.Text, cbDesig.Text, GlobalClass.cnEstCurrent);
                else
                    crs.addRepsSign(repID, txtCell.Text, cbDesig.Text, GlobalClass.cnEstCurrent);
                // Only the report stamps are reloaded; the signs are unchanged by this action.
                loadRepsStamps();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tSetCell_Click");
            }
        }

        private void tCopyMaster_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the other crs calls, no connection is passed; the signs are reloaded
                // afterwards.
                crs.copyAllFromMaster();
                loadSigns();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tCopyMaster_Click");
            }
        }

        private void tDelAllSigns_Click(object sender, EventArgs e)
        {
            try
            {
                // A separate cRepSigns object is used and no connection is passed; loadSigns then
                // shows the result.
                cRepSigns c = new cRepSigns();
                c.delAllSigns();
                loadSigns();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tDelAllSigns_Click");
            }
        }

        private void tStmp2Master_Click(object sender, EventArgs e)
        {
            try
            {
                cRepSigns c = new cRepSigns();
                // Nothing is reloaded afterwards, so the grids on this form don't change from this
                // button.
                c.getStmpBrn();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tStmp2Master_Click");
            }
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
