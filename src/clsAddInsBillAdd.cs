/*
 * Rebuilds the add-in rows of the current bill. insAddIns2Bill first refills AgrAddIns from
 * EstAddIns, unless GlobalClass.itemRate is set, and adds an Enhancement or Discount row when
 * EstNames has a nonzero DiscPerc. It then deletes the bill items with GorI 60 to 99 for the
 * current SubID and inserts fresh heading and total rows: one at 60, two per add-in, one at 90,
 * and 91 and 92 when the bill head's AfterSayAmt is nonzero. Commands run on
 * GlobalClass.cnEstCurrent, which must already be open, while the add-in list is read through
 * GlobalClass.cnsEstCurrent.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Esta14
{
    class clsAddInsBillAdd
    {
        /// <summary>
        /// This field is shared by several methods, and each one overwrites it before use.
        /// </summary>
        private string strCmd = "";
        /// <summary>
        /// Set by getOther1. It keeps its earlier value, initially 0, when no bill head row exists.
        /// </summary>
        private double Other1Amt;
        public void insAddIns2Bill()
        {
            try
            {
                // The copy first deletes all of AgrAddIns, so the Enhancement or Discount row must
                // be added after it or it would be wiped.
                copyAllFromEstAddIns();
                addEnhDisc();

                // Removes the rows generated by an earlier run, so running again does not
                // duplicate them.
                strCmd = "DELETE BillsItems Where SubID = " + GlobalClass.subID + " And GorI Between 60 And 99 ";
                using (SqlCeCommand cmdCur = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmdCur.ExecuteNonQuery();

                    insertSHeadTotal("99", "99999960", 60);

                    strCmd = "SELECT * FROM AgrAddIns Order By SNo";

                    DataSet ds = new DataSet();
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                    {
                        da.Fill(ds, "AgrAddIns");
                        DataTable dt1 = ds.Tables[0];

                        long lngCnt = dt1.Rows.Count;
                        int intIndx = 0;
                        lngCnt = lngCnt + lngCnt - 1;
                        string sortID = "";
                        int intGorI = 0;
                        // Each add-in takes two consecutive GorI values. With three add-ins the
                        // rows get 61 to 66, and sort ids run from "99999961" to "99999966".
                        foreach (DataRow dr in dt1.Rows)
                        {
                            intIndx = intIndx + 1;
                            intGorI=60+intIndx;
                            sortID = "999999" + intGorI.ToString();
                            insertSHeadTotal(intGorI.ToString(), sortID, intGorI);
                            intIndx = intIndx + 1;

                            intGorI=60+intIndx;
                            sortID = "999999" + intGorI.ToString();
                            insertSHeadTotal(intGorI.ToString(), sortID, intGorI);
                        }
                        // The closing total row always goes at GorI 90 with sort id "99999990".
                        insertSHeadTotal("99", "99999990", 90);

                        getOther1();
                        // Rows 91 and 92 are added only when the bill head has a nonzero
                        // AfterSayAmt.
                        if (Other1Amt != 0)
                        {
                            insertSHeadTotal("99", "99999991", 91);
                            insertSHeadTotal("99", "99999992", 92);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "insAddIns2Just");
            }
        }
        private void insertSHeadTotal(string sGroupID, string sortID, int intGorI)
        {
            try
            {
                string strCmd = "Select * From BillsItems";
                // The whole BillsItems table is loaded so that NewRow has the right schema. The
                // command builder then generates the INSERT that Update uses, and each call
                // fetches the table again.
                using (SqlCeDataAdapter daCur = new SqlCeDataAdapter(strCmd, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeCommandBuilder cb = new SqlCeCommandBuilder(daCur))
                    {
                        DataSet ds = new DataSet();
                        daCur.Fill(ds, "BillsItems");

                        DataRow drCur = ds.Tables[0].NewRow();
                        // BillID and SubID both receive GlobalClass.subID.
                        drCur["BillID"] = GlobalClass.subID;
                        drCur["SubID"] = GlobalClass.subID;
                        drCur["GroupId"] = sGroupID;
                        drCur["GorI"] = intGorI;
                        drCur["Special"] = 1;
                        drCur["ItemIn"] = 4;
                        drCur["ItemNo"] = intGorI;
                        drCur["SortId"] = sortID;
                        drCur["LeadType"] = 0;
                        ds.Tables[0].Rows.Add(drCur);
                        daCur.Update(ds, "BillsItems");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "insertSHeadTotal");
            }
        }
        private void copyAllFromEstAddIns()
        {
            try
            {

                string strCmd = "DELETE AgrAddIns ";
                using (SqlCeCommand cmdCur = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmdCur.ExecuteNonQuery();

                    // In item-rate mode nothing is copied, so AgrAddIns holds at most the
                    // Enhancement or Discount row added afterwards.
                    if (!GlobalClass.itemRate)
                    {
                        // Only add-ins with cType 0 are copied.
                        strCmd = "Insert Into AgrAddIns(SNo, Descr, Amount, Rate, OnSR, Round, CType) Select SNo, Descr, Amount, Rate, OnSR, Round, CType From EstAddIns Where cType = 0";
                        cmdCur.CommandText = strCmd;
                        cmdCur.ExecuteNonQuery();

                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void addEnhDisc()
        {

            double amt = 0;
            strCmd = "Select DiscPerc From EstNames";
            using (SqlCeCommand cmdCur = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
            {
                object amtTemp = cmdCur.ExecuteScalar();
                // A missing EstNames row gives null, which converts to 0. A DBNull value throws,
                // and since this method has no handler, the error reaches insAddIns2Bill's message
                // box.
                amt = Convert.ToDouble(amtTemp);
                if (!amt.Equals(0))
                {

                    // The sign of the rate is kept. For example, -5 gives a "Discount" row with a
                    // Rate of -5.
                    addAddInEnhDisc((amt > 0 ? "Enhancement" : "Discount"), amt);
                }
            }
        }
        private void addAddInEnhDisc(string Descr, double Rate)
        {
            try
            {
                strCmd = "INSERT INTO AgrAddIns(SNo, Descr, Rate, OnSR, cType) VALUES (@SNo, @Descr, @Rate, @OnSR, @cType)";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    // clsAddInsUpdBill8 recognizes SNo 99 and computes this row as a percentage of
                    // its running grand total.
                    cmd.Parameters.AddWithValue("@SNo", 99);
                    cmd.Parameters.AddWithValue("@Descr", Descr);
                    cmd.Parameters.AddWithValue("@Rate", Rate);
                    cmd.Parameters.AddWithValue("@OnSR", false);
                    cmd.Parameters.AddWithValue("@cType" ,0);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addAddInRate");
            }
        }
        private void getOther1()
        {
            cBill bl = new cBill();

            DataTable dt = new DataTable();
            dt = bl.getBillHead4Edit();

            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // Only the first bill head row is read.
                Other1Amt = Convert.ToDouble(dr["AfterSayAmt"]);

            }
        }
    }
}
