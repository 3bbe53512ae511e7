/*
 * Lists the estimate files of one data folder and opens the modules that work on the selected
 * estimate. The tree on the left mirrors the folder hierarchy under the estimate root, and
 * clicking a node rebuilds sPath and refills the file list. Selecting a file runs openSelectedEst,
 * which works as a pipeline. First estOpenable finds which password opens the file. Older files
 * are then compacted or rebuilt from the template and migrated. Next the DSR recorded in the
 * estimate is compared with the running one. Finally the shared GlobalClass connection is pointed
 * at the file and its add-in totals are recomputed. Module buttons write table names into
 * GlobalClass before opening child forms, because those forms read their tables from there. Most
 * module buttons call ReCheckLock first and end the application if any of k2p, o1s or v3j is
 * false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.IO;
using System.Drawing.Printing;
using System.Threading;
using System.Data.SqlServerCe;

namespace Esta14
{
    public partial class frmControlPanel : Form
    {
        /// <summary>
        /// Starts true and becomes false once a list item is selected, through the handler or
        /// through setLastUsedEst. It goes back to true whenever a tree folder is chosen. While
        /// true, chkAnyEstimates disables every module control, however many files are listed.
        /// </summary>
        bool noCurrentEstimate = true;
        /// <summary>
        /// Full directory of the folder whose files fill the list. Every estimate file path is
        /// built as sPath + "\\" + name. The tree-based loadLvw leaves a trailing separator on it,
        /// while the lblPath-based one does not.
        /// </summary>
        string sPath = "";
        private string myPDir = @"C:\Esta\UserData";
        /// <summary>
        /// Root directory shown as the tree's top node. Load replaces this default with
        /// GlobalClass.EstPath before PopulateTreeView reads it.
        /// </summary>
        private string myDir = @"C:\Esta\UserData\Civil 2021";

        /// <summary>
        /// Shared migration helper. estOpenable uses it to probe passwords, and doCopyFromOldEst
        /// uses it to copy data from an old estimate into a fresh one.
        /// </summary>
        cMigrateEst migr = new cMigrateEst();

        /// <summary>
        /// Password that estOpenable found for the current file. It stays empty when no candidate
        /// opened the file, and doCopyFromOldEst uses it to open the backup copy in Temp.
        /// </summary>
        string pw = "";
        /// <summary>
        /// DSR read from the estimate by matchDSRofEst. openSelectedEst compares it with
        /// GlobalClass.DSR when the match fails.
        /// </summary>
        string dsrOfEst = "";
        /// <summary>
        /// File name of the selected estimate. estOpenable, bCpToTemp, bDel, bMakeNew and
        /// doCopyFromOldEst read this field rather than any parameter, so it must hold the right
        /// name before openSelectedEst runs.
        /// </summary>
        string estName = "";
        string estName1 = "";

        /// <summary>
        /// Both flags are reset and then set by estOpenable. bEsta21pw true means the file already
        /// uses the current password, so migration is skipped. openSelectedEst also sets it after
        /// successfully compacting a file that opened with the second candidate.
        /// </summary>
        private bool bEsta21pw = false;
        private bool bEsta18pw = false;

        /// <summary>
        /// Modal dialog shown on the UI thread while doCopyAnal runs on a worker thread. The worker
        /// ends it by setting ShouldCloseNow.
        /// </summary>
        private PleaseWaitDlg _pleaseWaitDlg;

        public frmControlPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Switches the right-hand panel to the estimate buttons and opens the item editor.
        /// showEstItems does the lock check itself.
        /// </summary>
        private void bEstBlue_Click(object sender, EventArgs e)
        {
            pJ.Visible = false;
            pE.Visible = true;
            showEstItems();
        }

        private void bJustBlue_Click(object sender, EventArgs e)
        {
            try
            {
                pJ.Visible = true;
                pE.Visible = false;

                // ReCheckLock can clear k2p when a key is in use. The application exits when any
                // of the three flags is false.
                ReCheckLock();
                if (!GlobalClass.k2p || !GlobalClass.o1s || !GlobalClass.v3j)
                {
                    Application.Exit();
                }
                else
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // Justification always works on the Est* tables with subID 1. These globals
                    // are set before any child form is created, because the forms read them at
                    // construction or load.
                    GlobalClass.subID = 1;
                    GlobalClass.tableEstItems = "EstItems";
                    GlobalClass.tableAnalysis = "EstAnalysis";
                    GlobalClass.tableMaterials = "EstMaterials";
                    GlobalClass.tableAnalHier = "EstAnalHier";
                    GlobalClass.tableAnalItems = "EstAnalItems";
                    GlobalClass.tableMatItems = "EstMatItems";

                    // AAESHA records whether analysis has been copied for this estimate. The first
                    // time, "J" is written to the estimate through UpdateAAESHA and to memory, so
                    // later clicks skip the copy.
                    if (!GlobalClass.AAESHA.Equals("J"))
                    {
                        cTenderers ct = new cTenderers();
                        ct.UpdateAAESHA("J");
                        GlobalClass.AAESHA = "J";

                        // The worker is started before ShowDialog, because ShowDialog blocks this
                        // thread until doCopyAnal sets ShouldCloseNow. IsBackground keeps the
                        // thread from holding the process open at exit.
                        Thread copyEst = new Thread(doCopyAnal);
                        copyEst.IsBackground = true;

                        _pleaseWaitDlg = new PleaseWaitDlg();
                        _pleaseWaitDlg.msg = "Copying analysis, please wait";
                        copyEst.Start();
                        _pleaseWaitDlg.ShowDialog(); 
                    }

                    Cursor.Current = Cursors.Default;

                    // authr "MAHA" selects the frmJustMaha variant, and any other value opens
                    // frmJust. Each child form is given Form.ActiveForm at click time as its MDI
                    // parent.
                    if (GlobalClass.authr.Equals("MAHA"))
                    {
                        frmJustMaha f = new frmJustMaha();
                        f.MdiParent = Form.ActiveForm;
                        f.Show();
                    }
                    else
                    {
                        frmJust f = new frmJust();
                        f.MdiParent = Form.ActiveForm;
                        f.Show();
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "bJustBlue_Click");
            }
        }

        private void doCopyAnal()
        {
            // Runs on the worker thread in a fixed order. First the analysis is copied, then lead
            // is distributed into it and the sub-carriage lead is updated. UpdateAnal(false) runs
            // last, on the analysis that the earlier steps filled in.
            cCopyAnalysis cca = new cCopyAnalysis();
            cca.doCopyAnalysis();

            cEstMat CEMat = new cEstMat();
            CEMat.DistrbLeadInAnal();
            CEMat.updLeadInAnal4SubCarr();

            cPostAnalEst pae = new cPostAnalEst();
            pae.UpdateAnal(false);
            // Signals the modal wait dialog to close. It is the final step, so the dialog stays up
            // until all three stages have finished.
            _pleaseWaitDlg.ShouldCloseNow = true;
        }

        /// <summary>
        /// Tenderers needs a locked estimate and a TS number. Each missing condition only triggers
        /// an offer to fix it, so the user must click again afterwards. itemRate chooses between
        /// the item-rate form and the percentage form.
        /// </summary>
        private void bTendBlue_Click(object sender, EventArgs e)
        {
            try
            {
                pJ.Visible = false;
                pE.Visible = false;

                ReCheckLock();
                if (!GlobalClass.k2p || !GlobalClass.o1s || !GlobalClass.v3j)
                {
                    Application.Exit();
                }
                else
                {
                    cdFormat cdf = new cdFormat();

                    // askLockEst only locks the estimate; the tenderer form is not opened in the
                    // same click.
                    if (cdf.lockedEstimate())
                    {
                        if (GlobalClass.TS.Equals(""))
                        {
                            askTSNo();
                        }
                        else
                        {
                            if (GlobalClass.itemRate)
                            {
                                frmTenderers f = new frmTenderers();
                                f.MdiParent = Form.ActiveForm;
                                f.Show();
                            }
                            else
                            {
                                frmTenderersP f = new frmTenderersP();
                                f.MdiParent = Form.ActiveForm;
                                f.Show();
                            }
                        }
                    }
                    else
                    {
                        askLockEst();
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "bTendBlue_Click");
            }
        }

        /// <summary>
        /// The checks run in order: lock, then TS number. After that, TenderNo 0 means no tender
        /// has been chosen yet, so agency selection opens; otherwise the agreed-rates form opens.
        /// Both branches have item-rate and percentage variants.
        /// </summary>
        private void bAgreeBlue_Click(object sender, EventArgs e)
        {
            try
            {
                pJ.Visible = false;
                pE.Visible = false;

                ReCheckLock();
                if (!GlobalClass.k2p || !GlobalClass.o1s || !GlobalClass.v3j)
                {
                    Application.Exit();
                }
                else
                {
                    cdFormat cdf = new cdFormat();
                    if (!cdf.lockedEstimate())
                    {
                        askLockEst();
                    }
                    else
                    {
                        if (GlobalClass.TS.Equals(""))
                        {
                            askTSNo();
                        }
                        else
                        {
                            GlobalClass.tableEstItems = "EstItems";
                            // TenderNo is compared through Equals(0), which is true only for a
                            // stored value of 0.
                            if (GlobalClass.TenderNo.Equals(0))
                            {
                                if (GlobalClass.itemRate)
                                {
                                    frmSelectAgency f = new frmSelectAgency();
                                    f.MdiParent = Form.ActiveForm;
                                    f.Show();
                                }
                                else
                                {
                                    frmSelectAgencyP f = new frmSelectAgencyP();
                                    f.MdiParent = Form.ActiveForm;
                                    f.Show();
                                }
                            }
                            else
                            {
                                if (GlobalClass.itemRate)
                                {
                                    frmAgreedRates f = new frmAgreedRates();
                                    f.MdiParent = Form.ActiveForm;
                                    f.Show();
                                }
                                else
                                {
                                    frmAgreedRatesP f = new frmAgreedRatesP();
                                    f.MdiParent = Form.ActiveForm;
                                    f.Show();
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "bAgreeBlue_Click");
            }
        }

        private void bBillsBlue_Click(object sender, EventArgs e)
        {
            try
            {
                pJ.Visible = false;
                pE.Visible = false;

                ReCheckLock();
                if (!GlobalClass.k2p || !GlobalClass.o1s || !GlobalClass.v3j)
                {
                    Application.Exit();
                }
                else
                {
                    cdFormat cdf = new cdFormat();
                    if (!cdf.lockedEstimate())
                    {
                        askLockEst();
                    }
                    else
                    {
                        // Bills also need an agreement number, which is checked after the lock.
                        if (GlobalClass.AGREE.Equals(""))
                        {
                            askAgreeNo();
                        }
                        else
                        {
                            //bill items occurrences = 0 -> flag processed by bills. occ = 1 kept for editing
                            string sql = "Update BillsItems Set Occurs = 1 Where Occurs is Null";
                            // Null and 0 Occurs values are both set to 1 before the bill form
                            // opens. After the two updates, no BillsItems row has Occurs null or
                            // 0, so every item starts as editable.
                            using (SqlCeCommand myComA1 = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                            { myComA1.ExecuteNonQuery(); }

                            sql = "Update BillsItems Set Occurs = 1 Where Occurs = 0";
                            using (SqlCeCommand myComA2 = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                            { myComA2.ExecuteNonQuery(); }

                            // frmBill reads its items through GlobalClass.tableEstItems, so
                            // BillsItems must be set before the form is created.
                            GlobalClass.tableEstItems = "BillsItems";

                            frmBill f = new frmBill();
                            f.MdiParent = Form.ActiveForm;
                            f.Show();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "bBillsBlue_Click");
            }
        }

        private void bExtraBlue_Click(object sender, EventArgs e)
        {
            try
            {
                pJ.Visible = false;
                pE.Visible = false;

                ReCheckLock();
                if (!GlobalClass.k2p || !GlobalClass.o1s || !GlobalClass.v3j)
                {
                    Application.Exit();
                }
                else
                {
                    cdFormat cdf = new cdFormat();
                    if (!cdf.lockedEstimate())
                    {
                        askLockEst();
                    }
                    else
                    {
                        if (GlobalClass.AGREE.Equals(""))
                        {
                            askAgreeNo();
                        }
                        else
                        {
                            //aagreed rate estimate required 
                            GlobalClass.tableEstItems = "ExtraItems";
                            // Extra items move every analysis and material table to the Ext* set.
                            // tableExtraSubs "Extra" tells shared code that it is working on extra
                            // rather than substituted items.
                            GlobalClass.tableExtraSubs = "Extra";
                            GlobalClass.tableAnalysis = "ExtAnalysis";
                            GlobalClass.tableMaterials = "ExtMaterials";
                            GlobalClass.tableAnalHier = "ExtAnalHier";
                            GlobalClass.tableAnalItems = "ExtAnalItems";
                            GlobalClass.tableMatItems = "ExtMatItems";
                            frmExtra f = new frmExtra();
                            f.MdiParent = Form.ActiveForm;
                            f.Show();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "bExtraBlue_Click");
            }
        }

        private void bSubsBlue_Click(object sender, EventArgs e)
        {
            try
            {
                pJ.Visible = false;
                pE.Visible = false;

                ReCheckLock();
                if (!GlobalClass.k2p || !GlobalClass.o1s || !GlobalClass.v3j)
                {
                    Application.Exit();
                }
                else
                {
                    cdFormat cdf = new cdFormat();
                    if (!cdf.lockedEstimate())
                    {
                        askLockEst();
                    }
                    else
                    {
                        if (GlobalClass.AGREE.Equals(""))
                        {
                            askAgreeNo();
                        }
                        else
                        {
                            //agreed rate estimate required 
                            GlobalClass.tableEstItems = "SubsItems";
                            // Substituted items change only the item table and tableExtraSubs. The
                            // analysis and material tables keep whatever a previous handler last
                            // set.
                            GlobalClass.tableExtraSubs = "Subs";
                            frmSubs f = new frmSubs();
                            f.MdiParent = Form.ActiveForm;
                            f.Show();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "bSubsBlue_Click");
            }
        }

        /// <summary>
        /// The order matters. Paths come from GlobalClass first, then PopulateTreeView sets sPath
        /// to the root folder. Next lblPath is filled and loadLvw rebuilds sPath and the list from
        /// it. Finally setLastUsedEst selects the last estimate by its index in that list.
        /// </summary>
        private void frmControlPanel_Load(object sender, EventArgs e)
        {
            try
            {
                myPDir = GlobalClass.DBPath;
                myDir = GlobalClass.EstPath;

                // subest or AAESNO "KERALA" uses EstItems1 as the item table. showEstItems applies
                // the same rule.
                if (GlobalClass.subest || GlobalClass.AAESNO.Equals("KERALA")) { GlobalClass.tableEstItems = "EstItems1"; }
                else { GlobalClass.tableEstItems = "EstItems"; }

                GlobalClass.tableAnalysis = "EstAnalysis";
                GlobalClass.tableMaterials = "EstMaterials";
                GlobalClass.tableAnalHier = "EstAnalHier";
                GlobalClass.tableAnalItems = "EstAnalItems";
                GlobalClass.tableMatItems = "EstMatItems";

                // userType "U" starts with Delete disabled.
                if (GlobalClass.userType == "U")
                {
                    bDelete.Enabled = false;
                }


                PopulateTreeView();
                clDBNames cldb = new clDBNames();
                lblPath.Text = cldb.getEstPath(GlobalClass.DSR);

                // LastEstimate.txt sits in the working directory and holds the lblPath text that
                // openSelectedEst wrote. It overrides the DSR default path, and an empty file
                // falls back to the default.
                if (File.Exists("LastEstimate.txt"))
                {
                    lblPath.Text = File.ReadAllText("LastEstimate.txt");
                }
                if (lblPath.Text.Length == 0)
                {
                    lblPath.Text = cldb.getEstPath(GlobalClass.DSR);
                }     
            
                
                // Rebuilds sPath as DBPath + "\\" + lblPath.Text. For example, DBPath "D:\Db" and
                // lblPath "Civil 2021\Roads" give "D:\Db\Civil 2021\Roads".
                loadLvw();


                cdFormat cdf = new cdFormat();
                // The last-used name is matched against the list that loadLvw just filled, so it
                // must be read after that call.
                string lastEst = cdf.readLastEst();
                setLastUsedEst(lastEst);
                lblCurrEst.Text = lastEst;

                
                listView1.Enabled = true;

                // Final pass that enables or disables the module controls from the list count and
                // noCurrentEstimate.
                chkAnyEstimates();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "frmCp_Load");
            }
        }

        /// <summary>
        /// true switches the toolbar to naming mode, showing only the name box, Save and Cancel.
        /// false restores the browse buttons and find box and hides the naming controls.
        /// </summary>
        private void EnableEdit(bool enable)
        {
            try
            {
                txtName.Visible = enable;
                lblNewName.Visible = enable;
                bSave.Visible = enable;
                bCancel.Visible = enable;
                bNew.Visible = !enable;
                bDelete.Visible = !enable;
                bBack.Visible = !enable;
                bVideo.Visible = !enable;
                txtFindEst.Visible = !enable;
                lblFind.Visible = !enable;
                bImport.Visible = !enable;
                bExport.Visible = !enable;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "EnableEdit");
            }
        }

        private void bNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Save decides whether the typed name is new, so the box is cleared and focused
                // for fresh input.
                EnableEdit(true);
                txtName.Text = "";
                txtName.Focus();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "bNew_Click");
            } 
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            EnableEdit(false);
        }

        /// <summary>
        /// A new estimate is a copy of the template file DBPath\Estimate placed in the current
        /// folder under the typed name. Its add-in rows are then built before the format form
        /// opens.
        /// </summary>
        private void bSave_Click(object sender, EventArgs e)
        {
            try
            {
                string fPath = "";
                fPath = GlobalClass.DBPath + sPath + "\\" + txtName.Text;
                fPath = sPath + "\\" + txtName.Text;

                // A name that already exists in sPath is rejected with a message, and no file is
                // copied.
                if (!File.Exists(fPath))
                {
                    GlobalClass.tableEstItems = "EstItems";
                    GlobalClass.tableAnalysis = "EstAnalysis";
                    GlobalClass.tableMaterials = "EstMaterials";
                    GlobalClass.tableAnalHier = "EstAnalHier";
                    GlobalClass.tableAnalItems = "EstAnalItems";
                    GlobalClass.tableMatItems = "EstMatItems";


                    File.Copy(GlobalClass.DBPath + @"\Estimate", fPath);

                    // Selecting the new item raises SelectedIndexChanged, which sets the estName
                    // field and opens the file through openSelectedEst.
                    listView1.Items.Add(txtName.Text, 0);
                    ListViewItem lvi = listView1.FindItemWithText(txtName.Text);
                    lvi.Selected = true;

                    chkAnyEstimates();                    
                    estName = txtName.Text;
                    lblCurrEst.Text = estName;

                    openSelectedEst(estName);
                    cdFormat cdf = new cdFormat();
                    // Writes the typed name into the new estimate. Then the total-in-words rows
                    // and the add-in rows are inserted.
                    cdf.updateEstName(txtName.Text);

                    clsAddInsUpdEst addIn1 = new clsAddInsUpdEst();
                    addIn1.insTotSay2Estimate();
                    //*****************************ADD INS****************************//
                    clsAddInsNew addIns = new clsAddInsNew();

                    // Insert, then compute sums, then write them back. The update depends on the
                    // sums the calculation step produced.
                    clsAddInsUpdEst AI = new clsAddInsUpdEst();
                    AI.insAddIns2Estimate();
                    AI.doCalcSumInAddIns();
                    AI.updAddIns2Estimate();


                    // blnShow4AddItems asks the format form to show the add-in items of a newly
                    // created estimate.
                    frmEstFormat f = new frmEstFormat();
                    f.MdiParent = Form.ActiveForm;
                    f.blnShow4AddItems = true;
                    f.Show();
                }
                else 
                {
                    MessageBox.Show(this, "Estimate found with the same name, please use another name", "Estimate Found",
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Runs after both outcomes, so the toolbar always returns to browse mode.
                EnableEdit(false);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "bSave_Click");
            }
        }

        /// <summary>
        /// Lists every file in the folder named by lblPath, using image 0 for each. When EstPath is
        /// empty, the list is left unchanged.
        /// </summary>
        private void loadLvw()
        {
            try
            {
                sPath = GlobalClass.DBPath + "\\" + lblPath.Text;

                if (!GlobalClass.EstPath.Equals(string.Empty))
                {
                    DirectoryInfo di = new DirectoryInfo(sPath);
                    FileInfo[] rgFiles = di.GetFiles(); int i = 0;

                    listView1.Items.Clear();
                    foreach (FileInfo fi in rgFiles)
                    {
                        i++;
                        listView1.Items.Add(fi.Name, 0);
                    }
                }
                chkAnyEstimates();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "loadLvw");
            }
        }

        /// <summary>
        /// Builds sPath by walking from the node up to the root. For nodes "Civil" &gt; "A", the
        /// loop gives "A\" and then "Civil\A\". The prefix then makes it "\Civil\A\", and DBPath
        /// "D:\Db" gives "D:\Db\Civil\A\".
        /// </summary>
        private void loadLvw(TreeNode newSelected)
        {
            try
            {
                sPath = "";
                while (newSelected != null)
                {
                    sPath = newSelected.Text + "\\" + sPath;
                    newSelected = newSelected.Parent;
                }
                // The leading separator is added only when a node was given. A null node leaves
                // sPath equal to DBPath.
                if (sPath.Length > 0) { sPath = "\\" + sPath; }
                sPath = GlobalClass.DBPath + sPath;

                if (!GlobalClass.EstPath.Equals(string.Empty))
                {
                    DirectoryInfo di = new DirectoryInfo(sPath);
                    FileInfo[] rgFiles = di.GetFiles(); int i = 0;

                    listView1.Items.Clear();
                    foreach (FileInfo fi in rgFiles)
                    {
                        i++;
                        listView1.Items.Add(fi.Name, 0);
                    }
                }
                chkAnyEstimates();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "loadLvw");
            }
        }

        /// <summary>
        /// Filters the files of sPath by a case-insensitive substring match on the find box text.
        /// An empty box matches every file, because IndexOf("") returns 0.
        /// </summary>
        private void loadLvwFind()
        {
            try
            {
                if (!GlobalClass.EstPath.Equals(string.Empty))
                {
                    DirectoryInfo di = new DirectoryInfo(sPath);
                    FileInfo[] rgFiles = di.GetFiles(); int i = 0;

                    listView1.Items.Clear();
                    string fName;
                    foreach (FileInfo fi in rgFiles)
                    {
                        fName = fi.Name.ToUpper();
                        if (fName.IndexOf(txtFindEst.Text.ToUpper()) >= 0)
                        {
                            i++;
                            listView1.Items.Add(fi.Name, 0);
                        }
                    }
                }
                chkAnyEstimates();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "loadLvw");
            }
        }

        /// <summary>
        /// Relies on the list holding sPath's files in GetFiles order, as loadLvw filled it. That
        /// way the file's position i-1 is also its list index. Selecting the item raises
        /// SelectedIndexChanged, which opens the estimate.
        /// </summary>
        private void setLastUsedEst(string selectedEst)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(sPath);
                FileInfo[] rgFiles = di.GetFiles();

                int i = 0;

                foreach (FileInfo fi in rgFiles)
                {
                    i++;
                    if (selectedEst.Equals(fi.Name))
                    {
                        // When no file name matches, nothing is selected and noCurrentEstimate
                        // stays true.
                        listView1.Items[i - 1].Selected = true;
                        noCurrentEstimate = false;                            
                    }
                }

                // The label is refreshed only when the folder has files and the estimate's DSR
                // matches or is empty.
                if (i > 0 && matchDSRofEst(estName))
                {                    
                    lblCurrEst.Text = estName;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "loadLvw");
            }
        }

        private void bBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void bDelete_Click(object sender, EventArgs e)
        {
            // Deletion targets GlobalClass.estName, the estimate openSelectedEst last opened, not
            // whatever is highlighted in the list.
            DialogResult dr = MessageBox.Show(this, "Are you sure to delete " + GlobalClass.estName, "Confirmation",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

            if (dr == DialogResult.Yes)
            {
                cdOpenConn cdOP = new cdOpenConn();
                // The shared connection is closed first, so the estimate file is not held open
                // when delEst copies and deletes it.
                cdOP.closCurrentEstConnection();

                if (delEst())
                {
                    MessageBox.Show(this, "Estimate " + GlobalClass.estName + " moved to folder : " + GlobalClass.DBPath + "\\zDeleted",
                        "Delete Estimate", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // After the move, the highlighted item is removed. Selecting the first
                    // remaining item raises SelectedIndexChanged and opens it.
                    listView1.SelectedItems[0].Remove();

                    if (listView1.Items.Count > 0)
                    {
                        listView1.Items[0].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the estimate into DBPath\zDeleted by copying and then deleting. File.Copy without
        /// overwrite throws when that name already exists in zDeleted. In that case the original is
        /// left in place and false is returned.
        /// </summary>
        private bool delEst()
        {
            bool success = false;

            try
            {
                if (!Directory.Exists(GlobalClass.DBPath + "\\zDeleted"))
                {
                    Directory.CreateDirectory(GlobalClass.DBPath + "\\zDeleted");
                }

                File.Copy(sPath + "\\" + GlobalClass.estName, GlobalClass.DBPath + "\\zDeleted\\" + GlobalClass.estName);
                File.Delete(sPath + "\\" + GlobalClass.estName);
                success = true;
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Estimate " + GlobalClass.estName + " Failed to delete ", "Delete Estimate",
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return success;
        }


        /// <summary>
        /// On Yes the estimate is locked with lockEstimate(1). The module that asked is not opened;
        /// the user must click it again.
        /// </summary>
        private void askLockEst()
        {
            try
            {
                DialogResult dr = MessageBox.Show(this, "Estimate should be locked to start this module, lock it now", "Lock",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr == DialogResult.Yes)
                {
                    cdFormat cdf = new cdFormat();
                    cdf.lockEstimate(1);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "askTSNo");
            }
        }

        /// <summary>
        /// On Yes the format form opens on the Est* tables with the TS box focused. The box is
        /// found by name among the form's direct child controls.
        /// </summary>
        private void askTSNo()
        {
            try
            {
                DialogResult dr = MessageBox.Show(this, "TS No. required to start this module, enter it now", "TS No.",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr == DialogResult.Yes)
                {
                    //estimate show
                    GlobalClass.tableEstItems = "EstItems";
                    GlobalClass.tableAnalysis = "EstAnalysis";
                    GlobalClass.tableMaterials = "EstMaterials";
                    GlobalClass.tableAnalHier = "EstAnalHier";
                    GlobalClass.tableAnalItems = "EstAnalItems";
                    GlobalClass.tableMatItems = "EstMatItems";

                    frmEstFormat f = new frmEstFormat();
                    f.MdiParent = Form.ActiveForm;
                    f.Show();
                    f.Controls["txtTS"].Focus();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "askTSNo");
            }
        }

        /// <summary>
        /// Same flow as askTSNo, except that the focused control is the agreement number box.
        /// </summary>
        private void askAgreeNo()
        {
            try
            {
                DialogResult dr = MessageBox.Show(this, "Agreement No. required to start this module, enter it now", "Agreement No.",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr == DialogResult.Yes)
                {
                    //estimate show
                    GlobalClass.tableEstItems = "EstItems";
                    GlobalClass.tableAnalysis = "EstAnalysis";
                    GlobalClass.tableMaterials = "EstMaterials";
                    GlobalClass.tableAnalHier = "EstAnalHier";
                    GlobalClass.tableAnalItems = "EstAnalItems";
                    GlobalClass.tableMatItems = "EstMatItems";

                    frmEstFormat f = new frmEstFormat();
                    f.MdiParent = Form.ActiveForm;
                    f.Show();
                    f.Controls["txtAgree"].Focus();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "askAgreeNo");
            }
        }


        /// <summary>
        /// Resets the item and analysis tables to the estimate set, then checks the lock flags.
        /// Order "P" opens the EO item form, and any other value opens frmEstItems.
        /// </summary>
        private void showEstItems()
        {
            try
            {
                if (GlobalClass.subest || GlobalClass.AAESNO.Equals("KERALA")) { GlobalClass.tableEstItems = "EstItems1"; }
                else { GlobalClass.tableEstItems = "EstItems"; }

                GlobalClass.tableAnalysis = "EstAnalysis";
                GlobalClass.tableMaterials = "EstMaterials";
                GlobalClass.tableAnalHier = "EstAnalHier";
                GlobalClass.tableAnalItems = "EstAnalItems";
                GlobalClass.tableMatItems = "EstMatItems";

                ReCheckLock();
                if (!GlobalClass.k2p || !GlobalClass.o1s || !GlobalClass.v3j)
                {
                    Application.Exit();
                }
                else
                {
                    if (GlobalClass.Order.Equals("P"))
                    {
                        frmEstItemsEO f = new frmEstItemsEO();
                        f.MdiParent = Form.ActiveForm;
                        f.Show();
                    }
                    else
                    {                        
                        frmEstItems f = new frmEstItems();
                        f.MdiParent = Form.ActiveForm;
                        f.Show();
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "showEstItems");
            }
        }

        private void bExport_Click(object sender, EventArgs e)
        {
            // GlobalClass.export true tells frmSelectPath to copy the estimate out. bImport sets
            // false for the reverse direction.
            GlobalClass.export = true;

            frmSelectPath fsp = new frmSelectPath();
            fsp.master = false;
            fsp.Show();
        }

        /// <summary>
        /// Also fires when the selection is cleared. SelectedItems is then empty, estName stays "",
        /// and nothing is opened. MultiSelect is false, so the loop sees at most one item.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalClass.tableEstItems = "EstItems";
            GlobalClass.tableAnalysis = "EstAnalysis";
            GlobalClass.tableMaterials = "EstMaterials";
            GlobalClass.tableAnalHier = "EstAnalHier";
            GlobalClass.tableAnalItems = "EstAnalItems";
            GlobalClass.tableMatItems = "EstMatItems";
            estName = "";

            noCurrentEstimate = false;

            foreach (ListViewItem item in listView1.SelectedItems)
            {
                estName = item.Text;
            }

            if (!estName.Equals(""))
            {
                estName1 = estName;
                lblCurrEst.Text = estName;
                openSelectedEst(estName);
                chkAnyEstimates();
                
            }
        }

        /// <summary>
        /// Opens the file with the current password and reads its DSR. It returns true when that
        /// DSR equals GlobalClass.DSR or is empty. An empty name returns false without touching the
        /// file.
        /// </summary>
        private bool matchDSRofEst(string estName)
        {
            bool success = false;
            if (!estName.Equals(string.Empty))
            {
                string reqCon = "Data Source=" + sPath + "\\" + estName + ";Persist Security Info=False; Password =" + GlobalClass.dhearu;
                cdFormat cdf = new cdFormat();
                dsrOfEst = cdf.getDSRInEst(reqCon);

                if (dsrOfEst.Equals(GlobalClass.DSR) || dsrOfEst.Equals(string.Empty))
                {
                    success = true;
                }
            }

            return success;
        }

        /// <summary>
        /// Backs up the estimate to DBPath\Temp, overwriting any earlier backup of the same name.
        /// </summary>
        private bool bCpToTemp()
        {
            bool success = false;
            try
            {
                File.Copy(sPath + "\\" + estName, GlobalClass.DBPath + "\\Temp\\" + estName, true);
                success = true;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "loadGridView");
            }
            return success;
        }

        private bool bDel()
        {
            bool success = false;
            try
            {
                File.Delete(sPath + "\\" + estName);
                success = true;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "loadGridView");
            }
            return success;
        }

        /// <summary>
        /// Copies the template to the original path without overwrite, so bDel must already have
        /// removed the old file.
        /// </summary>
        private bool bMakeNew()
        {
            bool success = false;
            try
            {
                File.Copy(GlobalClass.DBPath + @"\Estimate", sPath + "\\" + estName);
                success = true;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "loadGridView");
            }
            return success;
        }

        /// <summary>
        /// Rebuilds an old estimate in four steps: back it up to Temp, delete it, copy in a fresh
        /// template, then migrate the data from the backup. Each step runs only if the previous one
        /// succeeded. If bMakeNew fails, the backup in Temp is the only copy left.
        /// </summary>
        private void doCopyFromOldEst()
        {
            if (!Directory.Exists(GlobalClass.DBPath + "\\Temp"))
            {
                Directory.CreateDirectory(GlobalClass.DBPath + "\\Temp");
            }

            if (bCpToTemp())
            {
                if (bDel())
                {
                    if (bMakeNew())
                    {
                        string fSource = sPath + "\\" + estName;
                        string fDest   = GlobalClass.DBPath + "\\Temp\\" + estName;

                        // The destination is the fresh template, so it opens with the current
                        // password GlobalClass.dhearu. The source is the backup, which opens with
                        // the password estOpenable detected.
                        string sDest = "Data Source=" + fSource + ";Persist Security Info=False; Password = " + GlobalClass.dhearu;
                        string sSour = "Data Source=" + fDest   + ";Persist Security Info=False; Password = " + pw;

                        // True only when the detected password is the last candidate that
                        // estOpenable tries.
                        bool isEsta18 = pw.Equals("<ESTIMATE_PASSWORD_LEGACY_3>") ? true : false ;
                        migr.doMigrateEst(sDest, sSour, isEsta18);

                        // The shared connection is pointed at the upgraded file so that the add-in
                        // classes below work on it. Afterwards the previous connection is restored;
                        // openSelectedEst then opens the upgraded file.
                        string prevCns = GlobalClass.cnsEstCurrent;
                        // The shared connection's string and open state are saved here so they can
                        // be restored after the add-in classes have worked on the new file.
                        string prevConStr = GlobalClass.cnEstCurrent.ConnectionString;
                        bool prevOpen = GlobalClass.cnEstCurrent.State == ConnectionState.Open;
                        if (GlobalClass.cnEstCurrent.State == ConnectionState.Open) { GlobalClass.cnEstCurrent.Close(); }

                        GlobalClass.cnsEstCurrent = sDest;
                        // A connection string can only be changed while the connection is closed,
                        // which is why the connection was closed just before.
                        GlobalClass.cnEstCurrent.ConnectionString = sDest;
                        GlobalClass.cnEstCurrent.Open();
               
                        clsAddInsMigr cai=new clsAddInsMigr();
                        // Footers are deleted before the format is read into add-ins, then the
                        // add-in rows are inserted, summed and written back into the new estimate.
                        cai.delAllFooter();
                        cai.getFormat2AddIns();

                        clsAddInsUpdEst addIn1 = new clsAddInsUpdEst();
                        addIn1.insAddIns2Estimate();
                        addIn1.doCalcSumInAddIns();
                        addIn1.updAddIns2Estimate();
                        
                        // Closed before restoring the saved connection string, which cannot be
                        // changed on an open connection.
                        GlobalClass.cnEstCurrent.Close();

                        GlobalClass.cnsEstCurrent = prevCns;
                        GlobalClass.cnEstCurrent.ConnectionString = prevConStr;
                        if (prevOpen) { GlobalClass.cnEstCurrent.Open(); }
                    }
                    else 
                    {
                        MessageBox.Show("Failed create new " + estName);
                    }
                }
                else 
                {
                    MessageBox.Show("Failed delete " + estName);
                }
            }
            else
            {
                MessageBox.Show("Failed to copy to " + estName + " to " + GlobalClass.DBPath + "\\Temp Folder");
            }
        }

        /// <summary>
        /// Item rates, then material rates, then totals. The DSR stamp is written last, so an
        /// exception in an earlier step leaves the estimate's old DSR in place.
        /// </summary>
        private void doUpdateRates()
        {
            cCopyRate2Est copyRates = new cCopyRate2Est();
            copyRates.CopyItemRate2Est();
            copyRates.CopyMatRates();
            copyRates.doUpdateTotals();

            copyRates.updateDsrInEst();
        }

        /// <summary>
        /// The parameter hides the estName field, but estOpenable and doCopyFromOldEst read the
        /// field. Callers must pass the same name the field holds. Each early return leaves the
        /// previously open estimate connected.
        /// </summary>
        private void openSelectedEst(string estName)
        {
            bool upDateRates = false;

            // estOpenable also sets pw, bEsta21pw and bEsta18pw, which the steps below depend on.
            if (!estOpenable())
            {
                MessageBox.Show(estName + " is not a valid estimate file!", "Failed to Open",
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Esta21 Open esta18 Estimate
            if (bEsta18pw)
            {
                // The file is compacted in place into the current password; an empty destination
                // Data Source makes the engine overwrite the source file. Success sets bEsta21pw,
                // so the full migration below is skipped.
                try
                {
                string fSource = sPath + "\\" + estName;
                SqlCeEngine en = new SqlCeEngine("Data Source = " + fSource +  "; Password=" + "<ESTIMATE_PASSWORD_V18>");
                en.Compact("Data Source=; Password=<ESTIMATE_PASSWORD_CURRENT>");
                bEsta21pw = true;
                }

                catch (Exception err)
                {
                    // On failure bEsta21pw stays false, so the file goes through doCopyFromOldEst
                    // instead.
                    MessageBox.Show(err.Message);
                }
            }

            // Every file not yet in the current password format goes through the
            // backup-and-migrate rebuild. That covers the legacy candidates and any compaction
            // that failed.
            if (!bEsta21pw)
            {
                Cursor.Current = Cursors.WaitCursor;
                doCopyFromOldEst();
                Cursor.Current = Cursors.Default;
            }

            if (!matchDSRofEst(estName))
            {
                // Expects both DSR strings to have at least five characters, with a year in
                // characters 1 to 4. For "P2007" against "P2012", the first letters match and 2007
                // differs from 2012, so the user is asked to update rates. Different first letters
                // refuse to open. Matching letters and years open without updating.
                string totalOne = "", thisOne = dsrOfEst.Substring(0, 1), thisTwo = GlobalClass.DSR.Substring(0, 1);
                int nYr = 0, smYr = 0;

                if (thisOne.Equals(thisTwo))
                {
                    totalOne = dsrOfEst.Substring(1, 4); thisOne = GlobalClass.DSR.Substring(1, 4);
                    nYr = Convert.ToInt16(totalOne); smYr = Convert.ToInt16(thisOne);
                    if (smYr != nYr)
                    {
                        DialogResult dlsResult = MessageBox.Show(this, estName + " was based on rates of " + dsrOfEst + Environment.NewLine + "Do you want to update rates to DSR " + GlobalClass.DSR, 
                            "DSR Update", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                        if (dlsResult == DialogResult.OK)
                        {
                            upDateRates = true;
                        }
                        else
                        {
                            MessageBox.Show(this, "Estimate " + estName.ToUpper() + " was create based on DSR " +
                                dsrOfEst + "\r\n please close it and copy it to the appropriate folder and re-open",
                                "Wrong DSR"
                                , MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, "Estimate " + estName.ToUpper() + " was create based on DSR " +
                                dsrOfEst + "\r\n please close it and copy it to the appropriate folder and re-open", "Wrong DSR"
                                , MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // The list is hidden while the estimate opens and shown again at the end on every path
            // that reaches this point.
            listView1.Visible = false;

            Cursor.Current = Cursors.WaitCursor;

            // Only DSR "P2007" and "P2012" get the preliminary-estimate label.
            if (GlobalClass.DSR == "P2007" || GlobalClass.DSR == "P2012")
            {
                lblStmtNo.Text = "Current Preliminary Estimate ID = ";
            }
            else
            {
                lblStmtNo.Text = "Current Estimate ID = ";
            }

            cdOpenConn cdOP = new cdOpenConn();

            // The previous estimate's connection is closed before the shared connection string is
            // replaced.
            if (GlobalClass.cnEstCurrent.State == ConnectionState.Open) {
                cdOP.closCurrentEstConnection(); 
            }

            // By now the file uses the current password, whether it already did, was compacted, or
            // was rebuilt. So dhearu opens it.
            string reqCon = "Data Source=" + sPath + "\\" + estName + ";Persist Security Info=False; Password =" + GlobalClass.dhearu;

            GlobalClass.cnsEstCurrent = reqCon;
            GlobalClass.estName = estName;

            // The rest runs only when the file exists and the connection opens. If either fails,
            // GlobalClass.cnsEstCurrent and estName still name this file, and the label keeps only
            // its prefix.
            if (System.IO.File.Exists(sPath + "\\" + estName) && cdOP.openCurrentEstConnection())
            {
                
                // Rates are updated after the connection opens, because doUpdateRates works
                // through the shared connection.
                if(upDateRates){doUpdateRates();}
                
                cdFormat cdf = new cdFormat(); cTenderers ct = new cTenderers();
                // Column checks run on each open, before getBranch reads the b21btnITBP column.
                cdf.b21btnITBPColCheck();
                cdf.DTMeasColCheck(GlobalClass.cnEstCurrent);

                cdf.updateLastEst(estName);
                ct.getEstParams();

                myDataAccessEst da1 = new myDataAccessEst();
                DataTable dtB = da1.getBranch(GlobalClass.cnEstCurrent);
                // Only the first branch row is used, and it must exist.
                DataRow drB = dtB.Rows[0];

                GlobalClass.b21btnITBP = Convert.ToBoolean(drB["b21btnITBP"]);

                lblStmtNo.Text = lblStmtNo.Text + estName;

                clsAddInsUpdEst addIn1 = new clsAddInsUpdEst();
                // Add-in sums and the grand total are recomputed each time an estimate opens.
                addIn1.doCalcSumInAddIns();
                addIn1.updAddIns2Estimate();
                addIn1.makeGrandTotal();                

                //repeated items change sub id
                string s1 = "Update EstItems Set SubId = 1 ";
                // Every EstItems row gets SubId 1. In EstItemsQM only the rows with ItemIN = 1 are
                // changed.
                using (SqlCeCommand cmd = new SqlCeCommand(s1, GlobalClass.cnEstCurrent))
                { cmd.ExecuteNonQuery(); }
                s1 = "Update EstItemsQM Set SubId = 1 Where ItemIN = 1";
                using (SqlCeCommand cmd = new SqlCeCommand(s1, GlobalClass.cnEstCurrent))
                { cmd.ExecuteNonQuery(); }

                // Saves the folder text so that the next Load starts in this folder.
                System.IO.File.WriteAllText("LastEstimate.txt", lblPath.Text);
            }

            listView1.Visible = true;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Enables the estimate and justification controls and Delete as asked, and always disables
        /// the five contract-stage buttons.
        /// </summary>
        private void enableBlues(bool enab)
        {
            bEstBlue.Enabled = enab;
            bJustBlue.Enabled = enab;
            bDelete.Enabled = enab;
            pE.Enabled = enab;
            pJ.Enabled = enab;

            bTendBlue.Enabled = false;
            bAgreeBlue.Enabled = false;
            bBillsBlue.Enabled = false;
            bExtraBlue.Enabled = false;
            bSubsBlue.Enabled = false;
        }

        /// <summary>
        /// The controls are enabled only when the list has items and an estimate is current. For
        /// example, 5 files with noCurrentEstimate true still disable everything and reset the
        /// header text.
        /// </summary>
        private void chkAnyEstimates()
        {
            bool ena = false;
            if (listView1.Items.Count > 0)
            {
                ena = true;
            }

            if (noCurrentEstimate)
            {
                ena = false;
                lblStmtNo.Text = "Current Estimate";
            }

            bEstBlue.Enabled = ena;
            bJustBlue.Enabled = ena;
            bDelete.Enabled = ena;
            pE.Enabled = ena;
            pJ.Enabled = ena;
            bExport.Enabled = ena;
            bImport.Enabled = ena;
            bTendBlue.Enabled = ena;
            bAgreeBlue.Enabled = ena;
            bBillsBlue.Enabled = ena;
            bExtraBlue.Enabled = ena;
            bSubsBlue.Enabled = ena;
        }

        /// <summary>
        /// Acts only when bWithKey is true. k2p is cleared and set again only when CheckLock
        /// returns 0. Without a key, k2p keeps its value.
        /// </summary>
        private void ReCheckLock()
        {
            if (GlobalClass.bWithKey == true)
            {
                byte nValue = 0x1;
                GlobalClass.k2p = false;
                cStart start1 = new cStart();

                nValue = start1.CheckLock();

                if (nValue == 0x0) { GlobalClass.k2p = true; }
            }
        }

        private void bVideo_Click(object sender, EventArgs e)
        {
            // The video path is built next to the executable, not from the working directory.
            string lPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            string lFileName = lPath + @"\Video\Estimate.mp4";

            System.Diagnostics.Process.Start (@"file://" + lFileName);
        }

        private void tStamp_Click(object sender, EventArgs e)
        {
            frmEstBranch f = new frmEstBranch();
            f.MdiParent = Form.ActiveForm;
            f.Show();
        }

        private void tFormat_Click(object sender, EventArgs e)
        {
            frmEstFormat f = new frmEstFormat();
            f.MdiParent = Form.ActiveForm;
            f.Show();
        }

        private void tHist_Click(object sender, EventArgs e)
        {
            frmHist f = new frmHist();
            f.MdiParent = Form.ActiveForm;
            f.Show();
        }

        private void tMeasEdit_Click(object sender, EventArgs e)
        {
            // ItemIN 1 selects the estimate items for the measurement editor.
            frmEstMeas f = new frmEstMeas();
            f.ItemIN = 1;
            f.MdiParent = Form.ActiveForm;
            f.Show();
        }

        private void tInExl_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the whole synchronous export.
            Cursor.Current = Cursors.WaitCursor;
            clsToExcel clsXl = new clsToExcel();
            clsXl.xlEst();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// GlobalClass.ReportNo is set before the report form is created, because the form reads
        /// it. ShowDialog is modal, so the cursor resets only after the report closes. The buttons
        /// below each pass their own report number.
        /// </summary>
        private void showRep(int reportNo)
        {
            Cursor.Current = Cursors.WaitCursor;
            GlobalClass.ReportNo = reportNo;
            frmShowReport f = new frmShowReport();
            f.ItemIN = 1; f.ShowDialog();
            Cursor.Current = Cursors.Default;
        }

        private void tDetEst_Click(object sender, EventArgs e)
        {
            showRep(1);
        }

        private void tWSPerc_Click(object sender, EventArgs e)
        {
            showRep(2);
        }

        private void tWSItemRate_Click(object sender, EventArgs e)
        {
            showRep(3);
        }

        private void tMeasPrint_Click(object sender, EventArgs e)
        {
            showRep(1001);
        }

        private void tQtyOfCem_Click(object sender, EventArgs e)
        {
            showRep(22);
        }

        private void tQuot_Click(object sender, EventArgs e)
        {
            frmEstQuot f = new frmEstQuot();
            f.MdiParent = Form.ActiveForm;
            f.Show();
        }

        private void tGenAbs1_Click(object sender, EventArgs e)
        {
            showRep(4);
        }

        private void tGenAbs2_Click(object sender, EventArgs e)
        {
            showRep(5);
        }

        private void tGenAbs3_Click(object sender, EventArgs e)
        {
            showRep(6);
        }

        private void tTSMemo_Click(object sender, EventArgs e)
        {
            frmTSMemo f = new frmTSMemo();
            f.MdiParent = Form.ActiveForm;
            f.Show();
        }

        private void tBOQInXls_Click(object sender, EventArgs e)
        {
            string fPath = Path.GetDirectoryName(Application.ExecutablePath);
            string fName = fPath + @"\_percBOQ.xls";

            if (File.Exists(fName))
            {
                // The template is copied over percBOQ.xls next to the executable before the BOQ
                // writer fills it. Without the template, a message is shown and nothing is
                // written.
                File.Copy(fName, fPath + @"\percBOQ.xls", true);

                clsExcelLANVIDOR xlCls = new clsExcelLANVIDOR();
                xlCls.xlBOQPercRate(false);
            }
            else
            {
                MessageBox.Show(this, "Format File _percBOQ.xls is missing", "_percBOQ.xls", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void bAnalConst_Click(object sender, EventArgs e)
        {
            frmAnalConstEstCP f = new frmAnalConstEstCP();
            f.MdiParent = Form.ActiveForm;
            f.Show();
        }

        private void bJustSel_Click(object sender, EventArgs e)
        {
            frmItems4Just f = new frmItems4Just();
            f.MdiParent = Form.ActiveForm;
            f.Show();
        }

        private void bAnal_Click(object sender, EventArgs e)
        {
            frmViewAnalysis f = new frmViewAnalysis();
            f.MdiParent = Form.ActiveForm;
            f.Show();
        }

        private void bML_Click(object sender, EventArgs e)
        {
            frmML f = new frmML();
            f.MdiParent = Form.ActiveForm;
            f.Show();
        }

        private void bSRMR_Click(object sender, EventArgs e)
        {
            showRep(10);
        }

        private void bMR_Click(object sender, EventArgs e)
        {
            showRep(11);
        }

        private void bJustStmt_Click(object sender, EventArgs e)
        {
            showRep(12);
        }

        private void bJustStmtXl_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            clsToExcel clsXl = new clsToExcel();
            clsXl.xlJust();
            Cursor.Current = Cursors.Default;
        }

        private void bestMktRate_Click(object sender, EventArgs e)
        {
            showRep(8);
        }

        private void bImport_Click(object sender, EventArgs e)
        {
            // The shared estimate connection is closed before the path dialog opens for copying
            // in.
            if (GlobalClass.cnEstCurrent.State.Equals(ConnectionState.Open))
            {
                GlobalClass.cnEstCurrent.Close();
            }

            GlobalClass.export = false;

            frmSelectPath fsp = new frmSelectPath();
            fsp.master = false;
            fsp.Show();
        }

        /// <summary>
        /// Builds one root node for myDir and adds all its subfolders. loadLvw(rootNode) then
        /// points sPath at the root folder. When myDir does not exist, the tree stays empty and
        /// sPath is not set here.
        /// </summary>
        private void PopulateTreeView()
        {
            TreeNode rootNode;
            DirectoryInfo info = new DirectoryInfo(myDir);

            if (info.Exists)
            {
                rootNode = new TreeNode(info.Name);
                rootNode.Tag = info;
                GetDirectories(info.GetDirectories(), rootNode);
                treeView1.Nodes.Add(rootNode);
                loadLvw(rootNode);
            }
            treeView1.ExpandAll();
        }

        /// <summary>
        /// Depth-first recursion. Each node gets all of its subfolders before it is attached to its
        /// parent, and the Tag holds the DirectoryInfo.
        /// </summary>
        private void GetDirectories(DirectoryInfo[] subDirs,
    TreeNode nodeToAddTo)
        {
            TreeNode aNode;
            DirectoryInfo[] subSubDirs;
            foreach (DirectoryInfo subDir in subDirs)
            {
                aNode = new TreeNode(subDir.Name, 0, 0);
                aNode.Tag = subDir;
                aNode.ImageKey = "folder";
                subSubDirs = subDir.GetDirectories();
                if (subSubDirs.Length != 0)
                {
                    GetDirectories(subSubDirs, aNode);
                }
                nodeToAddTo.Nodes.Add(aNode);
            }
        }


        /// <summary>
        /// Also fires for the right button, so sPath points at the right-clicked folder before the
        /// context menu acts. noCurrentEstimate is set true, so modules stay disabled until an
        /// estimate is picked.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender,
    TreeNodeMouseClickEventArgs e)
        {
            TreeNode newSelected = e.Node;

            // FullPath joins node texts from the root, such as "Civil 2021\Roads", and Load's
            // loadLvw later combines that text with DBPath.
            lblPath.Text = newSelected.FullPath;
            listView1.Items.Clear();
            loadLvw(newSelected);
            noCurrentEstimate = true;
            chkAnyEstimates();
        }

        //*********** contect menu***********************************//

        private TreeNode m_OldSelectNode;

        void treeView1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Show menu only if the right mouse button is clicked.
            if (e.Button == MouseButtons.Right)
            {

                // Point where the mouse is clicked.
                Point p = new Point(e.X, e.Y);

                // Get the node that the user has clicked.
                TreeNode node = treeView1.GetNodeAt(p);
                if (node != null)
                {

                    // Select the node the user has clicked.
                    // The node appears selected until the menu is displayed on the screen.
                    m_OldSelectNode = treeView1.SelectedNode;
                    // The clicked node is selected only while the menu is shown. The previous
                    // selection is put back right after Show returns.
                    treeView1.SelectedNode = node;

                    contextMenuStrip1.Show(treeView1, p);
                    // Highlight the selected node.
                    treeView1.SelectedNode = m_OldSelectNode;
                    m_OldSelectNode = null;
                }
            }
        }

        /// <summary>
        /// Any key release reloads the list for the selected node, so arrow-key moves refresh the
        /// list just as clicks do.
        /// </summary>
        private void treeView1_KeyUp(object sender, KeyEventArgs e)
        {
            TreeNode newSelected = treeView1.SelectedNode;
            lblPath.Text = newSelected.FullPath;
            loadLvw(newSelected);
            noCurrentEstimate = true;
            chkAnyEstimates();
        }


        private void cmDel_Click(object sender, EventArgs e)
        {
            TreeNode node = this.treeView1.SelectedNode;
            string fName = node.Text;
            string nodePath = treeView1.SelectedNode.FullPath;
            // The root's FullPath has no separator, so IndexOf returns -1 and the root is refused.
            // Only nested folders pass this check.
            if (nodePath.IndexOf("\\") > 0)
            {
                DialogResult dr = MessageBox.Show(this, "Do you want to delete folder " + fName, "Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.OK)
                {
                    // The folder deleted is sPath, the one last loaded into the list, and only
                    // when it holds no files and no subfolders. Afterwards the whole tree is
                    // rebuilt.
                    int fileCount = Directory.GetFiles(sPath).Length; int dirCount = Directory.GetDirectories(sPath).Length;
                    if (fileCount > 0 || dirCount > 0)
                    {
                        MessageBox.Show(this, "Folder " + fName + " is not empty, can not be deleted ", "Delete", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        Directory.Delete(sPath);
                        treeView1.Nodes.Clear(); PopulateTreeView();
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "Folder " + fName + " can not be deleted ", "Delete", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void cmNew_Click(object sender, EventArgs e)
        {
            // Shows the folder-name panel. bOk creates the folder and button1 cancels.
            pNew.Visible = true;
            textBox1.Focus();
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            TreeNode sNode = this.treeView1.SelectedNode;
            // Relies on sPath ending in a separator, as loadLvw(TreeNode) leaves it. For sPath
            // "D:\Db\Civil\" and the name "Roads", this gives "D:\Db\Civil\Roads".
            string fn2 = sPath  + textBox1.Text;
            if (!Directory.Exists(fn2))
            {
                // After creating the folder, the tree is rebuilt from disk and the panel hidden.
                // An existing name keeps the panel open with a message.
                Directory.CreateDirectory(fn2);
                treeView1.Nodes.Clear();
                PopulateTreeView();
                pNew.Visible = false;
            }
            else
            {
                MessageBox.Show(this, fn2 + " folder already exists!", "Exists", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            pNew.Visible = false;
        }

        /// <summary>
        /// Each keystroke refilters the current folder's files.
        /// </summary>
        private void txtFind_TextChanged(object sender, EventArgs e)
        {
            loadLvwFind();
        }

        /// <summary>
        /// Tries the candidate passwords in a fixed order, and the first one that opens the file
        /// wins. That candidate sets pw, and the first two also set their flag. When none opens it,
        /// pw stays empty and false is returned. The path uses the estName field.
        /// </summary>
        private bool estOpenable()
        {
            bool estOpenable = true;
            bEsta21pw = false;
            bEsta18pw = false;

            pw = "";

            string fSource = sPath + "\\" + estName;

            if (migr.openedWithPw(fSource, "<ESTIMATE_PASSWORD_CURRENT>")) { pw = "<ESTIMATE_PASSWORD_CURRENT>"; bEsta21pw = true; }
            else if (migr.openedWithPw(fSource, "<ESTIMATE_PASSWORD_V18>")) { pw = "<ESTIMATE_PASSWORD_V18>"; bEsta18pw = true; }
            else if (migr.openedWithPw(fSource, "<ESTIMATE_PASSWORD_LEGACY_1>")) { pw = "<ESTIMATE_PASSWORD_LEGACY_1>"; }
            else if (migr.openedWithPw(fSource, "<ESTIMATE_PASSWORD_LEGACY_2>")) { pw = "<ESTIMATE_PASSWORD_LEGACY_2>"; }
            else if (migr.openedWithPw(fSource, "<ESTIMATE_PASSWORD_LEGACY_3>")) { pw = "<ESTIMATE_PASSWORD_LEGACY_3>"; }

            if (pw.Equals(string.Empty)) { estOpenable = false; }

            return estOpenable;
        }

        private void btnPMeas2_Click(object sender, EventArgs e)
        {
            // Same modal report path as the other print buttons, with its own report number.
            showRep(10010);
        }
    }
}
