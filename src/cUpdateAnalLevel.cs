/*
 * Recomputes AnalysisLevel for every row of the Analysis table whose name ends in GlobalClass.DSR.
 * All rows are first reset to 1. Levels 2 to 5 are then found one layer at a time through the
 * scratch tables L2 to L5, each layer built from the rows set in the layer before, so the
 * statements must run in the order written. Three final updates then overwrite the level with 6, 7
 * or 8 for fixed sets of items.
 */
using System;
using System.Linq;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class cUpdateAnalLevel
    {
        /// <summary>
        /// The caller owns cn and must pass it open; it is used for every statement and is not
        /// closed here. On any failure a message box appears, and the statements that already ran
        /// stay applied.
        /// </summary>
        public void updateAnalLevel(SqlCeConnection cn)
        {
            try
            {
                //make all itemId's analysisLevel 1
                string yr = GlobalClass.DSR;
                String str = "";
                SqlCeCommand cmdTmpYr = new SqlCeCommand();
                cmdTmpYr.Connection = cn;

                // The scratch tables are emptied first so that IDs from an earlier run cannot leak
                // into this run's levels.
                cmdTmpYr.CommandText = "Delete L2";
                cmdTmpYr.ExecuteNonQuery();

                cmdTmpYr.CommandText = "Delete L3";
                cmdTmpYr.ExecuteNonQuery();

                cmdTmpYr.CommandText = "Delete L4";
                cmdTmpYr.ExecuteNonQuery();

                cmdTmpYr.CommandText = "Delete L5";
                cmdTmpYr.ExecuteNonQuery();

                // Table names are built from DSR, so a DSR of "C2023" targets AnalysisC2023 and
                // materialsC2023.
                str = "Update Analysis" + yr + " Set AnalysisLevel = 1 ";
                cmdTmpYr.CommandText = str;
                cmdTmpYr.ExecuteNonQuery();

                //level 2
                str = "Insert Into L2 select distinct matid from Analysis" + yr + " where OffSetNo in (20, 21, 58)";
                // L2 holds each MatId used by any row with OffSetNo 20, 21 or 58, and items with
                // those IDs then get level 2. For example, if item A has such a row with MatId B,
                // B becomes level 2.
                cmdTmpYr.CommandText = str;
                cmdTmpYr.ExecuteNonQuery();

                str = "Update Analysis" + yr + " set AnalysisLevel=2 Where ItemId in (Select MatId from L2)";
                cmdTmpYr.CommandText = str;
                cmdTmpYr.ExecuteNonQuery();

                //level 3
                str = "Insert Into L3 select distinct matid from Analysis" + yr +
                      "  where AnalysisLevel=2 And OffSetNo in (20, 21, 58)";
                // Only rows already at level 2 feed L3, so if B in turn has such a row with MatId
                // C, C becomes level 3.
                cmdTmpYr.CommandText = str;
                cmdTmpYr.ExecuteNonQuery();

                str = "Update Analysis" + yr + " set AnalysisLevel=3 Where ItemId in (Select MatId from L3)";
                cmdTmpYr.CommandText = str;
                cmdTmpYr.ExecuteNonQuery();

                //level 4
                str = "Insert Into L4 select distinct matid from Analysis" + yr +
                      "  where AnalysisLevel=3 And OffSetNo in (20, 21, 58)";
                cmdTmpYr.CommandText = str;
                cmdTmpYr.ExecuteNonQuery();

                str = "Update Analysis" + yr + "  set AnalysisLevel=4 Where ItemId in (Select MatId from L4)";
                cmdTmpYr.CommandText = str;
                cmdTmpYr.ExecuteNonQuery();

                //level 5
                str = "Insert Into L5 select distinct matid from Analysis" + yr +
                      "  where AnalysisLevel=4 And OffSetNo in (20, 21, 58)";
                cmdTmpYr.CommandText = str;
                cmdTmpYr.ExecuteNonQuery();

                str = "Update Analysis" + yr + " set AnalysisLevel=5 Where ItemId in (Select MatId from L5)";
                cmdTmpYr.CommandText = str;
                cmdTmpYr.ExecuteNonQuery();

                // This runs after the chain, so materials of type 4 get level 6 whatever level the
                // chain gave them.
                cmdTmpYr.CommandText = "Update Analysis" + yr + " Set AnalysisLevel = 6 Where ItemID In (Select MatID from materials" + yr + "  where type = 4)";
                cmdTmpYr.ExecuteNonQuery();

                cmdTmpYr.CommandText = "Update Analysis" + yr + " Set AnalysisLevel = 7 Where ItemID In ('1.1.X', '1.1.Y', '1.1.Z', '1.2.A', '1.2.B', '1.2.C', '1.2.D')";
                cmdTmpYr.ExecuteNonQuery();

                // The last update wins: an ID in this list ends at level 8 even if an earlier step
                // matched it.
                cmdTmpYr.CommandText = "Update Analysis" + yr + " Set AnalysisLevel = 8 Where ItemID In ('1.1.A', '1.1.B', '1.1.C', '1.1.D', '1.1.E', '1.1.F', '1.1.G', '1.1.H')";
                cmdTmpYr.ExecuteNonQuery();

                cmdTmpYr.Dispose();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "updateAnalLevel"); }
        }

    }
}
