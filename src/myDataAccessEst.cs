/*
 * Reads and writes the settings tables of a SQL Server Compact estimate database: work order
 * details in EstNames, quotation, rate and bill constants in Forms, header data in Branch, and the
 * company list in Companies. Each getter fills a new DataTable through an adapter or reader, and
 * each setter runs one parameterised UPDATE, INSERT or DELETE. The EstNames, Forms and Branch
 * updates have no WHERE clause, so each call rewrites every row of that table. Estimate methods
 * use either a caller-supplied connection or GlobalClass.cnEstCurrent, while company methods work
 * from the GlobalClass.cnsEstimate connection string. Every method catches all exceptions, shows
 * the message in a box captioned with the method name, and returns a default result instead of
 * throwing.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls; the connection each method
    /// uses comes from its parameter or from GlobalClass.
    /// </summary>
    class myDataAccessEst
    {
        #region SET WO NO.S
        //Get WONo and ContNameAdd
        public DataTable getWONo() 
        {
            // Created before the try so the caller still gets a table, possibly empty, when the
            // query fails.
            System.Data.DataTable dt = new DataTable();
            try
            {
                string sql = "SELECT WONo, ContNameAdd FROM EstNames";

                // Fill opens GlobalClass.cnEstCurrent if it is closed and returns it to its
                // previous state afterwards, so this read works whether or not the shared
                // connection is open.
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, GlobalClass.cnEstCurrent))
                {
                        da.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                // The error is shown and swallowed, so a caller cannot tell an empty EstNames
                // table from a failed read.
                MessageBox.Show(ex.Message, "getWONo");
            }

            return dt;
        }

        //Save WONo and ContNameAdd
        public void saveWONo(string WONo, string ContNameAdd)
        {
            try
            {
                // Without a WHERE clause every EstNames row receives the same WONo and
                // ContNameAdd.
                string sql = "UPDATE EstNames Set WONo = @WONo, ContNameAdd = @ContNameAdd";

                // ExecuteNonQuery, unlike the adapter Fill in getWONo, does not open the
                // connection, so GlobalClass.cnEstCurrent must already be open; otherwise the
                // exception is shown and nothing is saved.
                using (System.Data.SqlServerCe.SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    // SqlCe binds parameters by name, so the order of the AddWithValue calls need
                    // not follow the order of the placeholders in the SQL text.
                    cmd.Parameters.AddWithValue("WONo", WONo);
                    cmd.Parameters.AddWithValue("ContNameAdd", ContNameAdd);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saveWONo");
            }

        }

        #endregion
        #region SET QUOTATION TEXT ETC

        //Get Quotation text
        public DataTable getQuot(SqlCeConnection cn)
        {
            System.Data.DataTable dt = new DataTable();
            try
            {
                string sql = "SELECT QTText1, QTText2, QTText4 FROM  Forms";

                // The connection belongs to the caller, so the same method can read from whichever
                // estimate database cn points at.
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, cn))
                {
                        da.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getQuot");
            }

            return dt;
        }

        //Save Quotation text
        public void saveQuot(string qtText1, string qtText2, string qtText4, SqlCeConnection cn)
        {
            try
            {
                // The three quotation texts go in as the strings received, with no conversion.
                string sql = "UPDATE Forms Set QTText1 = @QTText1, QTText2= @QTText2, QTText4 = @QTText4";

                // Only the command is disposed here; cn stays open and remains the caller's to
                // close, and it must be open before this call.
                using (System.Data.SqlServerCe.SqlCeCommand cmd = new SqlCeCommand(sql, cn))
                {                    
                    cmd.Parameters.AddWithValue("QtText1", qtText1);
                    cmd.Parameters.AddWithValue("QtText2", qtText2);
                    cmd.Parameters.AddWithValue("QtText4", qtText4);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saveQuot");
            }
        }

        #endregion
        #region SET HEADER OR LETTER PAD

        //Get Branch
        public DataTable getBranch(SqlCeConnection cn)
        {
            System.Data.DataTable dt = new DataTable();
            try
            {
                // Returns every column of Branch, so the table's schema decides what the caller
                // sees.
                string sql = "Select * from Branch";

                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, cn))
                {
                        da.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getBranch");
            }

            return dt;
        }

        //Update Branch
        public void updateBranch(clsBranch cb, SqlCeConnection cn)
        {
            
            try
            {
                // Only fixed fragments are concatenated; every value travels as a parameter, and
                // the final fragment has no trailing comma so the SET list stays valid.
                string sql = "";
                sql += "Update Branch Set ";
                sql += "State = @State, ";
                sql += "Branch = @Branch, ";
                sql += "StateLabel = @StateLabel, ";
                sql += "BranchLabel = @BranchLabel, ";
                sql += "Division = @Division, ";
                sql += "SubDivision = @SubDivision, ";
                sql += "Govt = @Govt, ";
                sql += "Dept = @Dept, ";
                sql += "Doc = @Doc, ";
                sql += "Label1 = @Label1, ";
                sql += "Label2 = @Label2, ";
                // The UserType column is written from clsBranch.ShowHeader through the @ShowHeader
                // placeholder, so column name and property name differ here.
                sql += "UserType = @ShowHeader, ";
                sql += "b21btnITBP = @b21btnITBP";

                using (System.Data.SqlServerCe.SqlCeCommand cmd = new SqlCeCommand(sql, cn))
                {
                    // Added in a different order from the SET list, which works because binding is
                    // by name; each name must still match a placeholder in the SQL text.
                    cmd.Parameters.AddWithValue("StateLabel", cb.StateLabel);
                    cmd.Parameters.AddWithValue("BranchLabel", cb.BranchLabel);
                    cmd.Parameters.AddWithValue("State", cb.State);
                    cmd.Parameters.AddWithValue("Branch", cb.Branch);
                    cmd.Parameters.AddWithValue("Division", cb.Division);                    
                    cmd.Parameters.AddWithValue("SubDivision", cb.SubDivision);
                    cmd.Parameters.AddWithValue("Govt", cb.Govt);
                    cmd.Parameters.AddWithValue("Dept", cb.Dept);
                    cmd.Parameters.AddWithValue("Doc", cb.Doc);
                    cmd.Parameters.AddWithValue("Label1", cb.Label1);
                    cmd.Parameters.AddWithValue("Label2", cb.Label2);
                    cmd.Parameters.AddWithValue("ShowHeader", cb.ShowHeader);
                    cmd.Parameters.AddWithValue("b21btnITBP", cb.b21btnITBP);

                    // Every Branch row on cn gets these values in one statement.
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateBranch");
            }

        }

        #endregion
        #region SET SOR CONSTANTS
        
        //Get Anal Const
        public DataTable getAnalConst(SqlCeConnection cn)
        {
            System.Data.DataTable dt = new DataTable();
            try
            {
                string sql = "";
                sql += "SELECT Misc1Text2, Misc1Text3, ";
                sql += "Misc2Text1, Misc2Text2, Misc2Text3, Misc2Text4, ";
                sql += "Misc3Text1, Misc3Text2, Misc3Text3, Misc3Text4, ";
                // Text columns such as VatText sit beside numeric ones such as VatPerc and
                // GSTFact; saveAnalConst writes most of these columns back from cAnalConst.
                sql += "Water, quary, soil, flyash, VatPerc, LabCessPerc, PFPerc, VatText, LabCessText, PFText, GSTText, GSTFact, CessText, CessPerc, ";
                sql += "preCast, BOM, OHMorth FROM Forms";
                
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, cn))
                {
                        da.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getAnalConst");
            }

            return dt;
        }

        //Save Anal Const
        public void saveAnalConst(cAnalConst cAC, SqlCeConnection cn)
        {
           
            try
            {
                string sql = "";
                sql += "Update Forms Set ";
                sql += "Misc1Text2 = @Misc1Text2, ";
                sql += "Misc1Text3 = @Misc1Text3, ";
                sql += "Misc2Text1 = @Misc2Text1, ";
                sql += "Misc2Text2 = @Misc2Text2, ";
                sql += "Misc2Text4 = @Misc2Text4, ";
                sql += "Misc3Text1 = @Misc3Text1, ";
                sql += "Misc3Text2 = @Misc3Text2, ";
                sql += "Misc3Text3 = @Misc3Text3, ";
                sql += "Misc3Text4 = @Misc3Text4, ";
                sql += "VatPerc = @VatPerc, ";
                sql += "LabCessPerc = @LabCessPerc, ";
                sql += "PFPerc = @PFPerc, ";
                sql += "GSTFact = @GSTFact, ";
                sql += "CessPerc = @CessPerc, ";
                sql += "VatText = @VatText, ";
                sql += "LabCessText = @LabCessText, ";
                sql += "PFText = @PFText, ";
                sql += "GSTText = @GSTText, ";
                sql += "CessText = @CessText, ";
                sql += "quary = @quary, ";
                sql += "soil = @soil, ";
                sql += "flyash = @flyash, ";
                sql += "preCast = @preCast, ";
                sql += "BOM = @BOM, ";
                sql += "OHMorth = @OHMorth, ";
                sql += "Water = @Water ";

                using (System.Data.SqlServerCe.SqlCeCommand cmd = new SqlCeCommand(sql, cn))
                {
                    // Misc1Text2 and Misc1Text3 go in as the strings held in cAnalConst, while the
                    // Misc2, Misc3, percentage, factor and Water values below are converted to
                    // double first.
                    cmd.Parameters.AddWithValue("Misc1Text2", cAC.M1T2);
                    cmd.Parameters.AddWithValue("Misc1Text3", cAC.M1T3);
                    // double.Parse uses the current culture and throws FormatException on empty or
                    // non-numeric text; every parse runs before ExecuteNonQuery, so one bad field
                    // means the catch shows it and no column is updated.
                    cmd.Parameters.AddWithValue("Misc2Text1", double.Parse(cAC.M2T1));
                    cmd.Parameters.AddWithValue("Misc2Text2", double.Parse(cAC.M2T2));
                    cmd.Parameters.AddWithValue("Misc2Text4", double.Parse(cAC.M2T4));
                    cmd.Parameters.AddWithValue("Misc3Text1", double.Parse(cAC.M3T1));
                    cmd.Parameters.AddWithValue("Misc3Text2", double.Parse(cAC.M3T2));
                    cmd.Parameters.AddWithValue("Misc3Text3", double.Parse(cAC.M3T3));
                    cmd.Parameters.AddWithValue("Misc3Text4", double.Parse(cAC.M3T4));
                    cmd.Parameters.AddWithValue("VatPerc", double.Parse(cAC.VatPerc));
                    cmd.Parameters.AddWithValue("LabCessPerc", double.Parse(cAC.LabCessPerc));
                    cmd.Parameters.AddWithValue("PFPerc", double.Parse(cAC.PFPerc));
                    cmd.Parameters.AddWithValue("CessPerc", double.Parse(cAC.CessPerc));
                    cmd.Parameters.AddWithValue("GSTFact", double.Parse(cAC.GSTFact));
                    // Prefixing "0" makes an empty or null value parse as 0: "" becomes "0" giving
                    // 0, "12.5" becomes "012.5" giving 12.5, but "-3" becomes "0-3", which throws
                    // and aborts the whole save.
                    cmd.Parameters.AddWithValue("quary", double.Parse("0" + cAC.quary));                    
                    cmd.Parameters.AddWithValue("soil", double.Parse("0" + cAC.soil));                    
                    cmd.Parameters.AddWithValue("flyash", double.Parse("0" + cAC.flyash));                    
                    cmd.Parameters.AddWithValue("preCast", double.Parse("0" + cAC.preCast));                    
                    cmd.Parameters.AddWithValue("BOM", double.Parse("0" + cAC.BOM));                    
                    cmd.Parameters.AddWithValue("OHMorth", double.Parse("0" + cAC.OHMorth));                    
                    // Water is parsed without the "0" prefix used for quary and soil, so an empty
                    // Water value stops the save.
                    cmd.Parameters.AddWithValue("Water", double.Parse(cAC.Water));
                    cmd.Parameters.AddWithValue("VatText", cAC.VatText);
                    cmd.Parameters.AddWithValue("LabCessText", cAC.LabCessText);
                    cmd.Parameters.AddWithValue("PFText", cAC.PFText);
                    cmd.Parameters.AddWithValue("CessText", cAC.CessText);
                    cmd.Parameters.AddWithValue("GSTText", cAC.GSTText);
                    
                    // cn must be open; all Forms rows receive the values at once.
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saveAnalConst");
            }

        }

        /// <summary>
        /// Sets VatPerc, LabCessPerc and PFPerc to 0 and VatText, LabCessText and PFText to empty
        /// on every Forms row; GSTText, GSTFact, CessText and CessPerc are left as they are.
        /// </summary>
        public void initAnalConstGST()
        {
            try
            {
                string sql = "Update Forms Set VatPerc = 0, LabCessPerc = 0, PFPerc = 0, VatText = '', LabCessText = '', PFText = ''";

                // Uses the shared GlobalClass.cnEstCurrent instead of a parameter, and it must be
                // open for ExecuteNonQuery; the statement has only literal values, so no
                // parameters are added.
                using (System.Data.SqlServerCe.SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "initAnalConstGST");
            }

        }
        #endregion

        #region SET BILL CONSTANTS

        //Get Bill Const
        public DataTable getBillConst(SqlCeConnection cn)
        {
            System.Data.DataTable dt = new DataTable();
            try
            {
                string sql = "";
                // Reads the bill constants, including five numbered deduction description and
                // percentage pairs, from Forms on the caller's connection.
                sql += "SELECT SDDeduc, TaxVAT, TaxIT, TaxSCIT, TaxCess, BillDedn1Des, BillDedn2Des, BillDedn3Des, BillDedn4Des, BillDedn5Des, BillDedn1Perc, BillDedn2Perc, BillDedn3Perc, BillDedn4Perc, BillDedn5Perc, EMD, Misc1Text1, CI, CIRound, EnhRound, SDOnBillAmt ";
                sql += "FROM Forms";
                
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, cn))
                {
                        da.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getBillConst");
            }

            return dt;
        }

        //Save Bill Const
        public void saveBillConst(clsBillConst cBC, SqlCeConnection cn)
        {
            try
            {
                string sql = "";
                sql += "Update Forms Set ";
                sql += "SDDeduc = @SDDeduc, ";
                sql += "TaxVAT = @TaxVAT, ";
                sql += "TaxIT = @TaxIT, ";
                sql += "TaxSCIT = @TaxSCIT, ";
                sql += "TaxCess = @TaxCess, ";
                sql += "BillDedn1Des = @BillDedn1Des, ";
                sql += "BillDedn2Des = @BillDedn2Des, ";
                sql += "BillDedn3Des = @BillDedn3Des, ";
                sql += "BillDedn4Des = @BillDedn4Des, ";
                sql += "BillDedn5Des = @BillDedn5Des, ";
                sql += "BillDedn1Perc = @BillDedn1Perc, ";
                sql += "BillDedn2Perc = @BillDedn2Perc, ";
                sql += "BillDedn3Perc = @BillDedn3Perc, ";
                sql += "BillDedn4Perc = @BillDedn4Perc, ";
                sql += "BillDedn5Perc = @BillDedn5Perc, ";
                sql += "Misc1Text1 = @Misc1Text1, ";
                sql += "EMD = @EMD, ";
                sql += "CI = @CI, ";                
                sql += "CIRound = @CIRound, ";
                sql += "EnhRound = @EnhRound, ";
                sql += "SDOnBillAmt = @SDOnBillAmt";

                using (System.Data.SqlServerCe.SqlCeCommand cmd = new SqlCeCommand(sql, cn))
                {
                    // SDOnBillAmt is passed as clsBillConst holds it, without parsing, unlike the
                    // numeric fields that follow.
                    cmd.Parameters.AddWithValue("SDOnBillAmt", cBC.SDOnBillAmt);

                    // Each double.Parse runs before ExecuteNonQuery, so one empty or non-numeric
                    // field, for example "" in BillDedn3Perc, throws FormatException and no bill
                    // constant is saved.
                    cmd.Parameters.AddWithValue("SDDeduc", double.Parse(cBC.SDDeduc));

                    cmd.Parameters.AddWithValue("TaxVAT", double.Parse(cBC.TaxVAT));
                    cmd.Parameters.AddWithValue("TaxIT", double.Parse(cBC.TaxIT));
                    cmd.Parameters.AddWithValue("TaxSCIT", double.Parse(cBC.TaxSCIT));
                    cmd.Parameters.AddWithValue("TaxCess", double.Parse(cBC.TaxCess));

                    // Deduction descriptions and Misc1Text1 are stored as the text received.
                    cmd.Parameters.AddWithValue("BillDedn1Des", cBC.BillDedn1Des);
                    cmd.Parameters.AddWithValue("BillDedn2Des", cBC.BillDedn2Des);
                    cmd.Parameters.AddWithValue("BillDedn3Des", cBC.BillDedn3Des);
                    cmd.Parameters.AddWithValue("BillDedn4Des", cBC.BillDedn4Des);
                    cmd.Parameters.AddWithValue("BillDedn5Des", cBC.BillDedn5Des);

                    cmd.Parameters.AddWithValue("BillDedn1Perc", double.Parse(cBC.BillDedn1Perc));
                    cmd.Parameters.AddWithValue("BillDedn2Perc", double.Parse(cBC.BillDedn2Perc));
                    cmd.Parameters.AddWithValue("BillDedn3Perc", double.Parse(cBC.BillDedn3Perc));
                    cmd.Parameters.AddWithValue("BillDedn4Perc", double.Parse(cBC.BillDedn4Perc));
                    cmd.Parameters.AddWithValue("BillDedn5Perc", double.Parse(cBC.BillDedn5Perc));

                    cmd.Parameters.AddWithValue("EMD", double.Parse(cBC.EMD));
                    cmd.Parameters.AddWithValue("CI", double.Parse(cBC.CI));
                    
                    cmd.Parameters.AddWithValue("CIRound", double.Parse(cBC.CIRound));
                    cmd.Parameters.AddWithValue("EnhRound", double.Parse(cBC.EnhRound));
                    
                    cmd.Parameters.AddWithValue("Misc1Text1", cBC.Misc1Text1);

                    // Applies to every Forms row reachable through cn, which must already be open.
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saveBillConst");
            }

        }

        #endregion
        #region COMPANY INFO

        public DataTable getCompanies()
        {
            System.Data.DataTable dt = new DataTable();
            try
            {
                // Rows come back ordered by CompanyName.
                string sql = "SELECT * FROM Companies ORDER BY CompanyName";

                // This overload takes the connection string and lets the adapter create, open and
                // close its own connection, so company reads do not depend on any estimate
                // connection being open.
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, GlobalClass.cnsEstimate))
                {
                        da.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getCompanies");
            }

            return dt;
        }

        public void deleteCompany(long CompanyID)
        {
            try
            {
                string sql = "Delete From Companies Where CompanyID = @CompanyID";

                // A fresh connection is opened for each call and closed when the using block
                // disposes it, so the method leaves no open connection behind.
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsEstimate))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(sql, cn))
                    {
                        cn.Open();
                        cmd.Parameters.AddWithValue("CompanyID", CompanyID);
                        // An ID with no matching row deletes nothing and raises no error.
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "deleteCompany");
            }
        }

        public DataTable getCompany(long CompanyID)
        {
            System.Data.DataTable dt = new DataTable();
            try
            {
                string sql = "Select * From Companies Where CompanyID = @CompanyID";

                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsEstimate))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(sql, cn))
                    {
                        cn.Open();
                        cmd.Parameters.AddWithValue("CompanyID", CompanyID);

                        // DataTable.Load consumes the reader; with no matching CompanyID the
                        // returned table has no rows.
                        using (SqlCeDataReader dr = cmd.ExecuteReader())
                        {
                            dt.Load(dr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getCompany");
            }

            return dt;
        }

        public void updateCompany(cCompany compny, long CompanyID)
        {
            try
            {
                // Changes only name, address and phone of the row with this CompanyID; the
                // CompanyType set by addCompany is left unchanged.
                string sql = "update Companies Set CompanyName = @CompanyName, Address = @Address, Phone = @Phone  Where CompanyID = @CompanyID";

                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsEstimate))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(sql, cn))
                    {
                        cn.Open();
                        // cCompany.CompanyAddress and CompanyPhone map to the Address and Phone
                        // columns.
                        cmd.Parameters.AddWithValue("CompanyID", CompanyID);
                        cmd.Parameters.AddWithValue("CompanyName", compny.CompanyName);
                        cmd.Parameters.AddWithValue("Address", compny.CompanyAddress);
                        cmd.Parameters.AddWithValue("Phone", compny.CompanyPhone);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateCompany");
            }
        }
        
        public void addCompany(cCompany compny)
        {
            try
            {
                // CompanyID is not in the column list, so no ID is supplied here, and CompanyType
                // is fixed to "C" for every company added through this method.
                string sql = "Insert Into Companies (CompanyName, Address, Phone, CompanyType) Values (@CompanyName, @Address, @phone, @CompanyType)";

                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsEstimate))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(sql, cn))
                    {
                        cn.Open();
                        cmd.Parameters.AddWithValue("CompanyName", compny.CompanyName);
                        cmd.Parameters.AddWithValue("Address", compny.CompanyAddress);
                        cmd.Parameters.AddWithValue("Phone", compny.CompanyPhone);
                        cmd.Parameters.AddWithValue("CompanyType", "C");
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addCompany");
            }

        }

        /// <summary>
        /// Returns true only when the count query succeeds and finds at least one row whose
        /// CompanyName equals this name; any failure shows a message and returns false, so false
        /// does not prove the name is unused.
        /// </summary>
        public bool CompanyExists(cCompany compny)
        {
            bool flag = false;
            try
            {

                int cnt = 0;
                string sql = "Select Count(*) Cnt From Companies Where CompanyName = @Name ";

                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsEstimate))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(sql, cn))
                    {
                        cn.Open();
                        cmd.Parameters.AddWithValue("Name", compny.CompanyName);
                        // ExecuteScalar returns the COUNT(*) value; Convert.ToInt16 throws
                        // OverflowException for a count above 32767, which the catch also turns
                        // into a false result.
                        cnt = Convert.ToInt16(cmd.ExecuteScalar());
                    }
                }
                if (cnt > 0) { flag = true; }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "CompanyExists");
            }
            return flag;
        }

        #endregion

        #region PROVISION IN ESTIMATE
        /// <summary>
        /// Reads the two JustOth text and percentage pairs from Forms on the caller's connection.
        /// </summary>
        public DataTable getJustProvConst(SqlCeConnection cn)
        {
            System.Data.DataTable dt = new DataTable();
            try
            {
                string sql = "SELECT JustOth1Text, JustOth2Text, JustOth1Perc, JustOth2Perc FROM Forms";

                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, cn))
                {
                    da.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getJustProvConst");
            }

            return dt;
        }

        public void saveJustProvConst(string JustOth1Text, string JustOth2Text, string JustOth1Perc, string JustOth2Perc, SqlCeConnection cn)
        {
            try
            {
                string sql = "";
                sql += "Update Forms Set JustOth1Text = @JustOth1Text, JustOth2Text = @JustOth2Text, JustOth1Perc = @JustOth1Perc, JustOth2Perc = @JustOth2Perc ";

                using (System.Data.SqlServerCe.SqlCeCommand cmd = new SqlCeCommand(sql, cn))
                {
                    cmd.Parameters.AddWithValue("JustOth1Text", JustOth1Text);
                    cmd.Parameters.AddWithValue("JustOth2Text", JustOth2Text);
                    // The percentage values are bound as the strings received, not parsed with
                    // double.Parse as in saveAnalConst, so whether the text is accepted depends on
                    // the column type rather than on code here.
                    cmd.Parameters.AddWithValue("JustOth1Perc", JustOth1Perc);
                    cmd.Parameters.AddWithValue("JustOth2Perc", JustOth2Perc);

                    // cn must already be open, and every Forms row receives the four values.
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saveJustProvConst");
            }

        }
        #endregion

    }
}
