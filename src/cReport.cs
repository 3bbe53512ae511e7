/*
 * Builds the DataSets that feed the program's reports by running SQL SELECT statements against two
 * SQL Server Compact connections. GlobalClass.cnsMaster holds master tables whose names get
 * GlobalClass.DSR appended, and GlobalClass.cnEstCurrent holds the current estimate. Each method
 * makes a new DataSet and assembles a query string from fixed text plus GlobalClass settings. Abc
 * picks the serial-number column, Order picks the ORDER BY, b21btnITBP masks item IDs, and shead
 * and GST18 pick GorI sets. The method then fills one named table and returns the DataSet. Some
 * methods (GetDetNit, GetAbsofCostMR, GetDetMR, GetDetMR1) first run helper classes or UPDATE
 * statements on the estimate, so calling them changes stored data before it is read. Any exception
 * is shown in a message box titled with the method's name, and the DataSet is returned anyway,
 * possibly without the expected table.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Data.SqlServerCe;

namespace Esta14
{
    /// <summary>
    /// Declares no fields, so each method depends only on its arguments and on GlobalClass values
    /// at the moment of the call. The methods that write to the estimate change what later calls
    /// read.
    /// </summary>
    class cReport
    {
        /// <summary>
        /// Reads from Items+DSR only the rows whose SRItem is 0, sorted by SortID, into a table
        /// named "Items". Next to GetMasterNSItems it adds GOrI and an ORDER BY, and leaves out
        /// SortID, GroupID and the constant pHead column.
        /// </summary>
        public System.Data.DataSet GetMasterNSItems2XL()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                // DSR is joined to the table name with no separator. For example, a DSR of "A"
                // makes the query read ItemsA, so DSR picks which set of master tables is
                // reported.
                string sqlReports = "SELECT ItemID, EFDescr, NUnit, EUnit, Price, GOrI FROM Items" + GlobalClass.DSR;
                // Each appended fragment starts with a space because the pieces are joined with no
                // separator. Without that space the name and the keyword would run together into
                // invalid SQL.
                sqlReports += " Where SRItem = 0 ";
                sqlReports += " Order By SortID";
                // Fill opens cnsMaster itself if it is closed and closes it again afterwards, so
                // this method works whether or not the caller left the connection open. The using
                // block disposes the adapter, not the shared connection.
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnsMaster))
                {
                    adReports.Fill(dsReports, "Items");
                }
            }
            catch (Exception err)
            {
                // After an error the method still returns the DataSet it made. Callers that look
                // up Tables["Items"] can then get null instead of an empty table, because Fill may
                // never have created it.
                System.Windows.Forms.MessageBox.Show(err.Message, "GetMasterNSItems2XL");
            }
            return dsReports;
        }
        /// <summary>
        /// Same SRItem = 0 filter as GetMasterNSItems2XL, but with no ORDER BY, so the row order is
        /// whatever the database engine returns. Any sorting has to happen in the report.
        /// </summary>
        public System.Data.DataSet GetMasterNSItems()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                // 'N.S.Items' is a constant column named pHead, repeated on every row so the
                // report can print it as a heading. GetMasterItems fills the same column with
                // 'S.R.Items'.
                string sqlReports = "SELECT SortID, ItemID, EFDescr, NUnit, EUnit, Price, GroupID, 'N.S.Items' pHead FROM Items" + GlobalClass.DSR;
                sqlReports += " Where SRItem = 0";
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnsMaster))
                {
                    adReports.Fill(dsReports, "Items");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetMasterNSItems");
            }
            return dsReports;
        }
        /// <summary>
        /// Reads Items+DSR for all rows when showAll is true. Otherwise it keeps only rows whose
        /// SortID lies between idFrom and idTo, both ends included. The rows go into a table named
        /// "Items" carrying the constant pHead 'S.R.Items'.
        /// </summary>
        public System.Data.DataSet GetMasterItems(string idFrom, string idTo, bool showAll)
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlReports = "SELECT SortID, ItemID, EFDescr, NUnit, EUnit, Price, GroupID, 'S.R.Items' pHead FROM Items" + GlobalClass.DSR;
                if (!showAll)
                {
                    // The range clause and the two parameters below are both guarded by showAll.
                    // They must change together: a clause without parameters, or the reverse,
                    // makes the query fail at Fill.
                    sqlReports += " Where SortID >= @idFrom And SortID <= @idTo ";
                }
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnsMaster))
                {
                    if (!showAll)
                    {
                        // A null bound is replaced by an empty string, so the parameter always
                        // carries a value. An empty idFrom or idTo then takes part in the
                        // comparison like any other text.
                        adReports.SelectCommand.Parameters.AddWithValue("@idFrom", idFrom ?? string.Empty);
                        adReports.SelectCommand.Parameters.AddWithValue("@idTo", idTo ?? string.Empty);
                    }
                    adReports.Fill(dsReports, "Items");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetMasterItems");
            }
            return dsReports;
        }
        /// <summary>
        /// Joins Materials+DSR to MarketRates+DSR on MatID for one location. It keeps only pairs
        /// where the material's Price differs from the market's MktPrice. For example, Price 100
        /// with MktPrice 100 is dropped and 100 with 105 is kept. A NULL on either side makes
        /// &lt;&gt; unknown, so that row is dropped too.
        /// </summary>
        public System.Data.DataSet GetRateChanges(string LocID)
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlReports = "";
                sqlReports += "Select R.MatID, M.MatName, M.NUnit, M.Unit, M.Price, R.MktPrice, R.BP, R.Discount, R.ED, R.VAT ";
                // The same DSR suffix is put on both table names, so the join always pairs tables
                // from the same set. The trailing space lets the WHERE fragment follow directly.
                sqlReports += "From Materials" + GlobalClass.DSR + " M Inner Join MarketRates" + GlobalClass.DSR + " R On R.MatID = M.MatID ";
                sqlReports += " Where LocID = @LocID";
                sqlReports += " And M.Price <> R.MktPrice ";
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnsMaster))
                {
                    // A null LocID is sent as an empty string, which matches only rows whose LocID
                    // is an empty string.
                    adReports.SelectCommand.Parameters.AddWithValue("@LocID", LocID ?? string.Empty);
                    adReports.Fill(dsReports, "Materials");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetRateChanges");
            }
            return dsReports;
        }
        /// <summary>
        /// Same join as GetRateChanges without the price-difference filter, so every market rate
        /// for LocID is listed. When showAll is false it also limits R.MatID to the inclusive range
        /// idFrom to idTo.
        /// </summary>
        public System.Data.DataSet GetMasterMktRates(string LocID, string idFrom, string idTo, bool showAll)
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlReports = "";
                sqlReports += "Select R.MatID, M.MatName, M.NUnit, M.Unit, M.Price, R.MktPrice, R.BP, R.Discount, R.ED, R.VAT ";
                sqlReports += "From Materials" + GlobalClass.DSR + " M Inner Join MarketRates" + GlobalClass.DSR + " R On R.MatID = M.MatID ";
                sqlReports += " Where LocID = @LocID";
                if (!showAll)
                {
                    // BETWEEN includes both bounds, so idFrom "5" and idTo "8" return 5 and 8 as
                    // well as the values in between.
                    sqlReports += " And R.MatID between @idFrom and @idTo";
                }
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnsMaster))
                {
                    // @LocID is bound in every case, because the location clause is always in the
                    // query. Only the range parameters depend on showAll.
                    adReports.SelectCommand.Parameters.AddWithValue("@LocID", LocID ?? string.Empty);
                    if (!showAll)
                    {
                        adReports.SelectCommand.Parameters.AddWithValue("@idFrom", idFrom ?? string.Empty);
                        adReports.SelectCommand.Parameters.AddWithValue("@idTo", idTo ?? string.Empty);
                    }
                    adReports.Fill(dsReports, "Materials");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetMasterMktRates");
            }
            return dsReports;
        }
        /// <summary>
        /// Lists Materials+DSR, optionally limited to a MatID range. How MatID is compared depends
        /// on whether DSR equals "Morth". With that value MatID is compared and sorted as stored.
        /// With any other value it is cast to int both in the range test and in the ordering.
        /// </summary>
        public System.Data.DataSet GetMasterMaterials(string idFrom, string idTo, bool showAll)
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlReports = "SELECT MatID, MatName, NUnit, Unit, Price, Type, SRItem, NAUnit From Materials" + GlobalClass.DSR;
                if (!showAll)
                {
                    // The DSR test here and the one for the ORDER BY must agree, so that the range
                    // and the sort use the same kind of comparison.
                    if (GlobalClass.DSR == "Morth")
                    {
                        sqlReports += " Where MatID between @idFrom and @idTo";
                    }
                    else
                    {
                        // With the int cast, IDs sort numerically, so "9" comes before "10" where
                        // text order would put "10" first. A MatID that cannot convert to int
                        // makes the query throw, which ends in the message box and an empty
                        // result.
                        sqlReports += " Where Cast(MatID as int) between @idFrom and @idTo";
                    }
                }
                if (GlobalClass.DSR == "Morth")
                {
                    sqlReports += " Order By matid ";
                }
                else
                {
                    sqlReports += " Order By cast(matid as int)";
                }
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnsMaster))
                {
                    if (!showAll)
                    {
                        // The bounds are still sent as strings even when the SQL casts MatID to
                        // int, so the engine has to compare an int with a string parameter.
                        adReports.SelectCommand.Parameters.AddWithValue("@idFrom", idFrom ?? string.Empty);
                        adReports.SelectCommand.Parameters.AddWithValue("@idTo", idTo ?? string.Empty);
                    }
                    adReports.Fill(dsReports, "Materials");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetMasterMaterials");
            }
            return dsReports;
        }
        /// <summary>
        /// Reads the SHead flag from EstNames in the current estimate. The reader loop overwrites
        /// blnSHead on each row, so the result is the value in the last row read. It is false when
        /// there are no rows or when an error occurs before any row.
        /// </summary>
        public bool showSubHead(Int64 EstID)
        {
            bool blnSHead = false;
            try
            {
                string sqlString = "Select SHead From EstNames";
                // Unlike the adapters elsewhere, ExecuteReader does not open the connection.
                // cnEstCurrent must already be open when this is called, or the call throws and
                // the message box shows.
                using (SqlCeCommand cmd = new SqlCeCommand(sqlString, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeDataReader myReader = cmd.ExecuteReader())
                    {
                        while (myReader.Read())
                        {
                            // A NULL SHead makes the bool cast throw. The catch then returns
                            // whatever value was set from earlier rows.
                            blnSHead = ((bool)(myReader["SHead"]));
                        }
                    }
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "showSubHead");
            }
            return blnSHead;
        }
        /// <summary>
        /// Lists estimate items for an agreement schedule. Agreed price and amount are renamed so
        /// the report can use its OriginalPrice and OriginalAmount fields for them. The GorI set
        /// depends on shead, and the sort depends on GlobalClass.Order.
        /// </summary>
        public System.Data.DataSet GetSchd4AgreementI()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                int estID = GlobalClass.EstID;
                string sqlReports = "";
                // SLNoAbc is renamed to SLNo, so the output column name is the same either way.
                // The report binds to one field whichever numbering Abc selects.
                if (GlobalClass.Abc)
                {
                    sqlReports += "SELECT I.SLNoAbc SLNo, ";
                }
                else
                {
                    sqlReports += "SELECT I.SLNo, ";
                }
                // The aliases keep the column layout shared with the other methods that fill
                // "vDetEst". Here the OriginalPrice column actually holds AgreedPrice, so the same
                // report layout can show agreed values.
                sqlReports += "N.EstID, N.EstName, N.EstDesc, I.ItemId, EFDescr Descr, I.NUnit, I.EUnit, I.Qty, I.AgreedPrice OriginalPrice, I.AgreedAmount OriginalAmount,  ";
                sqlReports += "I.SortId, I.Special, I.GorI, I.Lead, I.LeadUnit ";
                sqlReports += "FROM EstItems AS I INNER JOIN ";
                sqlReports += "EstNames AS N ON I.EstID = N.EstID ";
                // With shead true, GorI 0 and 1 are left out. Otherwise 0 and 1 are included along
                // with 2, 3, 4, 5 and 70.
                if (GlobalClass.shead)
                {
                    sqlReports += " Where GorI IN (2,3,4,5,70) ";
                }
                else
                {
                    sqlReports += " Where GorI IN (0,1,2,3,4,5,70) ";
                }
                // "P" sorts by ItemNo then SortID, and "O" by ItemNo then ID. Any other value adds
                // Occurs after SortID. A null Order makes Equals throw, which lands in the catch
                // with no rows filled.
                if (GlobalClass.Order.Equals("P"))
                {
                    sqlReports += " ORDER BY ItemNo, SortID";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    sqlReports += " ORDER BY ItemNo, ID";
                }
                else
                {
                    sqlReports += " ORDER BY ItemNo, SortID, Occurs";
                }
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vDetEst");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetSchd4Agreement");
            }
            return dsReports;
        }
        /// <summary>
        /// Same columns and table name as GetSchd4AgreementI. Rows are chosen by inAgree = 1 and
        /// GorI up to 19 instead of by the shead set, so shead has no effect here.
        /// </summary>
        public System.Data.DataSet GetSchd4AgreementP()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                int estID = GlobalClass.EstID;
                string sqlReports = "";
                if (GlobalClass.Abc)
                {
                    sqlReports += "SELECT I.SLNoAbc SLNo, ";
                }
                else
                {
                    sqlReports += "SELECT I.SLNo, ";
                }
                sqlReports += "N.EstID, N.EstName, N.EstDesc, I.ItemId, EFDescr Descr, I.NUnit, I.EUnit, I.Qty, I.AgreedPrice OriginalPrice, I.AgreedAmount OriginalAmount,  ";
                sqlReports += "I.SortId, I.Special, I.GorI, I.Lead, I.LeadUnit ";
                sqlReports += "FROM EstItems AS I INNER JOIN ";
                sqlReports += "EstNames AS N ON I.EstID = N.EstID ";
                // GorI <= 19 includes every value from 19 down, including negatives, while a NULL
                // GorI is excluded.
                sqlReports += " Where inAgree = 1 And GorI <= 19 ";
                if (GlobalClass.Order.Equals("P"))
                {
                    sqlReports += " ORDER BY ItemNo, SortID";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    sqlReports += " ORDER BY ItemNo, ID";
                }
                else
                {
                    sqlReports += " ORDER BY ItemNo, SortID, Occurs";
                }
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vDetEst");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetSchd4Agreement");
            }
            return dsReports;
        }
        /// <summary>
        /// Detailed estimate over all EstItems rows flagged inEst = 1, whatever their GorI. Every
        /// row also carries the estimate-wide totals from its joined EstNames row, so the report
        /// can print them from any row.
        /// </summary>
        public System.Data.DataSet GetDetEst()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                int estID = GlobalClass.EstID;
                string sqlReports = "";
                if (GlobalClass.Abc)
                {
                    sqlReports += "SELECT I.SLNoAbc SLNo, ";
                }
                else
                {
                    sqlReports += "SELECT I.SLNo, ";
                }
                // ItemNo is exposed under the name DBID. It is also the first sort key below, so
                // the report can group on it.
                sqlReports += "I.ItemNo DBID, ";
                sqlReports += "N.EstName, N.EstDesc, ";
                if (GlobalClass.b21btnITBP)
                {
                    // With b21btnITBP set, any item whose SRItem is 0 shows the text 'N.S.' in
                    // place of its ItemID. For example, SRItem 0 gives 'N.S.' and SRItem 1 gives
                    // the real ID. The column keeps the name ItemID in both cases.
                    sqlReports += "Case I.SRItem When 0 Then 'N.S.' Else I.ItemID End ItemID, ";
                }
                else
                {
                    sqlReports += "I.ItemId, ";
                }
                sqlReports += "EFDescr Descr, I.NUnit, I.EUnit, I.Qty, I.OriginalPrice, I.OriginalAmount, N.CostIndxPerc, N.CostIndxVal, N.TotAftCI, N.ContPerc, N.ContVal, N.TotAftCont, I.SRItem, ";
                // Qty is also returned as text in cQty, so the report can print it as stored
                // without numeric formatting.
                sqlReports += "N.DeptPerc, N.DeptVal, N.WCText, strWords InWords, I.SortId, I.Special, I.GorI, N.TotAftDept, N.TotAfterRound, I.Lead, I.LeadUnit, I.OrgAmtText, I.HFDEscr, cast(I.Qty as nVarchar) cQty, MeasurYN, Occurs ";
                sqlReports += "FROM EstItems AS I INNER JOIN ";
                sqlReports += "EstNames AS N ON I.EstID = N.EstID ";
                sqlReports += " Where inEst = 1 ";
                if (GlobalClass.Order.Equals("P"))
                {
                    sqlReports += " ORDER BY ItemNo, SortID";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    sqlReports += " ORDER BY ItemNo, ID";
                }
                else
                {
                    sqlReports += " ORDER BY ItemNo, SortID, Occurs";
                }
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vDetEst");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetDetEst");
            }
            return dsReports;
        }
        /// <summary>
        /// Same report shape as GetDetEst but read from EstItems1 and limited to one sub-estimate
        /// (GlobalClass.subID). It has no SRItem masking and no ItemNo/DBID column.
        /// </summary>
        public System.Data.DataSet GetSubEst()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                int estID = GlobalClass.EstID;
                string sqlReports = "";
                if (GlobalClass.Abc)
                {
                    sqlReports += "SELECT I.SLNoAbc SLNo, ";
                }
                else
                {
                    sqlReports += "SELECT I.SLNo, ";
                }
                sqlReports += "N.EstName, N.EstDesc, I.ItemId, EFDescr Descr, I.NUnit, I.EUnit, I.Qty, I.OriginalPrice, I.OriginalAmount, N.CostIndxPerc, N.CostIndxVal, N.TotAftCI, N.ContPerc, N.ContVal, N.TotAftCont, ";
                sqlReports += "N.DeptPerc, N.DeptVal, N.WCText, strWords InWords, I.SortId, I.Special, I.GorI, N.TotAftDept, N.TotAfterRound, I.Lead, I.LeadUnit, I.OrgAmtText ";
                sqlReports += "FROM EstItems1 AS I INNER JOIN ";
                sqlReports += "EstNames AS N ON I.EstID = N.EstID ";
                // subID is put into the SQL as text, so a subID of 3 gives "Where I.SubID = 3".
                // The next fragment starts with a space because this one does not end with one.
                sqlReports += "Where I.SubID = " + GlobalClass.subID;
                sqlReports += " And inEst = 1 ";
                if (GlobalClass.Order.Equals("P"))
                {
                    sqlReports += " ORDER BY ItemNo, SortID";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    sqlReports += " ORDER BY ItemNo, ID";
                }
                else
                {
                    sqlReports += " ORDER BY ItemNo, SortID, Occurs";
                }
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vDetEst");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetSubEst");
            }
            return dsReports;
        }
        /// <summary>
        /// Items from EstItems1 with their measurement rows from EstItemsQM, matched on SubID,
        /// ItemID and ItemIN. Because of the LEFT JOIN, an item with three measurement rows appears
        /// three times, and an item with none appears once with NULL measurement columns.
        /// </summary>
        public System.Data.DataSet GetSubEstA()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                int estID = GlobalClass.EstID;
                string sqlReports = "";
                if (GlobalClass.Abc)
                {
                    sqlReports += "SELECT I.SLNoAbc SLNo, ";
                }
                else
                {
                    sqlReports += "SELECT I.SLNo, ";
                }
                sqlReports += "N.EstName, N.EstDesc, I.ItemId, EFDescr Descr, I.NUnit, I.EUnit, I.Qty, I.OriginalPrice, I.OriginalAmount,  ";
                sqlReports += "I.SortId, I.Special, I.GorI,  ";
                // The measurement's own Qty and Descr are renamed MQty and MDescr so they do not
                // clash with the item's Qty and Descr in the same row.
                sqlReports += "I.Lead, I.LeadUnit, I.OrgAmtText, M.Descr MDescr, M.L, M.B, M.H, M.W, M.Qty MQty, I.SubID, M.Num, I.MeasurYN ";
                sqlReports += "FROM EstItems1 AS I INNER JOIN  ";
                sqlReports += "EstNames AS N ON I.EstID = N.EstID Left JOIN EstItemsQM M On ";
                sqlReports += "I.SubID = M.SubID And I.ItemID = M.ItemID And I.ItemIn = M.ItemIN ";
                sqlReports += " Where inEst = 1 ";
                // The sort columns carry the I. prefix because EstItemsQM also has an ID column,
                // so a bare ID would be ambiguous. "P" and the default both sort by ItemNo, SortID
                // here, with no Occurs.
                if (GlobalClass.Order.Equals("P"))
                {
                    sqlReports += " ORDER BY I.ItemNo, I.SortID";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    sqlReports += " ORDER BY I.ItemNo, I.ID";
                }
                else
                {
                    sqlReports += " ORDER BY I.ItemNo, I.SortID";
                }
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vDetEst");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetSubEstA");
            }
            return dsReports;
        }
        /// <summary>
        /// Before reading, it calls cEstSubTotals.updatePriceInWords on GlobalClass.tableEstItems
        /// for the current subID, so what that call writes is stored by the time the SELECT runs.
        /// It then lists EstItems rows with HFDescr as PriceInWords and StrCIndex as InWords.
        /// </summary>
        public System.Data.DataSet GetDetNit()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                int estID = GlobalClass.EstID;
                cEstSubTotals dclass = new cEstSubTotals();
                // This write happens on every call, even if the query below then fails.
                dclass.updatePriceInWords(GlobalClass.tableEstItems, GlobalClass.subID);
                string sqlReports = "";
                if (GlobalClass.Abc)
                {
                    sqlReports += "SELECT I.SLNoAbc SLNo, ";
                }
                else
                {
                    sqlReports += "SELECT I.SLNo, ";
                }
                sqlReports += "N.EstID, N.EstName, N.EstDesc, ";
                if (GlobalClass.b21btnITBP)
                {
                    sqlReports += "Case I.SRItem When 0 Then 'N.S.' Else I.ItemID End ItemID, ";
                }
                else
                {
                    sqlReports += "I.ItemId, ";
                }
                sqlReports += "I.EFDescr Descr, I.NUnit, I.EUnit, I.Qty, ";
                sqlReports += "I.OriginalPrice, HFDescr PriceInWords, I.OriginalAmount, StrCIndex AS InWords, I.SortId, I.Special, I.GorI, N.GTotalRound, I.Lead, I.LeadUnit, cast(I.Qty as nVarchar) cQty, I.OrgAmtText ";
                // The text ends with no space after EstID, because the GorI fragment that follows
                // starts with one.
                sqlReports += "FROM EstItems AS I INNER JOIN EstNames AS N ON I.EstID = N.EstID";
                if (GlobalClass.shead)
                {
                    // The GorI test is added to the INNER JOIN's ON condition, not to a WHERE
                    // clause. For an inner join this removes the same rows. BETWEEN 68 AND 72
                    // includes both ends, so 68, 69, 70, 71 and 72 are all kept.
                    sqlReports += " And (GorI IN (2,3,4,5) Or GorI Between 68 And 72) ";
                }
                else
                {
                    sqlReports += " And (GorI IN (0,1,2,3,4,5) Or GorI Between 68 And 72) ";
                }
                if (GlobalClass.Order.Equals("P"))
                {
                    sqlReports += " ORDER BY ItemNo, SortID";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    sqlReports += " ORDER BY ItemNo, ID";
                }
                else
                {
                    sqlReports += " ORDER BY ItemNo, SortID, Occurs";
                }
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vDetNit");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetDetNit");
            }
            return dsReports;
        }
        /// <summary>
        /// Cost-breakdown listing of included items with GorI up to 5. It returns the Material,
        /// Labour, Machinery, Carriage and Others columns, the A to E columns and TotalML. The
        /// table is named "vDetTender", the same name GetDetTender uses.
        /// </summary>
        public System.Data.DataSet GetMLSummary()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlReports = "";
                if (GlobalClass.Abc)
                {
                    sqlReports += "SELECT I.SLNoAbc SLNo, ";
                }
                else
                {
                    sqlReports += "SELECT I.SLNo, ";
                }
                sqlReports += "N.EstID, N.EstName, N.EstDesc, I.ItemId, I.EFDescr AS Descr, I.NUnit, I.EUnit, I.Qty,  I.SortId, I.Special, I.GorI, I.Lead, I.LeadUnit, I.Material, I.Labour, I.Machinery, I.Carriage, I.Others, I.A, I.B, I.C, I.D, I.E, I.TotalML ";
                sqlReports += "FROM EstItems AS I INNER JOIN EstNames AS N ON I.EstID = N.EstID";
                int estID = GlobalClass.EstID;
                // Rows with GorI above 5 are left out, so only items with GorI up to 5 carry the
                // breakdown columns here.
                sqlReports += " Where inEst = 1 And GorI <= 5 ";
                if (GlobalClass.Order.Equals("P"))
                {
                    sqlReports += " ORDER BY ItemNo, SortID";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    sqlReports += " ORDER BY ItemNo, ID";
                }
                else
                {
                    sqlReports += " ORDER BY ItemNo, SortID, Occurs";
                }
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vDetTender");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetMLSummary");
            }
            return dsReports;
        }
        /// <summary>
        /// Item listing for a tender with no price columns and no inEst filter. It keeps rows whose
        /// GorI is in a set chosen by shead and GST18.
        /// </summary>
        public System.Data.DataSet GetDetTender()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlReports = "";
                if (GlobalClass.Abc)
                {
                    sqlReports += "SELECT I.SLNoAbc SLNo, ";
                }
                else
                {
                    sqlReports += "SELECT I.SLNo, ";
                }
                sqlReports += "N.EstID, N.EstName, N.EstDesc, ";
                if (GlobalClass.b21btnITBP)
                {
                    sqlReports += "Case I.SRItem When 0 Then 'N.S.' Else I.ItemID End ItemID, ";
                }
                else
                {
                    sqlReports += "I.ItemId, ";
                }
                sqlReports += "I.EFDescr AS Descr, I.NUnit, I.EUnit, I.Qty,  I.SortId, I.Special, I.GorI, I.Lead, I.LeadUnit, cast(I.Qty as nVarchar) cQty, I.OrgAmtText ";
                sqlReports += "FROM EstItems AS I INNER JOIN EstNames AS N ON I.EstID = N.EstID";
                int estID = GlobalClass.EstID;
                // There are four cases. shead with GST18 gives (2,3,4,5,68), and shead without it
                // gives (2,3,4,5,70). Without shead, 0 and 1 are added to those same two sets.
                if (GlobalClass.shead)
                {
                    if (GlobalClass.GST18)
                    {
                        sqlReports += " And GorI IN (2,3,4,5,68) ";
                    }
                    else
                    {
                        sqlReports += " And GorI IN (2,3,4,5,70) ";
                    }
                }
                else
                {
                    if (GlobalClass.GST18)
                    {
                        sqlReports += " And GorI IN (0,1,2,3,4,5,68) ";
                    }
                    else
                    {
                        sqlReports += " And GorI IN (0,1,2,3,4,5,70) ";
                    }
                }
                if (GlobalClass.Order.Equals("P"))
                {
                    sqlReports += " ORDER BY ItemNo, SortID";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    sqlReports += " ORDER BY ItemNo, ID";
                }
                else
                {
                    sqlReports += " ORDER BY ItemNo, SortID, Occurs";
                }
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vDetTender");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetDetTender");
            }
            return dsReports;
        }
        /// <summary>
        /// Lists the measurement rows of EstItemsQM for the current subID and one ItemIN, in ItemId
        /// then SNo order. ItemIN is a byte, so its text in the SQL is always a number from 0 to
        /// 255.
        /// </summary>
        public System.Data.DataSet getEstMeasOnly(byte ItemIN)
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlReports = "";
                sqlReports += "SELECT ItemId, ID, Descr, Num, L, B, H, Qty, W, SNo, NumDet FROM EstItemsQM ";
                sqlReports += "WHERE SubID = " + GlobalClass.subID + " And ItemIN = " + ItemIN;
                sqlReports += " ORDER BY ItemId, SNo";
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "EstItemsQM");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "getEstMeasOnly");
            }
            return dsReports;
        }
        /// <summary>
        /// Measurement sheet. It takes items from the table named in GlobalClass.tableEstItems with
        /// MeasurYN = 1 and Special = 0, and adds their EstItemsQM rows matched on ItemID, Occurs
        /// and SubId. The result has one output row per measurement line.
        /// </summary>
        public System.Data.DataSet GetMeasure(byte ItemIN)
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                int estID = GlobalClass.EstID;
                string sqlReports = "";
                if (GlobalClass.Abc)
                {
                    sqlReports += "SELECT I.SLNoAbc SLNo, ";
                }
                else
                {
                    sqlReports += "SELECT I.SLNo, ";
                }
                sqlReports += "I.MeasQ, I.MeasQR, I.ItemNo DBID, N.EstID, N.EstName, N.EstDesc, I.ItemId, I.HFDescr AS Descr, I.NUnit, I.EUnit, I.Qty, I.Occurs, ";
                if (GlobalClass.Order.Equals("O"))
                {
                    sqlReports += "I.SortId, ";
                }
                else
                {
                    sqlReports += "I.SortId, ";
                }
                // Measurement numbers are cast to text so they print as stored. The measurement
                // Qty is renamed Qty1 because the item's Qty already uses that name.
                sqlReports += "I.Special, I.GorI, M.Descr, Cast(M.Num As nVarChar) Num, Cast(M.L As nVarChar) L, Cast(M.B As nVarChar) B, Cast(M.H As nVarChar) H, Cast(M.W As nVarChar) W, Cast(M.Qty As nVarChar) Qty1, I.ItemIN ";
                sqlReports += "FROM " + GlobalClass.tableEstItems + " AS I INNER JOIN EstNames AS N ON I.EstID = N.EstID left JOIN EstItemsQM As M On I.ItemID = M.ItemID And I.Occurs = M.Occurs And I.SubId = M.SubID ";
                // The test on M.ItemIN is in the WHERE clause. Items with no matching measurement
                // row have NULL there and are filtered out, so only measured items appear despite
                // the LEFT JOIN.
                sqlReports += "WHERE I.SubID = " + GlobalClass.subID + " And M.ItemIN = " + ItemIN + " And ";
                sqlReports += " I.MeasurYN = 1 And Special = 0 ";
                // M.SNo is the last sort key, so the measurement lines of one item stay in entry
                // order under that item.
                sqlReports += " ORDER BY I.ItemNo, I.SortID, I.Occurs, M.SNo";
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "DataTable1");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetMeasure");
            }
            return dsReports;
        }
        /// <summary>
        /// Abstract of cost for included items whose GorI is not 0, 2, 3, 4 or 5, with L1Amount per
        /// row and the estimate totals. The order is fixed to ItemNo, SortID, so GlobalClass.Order
        /// does not affect it, and SLNo is not switched by Abc.
        /// </summary>
        public System.Data.DataSet GetAbsofCost()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                // The string starts as null. C# treats a null string in += as empty, so the first
                // fragment becomes the whole text.
                string sqlReports = null;
                sqlReports += "SELECT N.EstID, N.EstName, N.EstDesc, ";
                if (GlobalClass.b21btnITBP)
                {
                    sqlReports += "Case I.SRItem When 0 Then 'N.S.' Else I.ItemID End ItemID, ";
                }
                else
                {
                    sqlReports += "I.ItemId, ";
                }
                sqlReports += "I.EFDescr, I.L1Amount, N.CostIndxPerc, N.CostIndxVal, N.TotAftCI, N.ContPerc, N.ContVal, N.TotAftCont, N.DeptPerc, ";
                sqlReports += "N.DeptVal, N.TotAftDept, N.WCText, strWords AS InWords, I.SLNo, I.SortId, I.Special, N.TotAfterRound ";
                sqlReports += "FROM EstItems AS I INNER JOIN EstNames AS N ON I.EstID = N.EstID ";
                // NOT IN with a NULL GorI evaluates to unknown, so rows with no GorI are also
                // excluded.
                sqlReports += "Where inEst = 1 And (I.GorI Not IN (0, 2, 3, 4, 5)) ";
                sqlReports += "ORDER BY ItemNo, SortID";
                int estID = GlobalClass.EstID;
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vAbsofCost");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetAbsofCost");
            }
            return dsReports;
        }
        /// <summary>
        /// Same output shape and table name as GetAbsofCost, but it first recalculates and writes
        /// data. It calls updateGroupTotMR on one clsAddInsUpdEstMR, then doCalcSumInAddIns and
        /// updAddIns2Estimate on another. It then copies EFDescr into HBDescr on every EstItems
        /// row, and only after that runs the SELECT.
        /// </summary>
        public System.Data.DataSet GetAbsofCostMR()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                clsAddInsUpdEstMR obj = new clsAddInsUpdEstMR();
                obj.updateGroupTotMR();
                clsAddInsUpdEstMR obj1 = new clsAddInsUpdEstMR();
                obj1.doCalcSumInAddIns();
                obj1.updAddIns2Estimate();
                // The UPDATE has no WHERE, so it overwrites HBDescr on every row of EstItems, not
                // just the reported ones.
                string sqlUpd = "Update EstItems Set HBDescr = EFDescr ";
                using (SqlCeCommand cmdUpd = new SqlCeCommand(sqlUpd, GlobalClass.cnEstCurrent))
                {
                    // ExecuteNonQuery needs cnEstCurrent already open. These writes are not
                    // grouped in a transaction, so if a later step fails the earlier writes stay.
                    cmdUpd.ExecuteNonQuery();
                }
                string sqlReports = null;
                sqlReports += "SELECT N.EstID, N.EstName, N.EstDesc, ";
                if (GlobalClass.b21btnITBP)
                {
                    sqlReports += "Case I.SRItem When 0 Then 'N.S.' Else I.ItemID End ItemID, ";
                }
                else
                {
                    sqlReports += "I.ItemId, ";
                }
                // HBDescr and the A column are renamed EFDescr and L1Amount, so the report built
                // for GetAbsofCost can show these values without change.
                sqlReports += "I.HBDescr EFDescr, ";
                sqlReports += "I.A L1Amount, N.CostIndxPerc, N.CostIndxVal, N.TotAftCI, N.ContPerc, N.ContVal, N.TotAftCont, N.DeptPerc, ";
                sqlReports += "N.DeptVal, N.TotAftDept, N.WCText, strWords AS InWords, I.SLNo, I.SortId, I.Special, N.TotAfterRound ";
                sqlReports += "FROM EstItems AS I INNER JOIN EstNames AS N ON I.EstID = N.EstID ";
                sqlReports += "Where inEst = 1 And (I.GorI Not IN (0, 2, 3, 4, 5)) ";
                sqlReports += "ORDER BY ItemNo, SortID";
                int estID = GlobalClass.EstID;
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vAbsofCost");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetAbsofCostMR");
            }
            return dsReports;
        }
        /// <summary>
        /// Abstract for a notice inviting tenders. It lists included items whose GorI is 1 or 70,
        /// with L1Amount, the estimate's StrCIndex as InWords and GTotalRound. Like the other
        /// abstracts, the order is fixed to ItemNo, SortID.
        /// </summary>
        public System.Data.DataSet GetAbsNit()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlReports = "";
                int estID = GlobalClass.EstID;
                if (GlobalClass.Abc)
                {
                    sqlReports += "SELECT I.SLNoAbc SLNo, ";
                }
                else
                {
                    sqlReports += "SELECT I.SLNo, ";
                }
                sqlReports += "N.EstID, N.EstName, N.EstDesc, ";
                if (GlobalClass.b21btnITBP)
                {
                    sqlReports += "Case I.SRItem When 0 Then 'N.S.' Else I.ItemID End ItemID, ";
                }
                else
                {
                    sqlReports += "I.ItemId, ";
                }
                sqlReports += "I.EFDescr, I.L1Amount, N.StrCIndex InWords, I.SortId, I.Special, N.GTotalRound ";
                sqlReports += "FROM EstItems AS I INNER JOIN EstNames AS N ON I.EstID = N.EstID ";
                sqlReports += " Where inEst = 1 And (I.GorI IN (1, 70)) ";
                sqlReports += "ORDER BY ItemNo, SortID";
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vAbsNit");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetAbsNit");
            }
            return dsReports;
        }
        /// <summary>
        /// Tender abstract of included items whose GorI is 1 or 50. It returns descriptions and
        /// sort keys only, with no amounts or totals.
        /// </summary>
        public System.Data.DataSet GetAbsTender()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                // The null start is replaced at once by an empty string a few lines below, so the
                // appends start from empty text.
                string sqlReports = null;
                int estID = GlobalClass.EstID;
                sqlReports = "";
                if (GlobalClass.Abc)
                {
                    sqlReports += "SELECT I.SLNoAbc SLNo, ";
                }
                else
                {
                    sqlReports += "SELECT I.SLNo, ";
                }
                sqlReports += "N.EstID, N.EstName, N.EstDesc, ";
                if (GlobalClass.b21btnITBP)
                {
                    sqlReports += "Case I.SRItem When 0 Then 'N.S.' Else I.ItemID End ItemID, ";
                }
                else
                {
                    sqlReports += "I.ItemId, ";
                }
                sqlReports += "I.EFDescr, I.SortId, I.Special ";
                sqlReports += "FROM EstItems AS I INNER JOIN EstNames AS N ON I.EstID = N.EstID ";
                sqlReports += " Where inEst = 1 And (I.GorI IN (1, 50)) ";
                sqlReports += "ORDER BY ItemNo, SortID";
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vAbsTender");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetAbsTender");
            }
            return dsReports;
        }
        /// <summary>
        /// Reads the estimate's name fields together with the History text columns into "vHistory".
        /// </summary>
        public System.Data.DataSet GetHistory()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlReports = null;
                int estID = GlobalClass.EstID;
                sqlReports = "";
                sqlReports += "SELECT E.EstName, E.EstDesc, H.Major, H.Minor, H.DetailHead, H.Detail, ";
                sqlReports += "H.PreparedBy, H.History, H.Design, H.Specification, H.WCEst, H.TandP, H.Land, H.Rate, H.Method, H.Time, H.Cost, H.PDes, H.PSpec, H.PWc, H.PTP, H.PLand, ";
                sqlReports += "H.PRate, H.PMeth, H.PTime, H.PCost, H.QuotHead, H.QuotCond, H.PN1Head1, H.PN1Head2, H.PN2Head1, H.PN2Head2 ";
                // The two tables are listed with no join condition, so the result has
                // rows(EstNames) times rows(History) rows. With one row in each there is one
                // output row, and with 2 and 3 rows there are 6.
                sqlReports += "FROM EstNames AS E, History AS H ";
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vHistory");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetHistory");
            }
            return dsReports;
        }
        /// <summary>
        /// Quotation listing of included items with Branch and Forms text fields, sorted by
        /// GlobalClass.Order.
        /// </summary>
        public System.Data.DataSet GetQuot()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlReports = "";
                if (GlobalClass.Abc)
                {
                    sqlReports += "SELECT I.SLNoAbc SLNo, ";
                }
                else
                {
                    sqlReports += "SELECT I.SLNo, ";
                }
                sqlReports += "N.EstID, N.EstName, N.EstDesc, I.ItemId, I.EFDescr Descr, I.NUnit, I.EUnit, I.Qty, I.SortId, I.Special, I.GorI, F.QTText1, F.QTText2, F.QTText4, B.Govt, B.Dept, I.Lead, I.LeadUnit ";
                // EstItems, EstNames, Branch and Forms are listed with no join condition, so each
                // included item is paired with every combination of rows from the other three.
                // With a single row in each of those, there is exactly one output row per item.
                sqlReports += "FROM EstItems AS I, ";
                sqlReports += "EstNames AS N, ";
                sqlReports += "Branch AS B, Forms AS F ";
                int estID = GlobalClass.EstID;
                sqlReports += " Where inEst = 1 ";
                if (GlobalClass.Order.Equals("P"))
                {
                    sqlReports += " ORDER BY ItemNo, SortID";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    sqlReports += " ORDER BY ItemNo, ID";
                }
                else
                {
                    sqlReports += " ORDER BY ItemNo, SortID, Occurs";
                }
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vQuot");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetQuot");
            }
            return dsReports;
        }

        /// <summary>
        /// Detailed statement built from JustPrice and JustAmount. It sums JustAmount over GorI = 5
        /// rows and writes that total to one row. It then runs the clsAddInsUpdEstMR recalculation,
        /// and only then reads the rows for the current subID. The order matters, because the
        /// SELECT must see all three writes.
        /// </summary>
        public System.Data.DataSet GetDetMR()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                double Amount = 0.0;
                object obj;
                //Update Grand Total Of All Addtions
                string sqlSelect = "Select Sum(JustAmount) From EstItems Where GorI=5";
                using (SqlCeCommand cmdSelect = new SqlCeCommand(sqlSelect, GlobalClass.cnEstCurrent))
                {
                    obj = cmdSelect.ExecuteScalar();
                    if (!obj.Equals(System.DBNull.Value))
                    {
                        Amount = Convert.ToDouble(obj);
                    }
                }
                // The summed total of the GorI = 5 rows is written into the row whose SortId is
                // '99999970'. Amount goes in as text built from a double, written in the invariant
                // culture's number format.
                sqlSelect = "Update EstItems Set JustAmount = " + Amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Where SortId = '99999970'";
                using (SqlCeCommand cmdSelect = new SqlCeCommand(sqlSelect, GlobalClass.cnEstCurrent))
                {
                    // Needs cnEstCurrent already open. If no row has that SortId, the UPDATE
                    // changes nothing and no error is raised.
                    cmdSelect.ExecuteNonQuery();
                }
                int estID = GlobalClass.EstID;
                {
                    clsAddInsUpdEstMR obj1 = new clsAddInsUpdEstMR();
                    obj1.doCalcSumInAddIns();
                    obj1.updAddIns2Estimate();
                    string sqlReports = "";
                    if (GlobalClass.Abc)
                    {
                        sqlReports += "SELECT I.SLNoAbc SLNo, ";
                    }
                    else
                    {
                        sqlReports += "SELECT I.SLNo, ";
                    }
                    sqlReports += "N.EstID, N.EstName, N.EstDesc, ";
                    if (GlobalClass.b21btnITBP)
                    {
                        sqlReports += "Case I.SRItem When 0 Then 'N.S.' Else I.ItemID End ItemID, ";
                    }
                    else
                    {
                        sqlReports += "I.ItemId, ";
                    }
                    sqlReports += "EFDescr  AS Descr, I.NUnit, I.EUnit, I.Qty, I.JustPrice, I.JustAmount, ";
                    sqlReports += "I.SortId, I.Special, I.GorI, I.Lead, I.LeadUnit, cast(I.Qty as nVarchar) cQty ";
                    sqlReports += "FROM EstItems AS I INNER JOIN EstNames AS N ON I.EstID = N.EstID ";
                    // Only rows of the current sub-estimate are listed, and subID is put into the
                    // SQL as text.
                    sqlReports += "Where I.SubId = " + GlobalClass.subID;
                    // Here the extra GorI member is 18 when GST18 is set and 20 otherwise. shead
                    // again removes 0 and 1 from the set.
                    if (GlobalClass.shead)
                    {
                        if (GlobalClass.GST18)
                        {
                            sqlReports += " And GorI IN (2,3,4,5,18) ";
                        }
                        else
                        {
                            sqlReports += " And GorI IN (2,3,4,5,20) ";
                        }
                    }
                    else
                    {
                        if (GlobalClass.GST18)
                        {
                            sqlReports += " And GorI IN (0,1,2,3,4,5,18) ";
                        }
                        else
                        {
                            sqlReports += " And GorI IN (0,1,2,3,4,5,20) ";
                        }
                    }
                    if (GlobalClass.Order.Equals("P"))
                    {
                        sqlReports += " ORDER BY ItemNo, SortID";
                    }
                    else if (GlobalClass.Order.Equals("O"))
                    {
                        sqlReports += " ORDER BY ItemNo, ID";
                    }
                    else
                    {
                        sqlReports += " ORDER BY ItemNo, SortID, Occurs";
                    }
                    using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                    {
                        adReports.Fill(dsReports, "vDetEstMR");
                    }
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetDetMR");
            }
            return dsReports;
        }
        /// <summary>
        /// Does the same total write and recalculation as GetDetMR, and also copies EFDescr into
        /// HBDescr. It then lists all included items (inEst = 1) regardless of subID or GorI, with
        /// HBDescr as the description.
        /// </summary>
        public System.Data.DataSet GetDetMR1()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                double Amount = 0.0;
                object obj;
                //Update Grand Total Of All Addtions
                string sqlSelect = "Select Sum(JustAmount) From EstItems Where GorI=5";
                using (SqlCeCommand cmdSelect = new SqlCeCommand(sqlSelect, GlobalClass.cnEstCurrent))
                {
                    obj = cmdSelect.ExecuteScalar();
                    if (!obj.Equals(System.DBNull.Value))
                    {
                        Amount = Convert.ToDouble(obj);
                    }
                }
                // Same single-row total write as in GetDetMR. The number is formatted with the
                // invariant culture, so the decimal separator is a dot whatever the machine's
                // locale.
                sqlSelect = "Update EstItems Set JustAmount = " + Amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Where SortId = '99999970'";
                using (SqlCeCommand cmdSelect = new SqlCeCommand(sqlSelect, GlobalClass.cnEstCurrent))
                {
                    cmdSelect.ExecuteNonQuery();
                }
                // This runs before the SELECT so the HBDescr values read below have just been
                // copied from EFDescr. It applies to every EstItems row.
                string sqlUpd = "Update EstItems Set HBDescr = EFDescr ";
                using (SqlCeCommand cmdUpd = new SqlCeCommand(sqlUpd, GlobalClass.cnEstCurrent))
                {
                    cmdUpd.ExecuteNonQuery();
                }      
                int estID = GlobalClass.EstID;
                {
                    clsAddInsUpdEstMR obj1 = new clsAddInsUpdEstMR();
                    obj1.doCalcSumInAddIns();
                    obj1.updAddIns2Estimate();
                    string sqlReports = "";
                    if (GlobalClass.Abc)
                    {
                        sqlReports += "SELECT I.SLNoAbc SLNo, ";
                    }
                    else
                    {
                        sqlReports += "SELECT I.SLNo, ";
                    }
                    sqlReports += "N.EstID, N.EstName, N.EstDesc, ";
                    if (GlobalClass.b21btnITBP)
                    {
                        sqlReports += "Case I.SRItem When 0 Then 'N.S.' Else I.ItemID End ItemID, ";
                    }
                    else
                    {
                        sqlReports += "I.ItemId, ";
                    }
                    sqlReports += "HBDescr AS Descr, ";
                    sqlReports += "I.NUnit, I.EUnit, I.Qty, I.JustPrice, I.JustAmount, ";
                    sqlReports += "I.SortId, I.Special, I.GorI, I.Lead, I.LeadUnit, cast(I.Qty as nVarchar) cQty ";
                    sqlReports += "FROM EstItems AS I INNER JOIN EstNames AS N ON I.EstID = N.EstID ";
                    sqlReports += " Where inEst = 1";
                    if (GlobalClass.Order.Equals("P"))
                    {
                        sqlReports += " ORDER BY ItemNo, SortID";
                    }
                    else if (GlobalClass.Order.Equals("O"))
                    {
                        sqlReports += " ORDER BY ItemNo, ID";
                    }
                    else
                    {
                        sqlReports += " ORDER BY ItemNo, SortID, Occurs";
                    }
                    using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                    {
                        adReports.Fill(dsReports, "vDetEstMR");
                    }
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetDetMR1");
            }
            return dsReports;
        }
        /// <summary>
        /// Lists materials of the estimate from EstMaterials with Special at or below 0, so
        /// negative values are included as well as 0. They are sorted by Cat1, then Special, then
        /// MatID.
        /// </summary>
        public System.Data.DataSet GetEstMatRate()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlReports = "";
                sqlReports += "SELECT E.EstName, E.EstDesc, M.MatID, M.MatName, M.OriginalPrice, M.JustPrice, M.NUnit, M.Unit, M.Type, M.Special, M.ITEMIN, M.EstID ";
                sqlReports += "FROM  EstNames AS E INNER JOIN EstMaterials AS M ON E.EstID = M.EstID ";
                sqlReports += "Where Special <=0 ";
                sqlReports += "Order By Cat1, Special, MatID";
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vEstMat");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetEstMatRate");
            }
            return dsReports;
        }
        /// <summary>
        /// Justification statement for the current subID, read from the table named in
        /// GlobalClass.tableEstItems. It returns original and justified price and amount side by
        /// side. When blnForEstimate is true, only rows with CementItem = 1 are kept.
        /// </summary>
        public System.Data.DataSet GetEstJust(bool blnForEstimate)
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                int estID = GlobalClass.EstID;
                string sqlReports = "";
                if (GlobalClass.Abc)
                {
                    sqlReports += "SELECT I.SLNoAbc SLNo, ";
                }
                else
                {

                    sqlReports += "SELECT I.SLNo, ";
                }
                sqlReports += "N.EstID, N.EstName, N.EstDesc, I.ItemId, ";
                sqlReports += "I.EFDescr Descr, I.NUnit, I.EUnit, I.Qty, I.OriginalPrice, I.OriginalAmount, i.JustPrice, i.JustAmount, ";
                sqlReports += "I.SortId, I.Special, I.GorI, I.Lead, I.LeadUnit, I.HUnit ";
                sqlReports += "FROM " + GlobalClass.tableEstItems + " AS I INNER JOIN EstNames AS N ON I.EstID = N.EstID ";
                sqlReports += "Where I.SubId = " + GlobalClass.subID;
                if (blnForEstimate)
                {
                    // Leaving this clause out returns every row of the sub-estimate, including
                    // rows that are not CementItem rows.
                    sqlReports += " And CementItem = 1 ";
                }
                
                if (GlobalClass.Order.Equals("P"))
                {
                    sqlReports += " ORDER BY ItemNo, SortID";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    sqlReports += " ORDER BY ItemNo, ID";
                }
                else
                {
                    // The lowercase occurs refers to the same column as Occurs elsewhere. The
                    // database matches column names regardless of case.
                    sqlReports += " ORDER BY ItemNo, SortID, occurs";
                }
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vDetJustStmt");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetEstJust");
            }
            return dsReports;
        }
        /// <summary>
        /// Same columns as GetEstJust, but always from EstItems, for included items with GorI up to
        /// 50 and no subID filter. Here "P" and the default order are the same, with no Occurs key.
        /// </summary>
        public System.Data.DataSet GetEstJust1()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                int estID = GlobalClass.EstID;
                string sqlReports = "";
                if (GlobalClass.Abc)
                {
                    sqlReports += "SELECT I.SLNoAbc SLNo, ";
                }
                else
                {

                    sqlReports += "SELECT I.SLNo, ";
                }
                sqlReports += "N.EstID, N.EstName, N.EstDesc, I.ItemId, ";
                sqlReports += "I.EFDescr Descr, I.NUnit, I.EUnit, I.Qty, I.OriginalPrice, I.OriginalAmount, i.JustPrice, i.JustAmount, ";
                sqlReports += "I.SortId, I.Special, I.GorI, I.Lead, I.LeadUnit, I.HUnit ";
                sqlReports += "FROM EstItems AS I INNER JOIN EstNames AS N ON I.EstID = N.EstID ";
                sqlReports += " Where inEst = 1 And I.GorI <= 50 ";
                if (GlobalClass.Order.Equals("P"))
                {
                    sqlReports += " ORDER BY ItemNo, SortID";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    sqlReports += " ORDER BY ItemNo, ID";
                }
                else
                {
                    sqlReports += " ORDER BY ItemNo, SortID";
                }
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vDetJustStmt");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetEstJust");
            }
            return dsReports;
        }
        /// <summary>
        /// Material and labour list for the current subID, from the table named in
        /// GlobalClass.tableMaterials, sorted by Cat1, Special, MatID. When bill is true, rows with
        /// Special above 0 are dropped.
        /// </summary>
        public System.Data.DataSet GetEstMatLab(bool bill)
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlReports = "";
                // Qty is returned both as a number and, as cQty, as text of up to 25 characters,
                // so the report can print it unformatted.
                sqlReports += "SELECT  M.EstID, M.ITEMIN, M.MatID, M.MatName, M.Qty, cast(m.qty as nvarchar(25)) cQty, M.NUnit, M.Unit, M.OriginalPrice, M.Estimated, M.JustPrice, M.Type, ";
                sqlReports += "M.Justified, M.Special, E.EstName, E.EstDesc ";
                sqlReports += "FROM " + GlobalClass.tableMaterials + " AS M INNER JOIN ";
                sqlReports += "EstNames AS E ON M.EstID = E.EstID ";
                sqlReports += "Where M.SubID = " + GlobalClass.subID + " ";
                if (bill)
                {
                    sqlReports += " And Special <= 0 ";
                }
                sqlReports += " ORDER BY M.Cat1, M.Special, M.MatID";
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "DataTable1");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetEstMatLab");
            }
            return dsReports;
        }
        /// <summary>
        /// Materials of the current subID, each repeated for every item that uses it. It adds that
        /// item's quantity, hierarchy row and description. Optionally it is limited to one material
        /// taken from GlobalClass.ItemID.
        /// </summary>
        public System.Data.DataSet GetEstMatLabItem(bool bill)
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlReports = "";
                sqlReports += "SELECT  M.EstID, M.ITEMIN, M.MatID, M.MatName, M.Qty, cast(m.qty as nvarchar(25)) cQty, M.NUnit, M.Unit, M.OriginalPrice, M.Estimated, M.JustPrice, M.Type, ";
                sqlReports += "M.Justified, M.Special, E.EstName, E.EstDesc, I.ItemId, I.Qty IQty, cast(I.Qty  as nvarchar(25)) ciQty, H.HierID, F.EFDescr, H.SortID ";
                sqlReports += "FROM " + GlobalClass.tableMaterials + " AS M INNER JOIN EstNames AS E ON M.EstID = E.EstID LEFT JOIN " + GlobalClass.tableMatItems + " I On M.MatID = I.MatID ";
                // These INNER JOINs follow a LEFT JOIN on I. A material with no row in the
                // material-items table has a NULL I.ItemID, which fails them, so only materials
                // used by at least one item appear.
                sqlReports += "INNER JOIN " + GlobalClass.tableAnalHier + " As H On I.ItemID = H.ItemID ";
                sqlReports += "INNER JOIN " + GlobalClass.tableAnalItems + " As F On I.ItemID = F.ItemID ";
                sqlReports += "Where M.SubID = " + GlobalClass.subID;
                if (bill)
                {
                    sqlReports += " And Special <= 0 ";
                }
                // byMatID is worked out once and used both for the clause and for the parameter,
                // so the two stay in step. A null GlobalClass.ItemID makes Equals throw and ends
                // in the message box.
                bool byMatID = !GlobalClass.ItemID.Equals("");
                if (byMatID)
                {
                    sqlReports += " And M.MatID = @MatID ";
                }
                sqlReports += " ORDER BY M.Type, M.Special, M.MatID";
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    if (byMatID)
                    {
                        adReports.SelectCommand.Parameters.AddWithValue("@MatID", GlobalClass.ItemID);
                    }
                    adReports.Fill(dsReports, "DataTable1");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetEstMatLab");
            }
            return dsReports;
        }
        /// <summary>
        /// Starts from the non-special items (Special = 0) of the current subID and left-joins
        /// their material lines and material details. An item with no materials still appears once
        /// with empty material columns. The bill argument plays no part in the query, and there is
        /// no ORDER BY.
        /// </summary>
        public System.Data.DataSet GetEstMatLabMat(bool bill)
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlReports = "";
                sqlReports += "SELECT  I.EstID, I.ItemIn, I.SortID, I.ItemID, I.EFDescr, I.EUnit, M.MatID, M.Qty, cast(m.qty as nvarchar(25)) cQty, MM.MatName, MM.Unit, MM.NUnit, MM.OriginalPrice, MM.Estimated, MM.JustPrice, MM.Type, MM.Justified, E.EstName, E.EstDesc ";
                sqlReports += "From " + GlobalClass.tableEstItems + " I ";
                sqlReports += "Left Join " + GlobalClass.tableMatItems + " M On I.ItemId = M.ItemID ";
                sqlReports += "Left Join " + GlobalClass.tableMaterials + "  MM On M.MatID = MM.MatID ";
                sqlReports += "Left Join EstNames E On I.EstID = E.EstID ";
                sqlReports += "Where I.SubID = " + GlobalClass.subID;
                sqlReports += " And I.Special = 0";
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "DataTable1");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetEstMatLab");
            }
            return dsReports;
        }
        /// <summary>
        /// Same item-to-material listing as GetEstMatLabMat, but Estimated and Justified are worked
        /// out per line instead of read from the materials table. For example, Qty 2, OriginalPrice
        /// 300 and NUnit 10 give 2 * 300 / 10 = 60.
        /// </summary>
        public System.Data.DataSet GetEstMatLabMatP(bool bill)
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlReports = "";
                sqlReports += "SELECT  I.EstID, I.ItemIn, I.SortID, I.ItemID, I.EFDescr, I.EUnit, M.MatID, M.Qty Qty, ";
                sqlReports += "cast(m.Qty as nvarchar(25)) cQty, MM.MatName, MM.Unit, MM.NUnit, ";
                sqlReports += "MM.OriginalPrice, MM.JustPrice, ";
                // The multiplication happens before the division, as written from left to right. A
                // material with no matching row gives NULL here, not 0.
                sqlReports += "(M.Qty * MM.OriginalPrice/MM.NUnit) Estimated, ";
                sqlReports += "(M.Qty * MM.JustPrice/MM.NUnit) Justified, ";
                sqlReports += "MM.Type, E.EstName, E.EstDesc ";
                sqlReports += "From " + GlobalClass.tableEstItems + " I ";
                sqlReports += "Left Join " + GlobalClass.tableMatItems + " M On I.ItemId = M.ItemID ";
                sqlReports += "Left Join " + GlobalClass.tableMaterials + "  MM On M.MatID = MM.MatID ";
                sqlReports += "Left Join EstNames E On I.EstID = E.EstID ";
                sqlReports += "Where I.SubID = " + GlobalClass.subID;
                sqlReports += " And I.Special = 0";
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "DataTable1");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetEstMatLab");
            }
            return dsReports;
        }
        /// <summary>
        /// Lists every Tenderer row joined with its estimate for a comparison of quoted
        /// percentages. Name is renamed CompanyName, and the estimate's TotAftCI is exposed as
        /// GTotalRound, so the report's GTotalRound field shows the total after cost index.
        /// </summary>
        public System.Data.DataSet getCompPercRate()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlReports = "";
                sqlReports += "SELECT T.EstID,  T.Total, T.Perc, T.Enhance, T.Net, T.Name CompanyName, T.Address, T.Phone, T.ID, T.Rank, E.EstName, E.EstDesc, E.TotAftCI GTotalRound ";
                sqlReports += "FROM Tenderer AS T INNER JOIN EstNames AS E ON T.EstID = E.EstID";
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vCompPercRate");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "getCompPercRate");
            }
            return dsReports;
        }
        /// <summary>
        /// Analysis hierarchy of the current subID, from the tables named in
        /// GlobalClass.tableAnalHier and tableAnalItems, matched on hierid = itemid, Occurs and
        /// subid. A non-empty forSlNo limits the rows to that serial number. Otherwise
        /// PrintCarrAnal picks levels from 6 upward or levels below 6.
        /// </summary>
        public System.Data.DataSet GetEstAnalHier(string forSlNo)
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlHier = "";
                sqlHier += "select H.DBID, h.itemid, h.sortid, h.hierid, i.efdescr, ";
                if (GlobalClass.Abc)
                {
                    sqlHier += "h.SLNoAbc SLNo, ";
                }
                else
                {
                    sqlHier += "h.SLNo, ";
                }
                sqlHier += "h.analysislevel, h.subid, h.occurs ";
                sqlHier += "from " + GlobalClass.tableAnalHier + " h inner join " + GlobalClass.tableAnalItems + " i On h.hierid = i.itemid And h.Occurs = i.Occurs And h.subid = i.subid ";
                sqlHier += " Where h.SubID = @SubID ";
                // The branches form an else-if chain. When forSlNo is given, the AnalysisLevel
                // filter is not applied, so rows of every level for that serial number come back.
                // A null forSlNo makes Equals throw and ends in the catch.
                if (!forSlNo.Equals(string.Empty))
                {
                    sqlHier += " And SLNo = @SlNo ";
                }
                else if (GlobalClass.PrintCarrAnal)
                {
                    // Level 6 itself goes with PrintCarrAnal true. For example, level 5 appears
                    // only when it is false and level 6 only when it is true.
                    sqlHier += " And AnalysisLevel >= 6";
                }
                else
                {
                    sqlHier += " And AnalysisLevel < 6";
                }
                sqlHier += " Order By h.analysislevel, h.DBID, h.hierid ";                
                // The command is built by hand, not through an adapter's SelectCommand. The
                // adapter below wraps it, and Fill opens the connection if needed.
                SqlCeCommand cmd = new SqlCeCommand(sqlHier, GlobalClass.cnEstCurrent);
                cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                if (!forSlNo.Equals(string.Empty))
                {
                    cmd.Parameters.AddWithValue("@SlNo", forSlNo);
                }
                SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
                da.Fill(dsReports, "EstAnalHier");
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetEstAnalHier");
            }
            return dsReports;
        }
        /// <summary>
        /// Analysis lines of the current subID that have a MatDesc, from the table named in
        /// GlobalClass.tableAnalysis. There is no ORDER BY. Every row carries the current DSR as a
        /// constant DBID column.
        /// </summary>
        public System.Data.DataSet GetEstAnalysis(string forSlNo)
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlAnal = null;
                // DSR is placed between quotes as literal text, so each row records which master
                // set was in use, under the name DBID.
                sqlAnal = "SELECT '" + GlobalClass.DSR + "' DBID, EstID, ItemId, Occurs, MatId, MatDesc, Price, NUnit, QUnit, Qty, cQty, PUnit, Total, ITEMIN, SrNo, SubID, SortId, OffSetNo, RType ";
                sqlAnal += "from " + GlobalClass.tableAnalysis + " Where SubID = @SubID And MatDesc Is Not Null ";
                if (!forSlNo.Equals(string.Empty))
                {
                    sqlAnal += " And SLNo = @SlNo ";
                }
                // Unlike GetEstAnalHier this is a separate if, not an else-if. With forSlNo given,
                // the SLNo filter and the AnalysisLevel filter both apply.
                if (GlobalClass.PrintCarrAnal)
                {
                    sqlAnal += " And AnalysisLevel >= 6";
                }
                else
                {
                    sqlAnal += " And AnalysisLevel < 6";
                }
                SqlCeCommand cmd = new SqlCeCommand(sqlAnal, GlobalClass.cnEstCurrent);
                cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                if (!forSlNo.Equals(string.Empty))
                {
                    cmd.Parameters.AddWithValue("@SlNo", forSlNo);
                }
                SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
                da.Fill(dsReports, "vEstAnalysis");
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetEstAnalysis");
            }
            return dsReports;
        }
        /// <summary>
        /// Included items flagged CementItem = 1, with cement and bitumen content worked out per
        /// item. Results are sorted by GlobalClass.Order into "vBitumen".
        /// </summary>
        public System.Data.DataSet GetBitumen()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                int estID = GlobalClass.EstID;
                string sqlReports = "";
                if (GlobalClass.Abc)
                {
                    sqlReports += "SELECT I.SLNoAbc SLNo, ";
                }
                else
                {
                    sqlReports += "SELECT I.SLNo, ";
                }
                // cQty is Qty * Cement / NUnit, so Qty 50, Cement 4 and NUnit 10 give 20. The
                // result, like Cement itself, is cast to text, so the report receives strings
                // rather than numbers.
                sqlReports += "N.EstID, N.EstName, N.EstDesc, I.ItemId, I.EFDescr Descr, I.NUnit, I.EUnit, I.Qty, I.OriginalPrice, I.OriginalAmount, I.SortId, I.Special, I.GorI, Cast(I.Cement As nVarChar) Cement, Cast(I.Qty * I.Cement / I.NUnit As nVarChar) cQty, ";
                // bQty uses the same formula with Bitumen in place of Cement. A NULL in any
                // operand gives NULL.
                sqlReports += "Cast(I.Bitumen As nVarChar) Bitumen, Cast((I.Qty * I.Bitumen / I.NUnit) AS nVarChar) bQty, I.GroupId ";
                sqlReports += "FROM EstItems AS I INNER JOIN ";
                sqlReports += "EstNames AS N ON I.EstID = N.EstID ";
                sqlReports += " Where inEst = 1 And CementItem = 1 ";
                if (GlobalClass.Order.Equals("P"))
                {
                    sqlReports += " ORDER BY ItemNo, SortID";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    sqlReports += " ORDER BY ItemNo, ID";
                }
                else
                {
                    sqlReports += " ORDER BY ItemNo, SortID, Occurs";
                }
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vBitumen");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetBitumen");
            }
            return dsReports;
        }

        /// <summary>
        /// Extra items of the current subID from ExtraItems with GorI above 1, so GorI 0 and 1 are
        /// left out. They come with agreed price and amount and the tender, tenderer and agreement
        /// fields of the estimate.
        /// </summary>
        public System.Data.DataSet GetExtraC()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                int estID = GlobalClass.EstID;
                string sqlReports = "";
                if (GlobalClass.Abc)
                {
                    sqlReports += "SELECT I.SLNoAbc SLNo, ";
                }
                else
                {
                    sqlReports += "SELECT I.SLNo, ";
                }
                sqlReports += "N.EstID, N.EstName, N.EstDesc, I.ItemId, I.EFDescr Descr, I.NUnit, I.EUnit, I.Qty, I.AgreedPrice, I.AgreedAmount, I.SortId, I.Special, I.GorI, N.TenderNo, I.SubID, N.Tenderer, N.AgreeNo, I.HBDescr ";
                sqlReports += "FROM ExtraItems AS I INNER JOIN EstNames AS N ON I.EstID = N.EstID ";
                sqlReports += "Where I.SubId = " + GlobalClass.subID;
                sqlReports += " And GorI > 1 ";
                if (GlobalClass.Order.Equals("P"))
                {
                    sqlReports += " ORDER BY ItemNo, SortID";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    sqlReports += " ORDER BY ItemNo, ID";
                }
                else
                {
                    sqlReports += " ORDER BY ItemNo, SortID, Occurs";
                }
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "vExtra");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetExtraC");
            }
            return dsReports;
        }
        /// <summary>
        /// Lists type-4 materials from Materials+DSR shaped like hierarchy rows. MatID fills
        /// ItemId, Hierid and SortId, MatName becomes efdescr, and GroupID is the constant 1. The
        /// result thus has GetMastHier's column names and the same table name, "AnalHier". A
        /// non-empty forItemID limits it to that MatID.
        /// </summary>
        public System.Data.DataSet GetMastHierMat(string forItemID)
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlHier = "";
                sqlHier += "Select MatID ItemId, MatID Hierid, MatID SortId, MatName efdescr, 1 GroupID ";
                sqlHier += "from  Materials" + GlobalClass.DSR;
                sqlHier += " Where Type = 4 ";
                // This clause begins with And because the Type = 4 condition is always present.
                // The trailing space keeps the following Order By separate.
                if (!forItemID.Equals(string.Empty))
                {
                    sqlHier += " And MatID = @ItemID ";
                }
                sqlHier += "Order By Matid";
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlHier, GlobalClass.cnsMaster))
                {
                    if (!forItemID.Equals(string.Empty))
                    {
                        adReports.SelectCommand.Parameters.AddWithValue("@ItemID", forItemID);
                    }
                    adReports.Fill(dsReports, "AnalHier");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetMastHierMat");
            }
            return dsReports;
        }
        /// <summary>
        /// Master analysis hierarchy: ItemHier+DSR rows joined to Items+DSR, where each row's
        /// Hierid is looked up as an ItemID to get its description and GroupID. A non-empty
        /// forItemID limits it to one parent ItemID, and rows are sorted by sortid then Hierid.
        /// </summary>
        public System.Data.DataSet GetMastHier(string forItemID)
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlHier = "";
                sqlHier += "Select H.itemid, H.Hierid, H.sortid, I.efdescr, I.GroupID ";
                sqlHier += "from  ItemHier" + GlobalClass.DSR + " H inner join Items" + GlobalClass.DSR + " I On h.hierid = i.itemid ";
                // This is the only WHERE in the query, so it starts with Where. With no filter,
                // the Order By follows the join text directly after its trailing space.
                if (!forItemID.Equals(string.Empty))
                {
                    sqlHier += " Where H.ItemID = @ItemID ";
                }
                sqlHier += "Order By h.sortid, H.Hierid";
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlHier, GlobalClass.cnsMaster))
                {
                    if (!forItemID.Equals(string.Empty))
                    {
                        adReports.SelectCommand.Parameters.AddWithValue("@ItemID", forItemID);
                    }
                    adReports.Fill(dsReports, "AnalHier");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetMastHier");
            }
            return dsReports;
        }
        /// <summary>
        /// Master analysis lines from Analysis+DSR that have a MatDesc, sorted by ItemID then SrNo.
        /// They are optionally limited to one ItemID. Qty is also returned as text in cQty.
        /// </summary>
        public System.Data.DataSet GetMastAnal(string forItemID)
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlAnal = "";
                sqlAnal += "SELECT ItemId, MatId, MatDesc, Price, NUnit, QUnit, Qty, cast(qty as nvarchar(25)) cQty, PUnit, Total, SrNo, SortId, OffSetNo ";
                sqlAnal += "from Analysis" + GlobalClass.DSR;
                if (!forItemID.Equals(string.Empty))
                {
                    sqlAnal += " Where ItemID = @ItemID And MatDesc Is Not Null ";
                }
                else
                {
                    sqlAnal += " Where MatDesc Is Not Null ";
                }
                sqlAnal += "Order By ItemID, SrNo";
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlAnal, GlobalClass.cnsMaster))
                {
                    if (!forItemID.Equals(string.Empty))
                    {
                        adReports.SelectCommand.Parameters.AddWithValue("@ItemID", forItemID);
                    }
                    adReports.Fill(dsReports, "Analysis");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "GetMastAnal");
            }
            return dsReports;
        }
        /// <summary>
        /// Completion certificate: each ComplCert name and value pair with the estimate's EstDesc,
        /// exposed under the name EstName, into "DataTable1".
        /// </summary>
        public System.Data.DataSet getpClearCert()
        {
            System.Data.DataSet dsReports = new System.Data.DataSet();
            try
            {
                string sqlReports = "SELECT E.EstDesc EstName, C.hName, C.hData FROM ComplCert AS C INNER JOIN EstNames AS E ON C.EstID = E.EstID";
                using (SqlCeDataAdapter adReports = new SqlCeDataAdapter(sqlReports, GlobalClass.cnEstCurrent))
                {
                    adReports.Fill(dsReports, "DataTable1");
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "getpClearCert");
            }
            return dsReports;
        }
    }
}
