/*
 * Rebuilds the scratch table Meas4Print for printing measurements and reads it back for a report.
 * doCopyMeas4Print makes sure the table exists and empties it. It then fills it in two passes: one
 * header row per measured item of the current sub-estimate, and one detail row per measurement
 * line of the chosen ItemIN. GetMeasure reads the whole table, joined to EstNames, in print order.
 * Both need GlobalClass.cnEstCurrent open and GlobalClass.subID set, and GetMeasure sees only what
 * the last doCopyMeas4Print call wrote.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Microsoft.Office.Interop.Word;

namespace Esta14
{
    class c1MeasMerge
    {
        /// <summary>
        /// Every call replaces the table's contents, so the rows left afterwards belong only to the
        /// latest ItemIN and sub-estimate.
        /// </summary>
        public void doCopyMeas4Print(int ItemIN)
        { 
           // Runs before the DELETE so that the DELETE and both INSERTs find the table even on a
           // database that never had it.
           CreaTab();

            string s1;
            s1 = "";

            // Delete Table

            s1 = "Delete Meas4Print";

            using (SqlCeCommand cmd = new SqlCeCommand(s1, GlobalClass.cnEstCurrent))
            {cmd.ExecuteNonQuery();}
            
            // Header rows come from every item flagged for measurement and not special, with no
            // ItemIN filter. Num, L, B, H, W and Qty stay NULL and SNO takes its default of 0. In
            // GetMeasure's order a header therefore sorts ahead of those of its detail rows whose
            // SNO is above 0.
            s1 = "";
            s1 = s1 + "Insert Into Meas4Print(SLNo, SLNoAbc, MeasQ, MeasQR, DBID, EstID, ItemId, Descr, NUnit, EUnit, SortId, GorI, ItemIN, Occurs) ";
            s1 = s1 + "SELECT SLNo, SLNoAbc, MeasQ, MeasQR, ItemNo DBID, EstID, ItemId, EFDescr AS Descr, NUnit, EUnit, SortId, GorI, ";
            s1 = s1 + "ItemIN, Occurs FROM " + GlobalClass.tableEstItems + " ";
            s1 = s1 + "WHERE SubID = @SubID And MeasurYN = 1 And Special = 0  ";

            using (SqlCeCommand cmd = new SqlCeCommand(s1, GlobalClass.cnEstCurrent))
            {
                cmd.Parameters.AddWithValue("@SubID", GlobalClass.subID);
                cmd.ExecuteNonQuery();
            }

            // Detail rows pair each EstItemsQM line with its item on ItemID, Occurs and SubID.
            // They carry the item's codes and units, plus the line's own description, dimensions
            // and quantity. SNO fills both SLNo and SLNoAbc, so detail rows are numbered by line
            // rather than by item.
            s1 = "";
            s1 = s1 + "Insert Into Meas4Print(SLNo, SLNoAbc, ";
            s1 = s1 + "MeasQ, MeasQR, DBID, EstID, Descr, NUnit, EUnit, Qty, SortId, GorI, ItemIN, ";
            s1 = s1 + "Num, L, B, H, W, SNO, NumDet, DT, Occurs) ";
            s1 = s1 + "SELECT M.SNO, M.SNO, ";
            s1 = s1 + "I.MeasQ, I.MeasQR, I.ItemNo DBID, I.EstID, M.Descr AS Descr, I.NUnit, I.EUnit, M.Qty, I.SortId, I.GorI, I.ItemIN,  ";
            s1 = s1 + "M.Num, M.L, M.B, M.H, M.W, M.SNO, M.NumDet, DT, I.Occurs FROM " + GlobalClass.tableEstItems + " ";
            s1 = s1 + "AS I left JOIN EstItemsQM As M On I.ItemID = M.ItemID And I.Occurs = M.Occurs And I.SubId = M.SubID ";
            s1 = s1 + "WHERE M.SubID = @SubID And M.ItemIN = @ItemIN";

            using (SqlCeCommand cmd = new SqlCeCommand(s1, GlobalClass.cnEstCurrent))
            {
                cmd.Parameters.AddWithValue("@SubID", GlobalClass.subID);
                cmd.Parameters.AddWithValue("@ItemIN", ItemIN);
                cmd.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// Returns a DataSet whose table DataTable1 holds every Meas4Print row whose EstID has a
        /// match in EstNames. On any failure the error is shown in a message box and the DataSet
        /// comes back without that table.
        /// </summary>
        public DataSet GetMeasure(int ItemIN)
        {
            DataSet ds = new DataSet();

            try
            {
                int EstIDNow = GlobalClass.EstID;
                string cmdText;

                cmdText = "";
                // With GlobalClass.Abc set, the alternate serial SLNoAbc is returned under the
                // name SLNo, so the report reads one column either way.
                if (GlobalClass.Abc)
                {
                    cmdText = cmdText + "SELECT M.SLNoAbc SLNo, ";
                }
                else
                {
                    cmdText = cmdText + "SELECT M.SLNo, ";
                }
                // Num, L, B, H, W and a copy of Qty come back as text, while Qty itself stays
                // numeric; Special is the constant 0 on every row.
                cmdText = cmdText + "M.MeasQ, M.MeasQR, M.DBID, N.EstID, N.EstName, N.EstDesc, M.ItemId, M.Descr, M.NUnit, M.EUnit, M.Qty, M.SortId, 0 Special, M.GorI, Cast(M.Num As nVarChar) Num, Cast(M.L As nVarChar) L, Cast(M.B As nVarChar) B, Cast(M.H As nVarChar) H, Cast(M.W As nVarChar) W, Cast(M.Qty As nVarChar) Qty1, M.ItemIN, M.NumDet, M.Occurs FROM Meas4Print AS M INNER JOIN EstNames AS N ON M.EstID = N.EstID ";         
                cmdText = cmdText + " ORDER BY M.DBID, M.SortID, Occurs, M.SNo";

                // Only DataTable1
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmdText, GlobalClass.cnEstCurrent))
                { da.Fill(ds, "DataTable1");}

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "GetMeasure");
            }
           
            return ds;
        }

        /// <summary>
        /// Creates Meas4Print and then its primary key on ID. Each statement's exception is
        /// swallowed, which lets this run on every call: if the table or key already exists, the
        /// error is ignored and the table is left as it is. The braces after the first catch are a
        /// plain block, so the key step always runs.
        /// </summary>
        private void CreaTab()
        {
            string cmdText; cmdText = "";
            cmdText = cmdText + "CREATE TABLE [Meas4Print] (";
            cmdText = cmdText + " [ID] int NOT NULL  IDENTITY (1,1)";
            cmdText = cmdText + ", [ItemId] nvarchar(25) NULL";
            cmdText = cmdText + ", [Descr] ntext NULL";
            cmdText = cmdText + ", [EUnit] nvarchar(150) NULL";
            cmdText = cmdText + ", [NUnit] int NULL";
            cmdText = cmdText + ", [GorI] nvarchar(2) NULL";
            cmdText = cmdText + ", [SortId] nvarchar(25) NULL";
            cmdText = cmdText + ", [SRItem] bit NULL DEFAULT 0";
            cmdText = cmdText + ", [LeadUnit] nvarchar(5) NULL";
            cmdText = cmdText + ", [LeadType] float NULL";
            cmdText = cmdText + ", [Qty] float NULL";
            cmdText = cmdText + ", [PQty] nvarchar(15) NULL";
            cmdText = cmdText + ", [MeasurYN] bit NULL DEFAULT 0";
            cmdText = cmdText + ", [SLNo] nvarchar(20) NULL";
            cmdText = cmdText + ", [Lead] float NULL";
            cmdText = cmdText + ", [DBID] int NULL";
            cmdText = cmdText + ", [Occurs] int NOT NULL DEFAULT 1";
            cmdText = cmdText + ", [EstID] tinyint NOT NULL DEFAULT 1";
            cmdText = cmdText + ", [SubID] tinyint NULL DEFAULT 1";
            cmdText = cmdText + ", [ItemIn] smallint NOT NULL DEFAULT 1";
            cmdText = cmdText + ", [SLNoAbc] nvarchar(20) NULL";
            cmdText = cmdText + ", [MeasQ] nvarchar(15) NULL";
            cmdText = cmdText + ", [MeasQR] nvarchar(15) NULL";
            cmdText = cmdText + ", [Num] float NULL";
            cmdText = cmdText + ", [L] float NULL";
            cmdText = cmdText + ", [B] float NULL";
            cmdText = cmdText + ", [H] float NULL";
            cmdText = cmdText + ", [QtyM] float NULL";
            cmdText = cmdText + ", [W] float NULL";
            cmdText = cmdText + ", [SNO] smallint NOT NULL DEFAULT 0";
            cmdText = cmdText + ", [NumDet] nvarchar(150) NULL";
            cmdText = cmdText + ", [DT] int NULL";
            cmdText = cmdText + ")";
            try
            {
                using (SqlCeCommand cmd = new SqlCeCommand(cmdText, GlobalClass.cnEstCurrent))
                { cmd.ExecuteNonQuery(); }
            }
            catch (Exception) { }
            {
                cmdText = "ALTER TABLE [Meas4Print] ADD CONSTRAINT [PK__Meas4Print__0000000000001BF9] PRIMARY KEY ([ID])";
                try
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(cmdText, GlobalClass.cnEstCurrent))
                    {cmd.ExecuteNonQuery();}
                }
                catch (Exception) { }
            }
        }
    }
}
