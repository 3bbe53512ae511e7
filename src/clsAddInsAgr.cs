/*
 * Writes agreement-side add-in totals into fixed summary rows of the current bill in BillsItems,
 * keyed by SortID strings that begin with "999999". updAddIns2Estimate first stores the bill grand
 * total under "99999960". It then walks AgrAddIns by SNo, giving each row two consecutive sort
 * IDs. Finally it stores the rounded last running total and, when the bill head has a non-zero
 * AfterSayAmt, two more figures. Every write goes through updateSHeadTotal; the fields carry state
 * between the methods.
 */
using System;
using System.Data.SqlServerCe;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    class clsAddInsAgr
    {
        string strCmd = "";
        /// <summary>
        /// Holds the grand total first, then each row's AllTotal in turn. After the loop it is the
        /// last row's value, or still the grand total if AgrAddIns is empty.
        /// </summary>
        double AllTotal;
        /// <summary>
        /// Set only when getOther1 finds a bill head row; otherwise it keeps its earlier value, 0
        /// on a new instance.
        /// </summary>
        double Other1Amt;
       
        public void updAddIns2Estimate()
        {
            double AllAmount = 0;
            
            try
            {
                clsAddInsUpdBill9 oUpd = new clsAddInsUpdBill9();
                AllTotal = oUpd.getBillGTotal("AmtAgr");

                updateSHeadTotal("99999960", AllTotal);

                strCmd = "SELECT * FROM AgrAddIns Order By SNo";
                DataSet ds = new DataSet();
                using (System.Data.SqlServerCe.SqlCeDataAdapter da = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                {
                    da.Fill(ds, "AgrAddIns");
                    DataTable dt = ds.Tables[0];

                    int SRNo1 = 60;
                    string Sortid = "";
                    int SRNo = 0;
                    long MaxCount = dt.Rows.Count;
                    int Cntr = 0;
                    MaxCount = MaxCount + (MaxCount - 1);
                    foreach (DataRow dr in dt.Rows)
                    {
                       
                        Cntr++;
                        SRNo = Convert.ToInt16(dr["SNo"]);
                        AllAmount = Convert.ToDouble(dr["AllAmount"]);
                        AllTotal = Convert.ToDouble(dr["AllTotal"]);
                        // Cntr advances twice per row: row 1 writes its amount to "99999961" and
                        // its total to "99999962"; row 2 writes to "99999963" and "99999964".
                        SRNo1 = 60 + Cntr;
                        Sortid = "999999" + SRNo1.ToString();
                        // For SNo 99 only the amount is made positive; its AllTotal is stored as
                        // read.
                        if(SRNo.Equals(99))
                        {
                            AllAmount = Math.Abs(AllAmount);
                        }
                        updateSHeadTotal(Sortid, AllAmount);
                        Cntr++;
                        SRNo1 = 60 + Cntr;
                        Sortid = "999999" + SRNo1.ToString();
                        updateSHeadTotal(Sortid, AllTotal);
                    }
                    SRNo1 = 90;
                    Sortid = "999999" + SRNo1.ToString();
                    clsRoundAmt oRnd = new clsRoundAmt();
                    AllTotal = oRnd.RoundedToRupeesSay(AllTotal);
                    updateSHeadTotal(Sortid, AllTotal);
                    getOther1();
                    // Sort IDs 91 and 92 are written only when Other1Amt is non-zero; 92 gets
                    // Other1Amt plus the rounded total.
                    if (Other1Amt!=0)
                    {
                        updateSHeadTotal("99999991", Other1Amt);
                        Other1Amt = Other1Amt + AllTotal;
                        updateSHeadTotal("99999992", Other1Amt);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updAddIns2Estimate");
            }
        }

        /// <summary>
        /// If no row has this SubID and SortID, the update changes nothing and raises no error.
        /// Failures are shown and swallowed, so the caller goes on to its next write.
        /// </summary>
        private void updateSHeadTotal(string sortID, double AmtAgr)
        {
            try
            {
                strCmd = "Update BillsItems Set AmtAgr = @AmtAgr Where SubID = @SubID And SortID = @SortID ";
                using (SqlCeCommand cmdUpdSHead = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmdUpdSHead.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmdUpdSHead.Parameters.AddWithValue("SortID", sortID);
                    cmdUpdSHead.Parameters.AddWithValue("AmtAgr", AmtAgr);
                    cmdUpdSHead.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updatveSHeadTotal");
            }
        }
        private void getOther1()
        {
            cBill obill = new cBill();

            DataTable dt = new DataTable();
            dt = obill.getBillHead4Edit();
            if(dt.Rows.Count>0)
            {
                DataRow dr = dt.Rows[0];
                
                    Other1Amt = Convert.ToDouble(dr["AfterSayAmt"]);

            }
        }


    
    }
}
