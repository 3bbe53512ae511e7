/*
 * Exports the current estimate to Excel bill-of-quantities sheets and builds the estimate query.
 * Each export method loads rows through cReport.GetDetEst and opens a workbook that sits beside
 * the executable. It writes the work name and uses sheet rows 13 and 14 as formats. Each row with
 * GorI from 1 to 5 gets a new sheet row from row 15 down, formatted from row 14 for GorI 5 and
 * from row 13 otherwise, then filled. The format rows are deleted and Excel is left open under
 * user control. GetDetEst runs the estimate-item query on GlobalClass.cnEstCurrent.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;    // For Excel
using WORD = Microsoft.Office.Interop.Word;

namespace Esta14
{
  class clsExcelLANVIDOR2020
  {
    #region Excel %Rate
    /// <summary>
    /// Fills percBOQ2020.xls and writes BA and BB totals in the row below the last item.
    /// </summary>
    public void xlBOQPercRate()
    {
      Excel.Application MyExcel;
      Excel.Workbook oBook;
      Excel.Worksheet oSheet;
      // Missing.Value is passed for every optional Open argument so Excel applies its defaults.
      object Nothing = System.Reflection.Missing.Value;

      Excel.Range oRange1, oRange2, oRange;
      System.Data.DataSet dsDetEst = new System.Data.DataSet();
      cReport objcReport = new cReport();
      // This runs before the try block, so a failure while loading the data or reading the first
      // table is not caught by the handler below.
      dsDetEst = objcReport.GetDetEst();
      System.Data.DataTable dt_DetEst = new System.Data.DataTable();

      dt_DetEst = dsDetEst.Tables[0];

      string WI, ID, newData1;
      int Row;
      string sSL;
      double DQty, EUnit, nQty;
      string sLead, sLeadUnit, sQty, sRate;
      byte GorI;
      string MsgX;

      try
      {
        MyExcel = new Excel.Application();
        MyExcel.Visible = true;
        string applicationPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        string xlFile3 = applicationPath + @"\percBOQ2020.xls";
        oBook = MyExcel.Workbooks.Open(xlFile3,
                     Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing);
        oSheet = (Excel.Worksheet)oBook.ActiveSheet;
        oSheet.Cells[5, 1] = "Name of Work : " + GlobalClass.NameOfWork;

        // Row 13 is the format for ordinary items and row 14 the format for lead items. Both are
        // copied into new rows and deleted only at the end.
        oRange1 = oSheet.get_Range("A13", "BC13");
        oRange2 = oSheet.get_Range("A14", "BC14");
        // Items go in from row 15, below both format rows, so an insert never overwrites a format
        // row.
        Row = 15;
        newData1 = "";
        DQty = 0;
        nQty = 0;
        sLead = "";
        sLeadUnit = "";
        sQty = "";
        sRate = "";
        foreach (System.Data.DataRow dr in dt_DetEst.Rows)
        {
          // A DBNull GorI, or one outside 0 to 255, makes Convert.ToByte throw and ends the export
          // in the catch block. Values of 0, or from 6 up, are skipped.
          GorI = System.Convert.ToByte((dr["GorI"]));
          if (!(GorI >= 1) || !(GorI <= 5))
            continue;

          sSL = dr["SLNo"].ToString();
          ID = dr["ItemId"].ToString();
          WI = dr["Descr"].ToString();

          if (GorI.Equals(5))    //Lead
          {
            // Lead text is added to the description only when Lead is not null or empty. A null
            // LeadUnit adds an empty part.
            sLead = dr["Lead"].Equals(System.DBNull.Value) ? "" : dr["Lead"].ToString();
            sLeadUnit = dr["LeadUnit"].Equals(System.DBNull.Value) ? "" : dr["LeadUnit"].ToString();
            if ((sLead).Equals(""))
              WI = (dr["Descr"].ToString());
            else
              WI = (dr["Descr"].ToString()) + " Lead - " + sLead + " " + sLeadUnit;

            // The quantity is shown per NUnit. For example, Qty 250 with NUnit 100 gives 2.5, and
            // sQty becomes "100 " followed by EUnit. With NUnit 1 both pass through unchanged.
            DQty = System.Convert.ToDouble(dr["Qty"]);
            EUnit = System.Convert.ToDouble(dr["NUnit"]);
            if (EUnit.Equals(1))
              nQty = DQty;
            else
              nQty = DQty / EUnit;
            if (dr["NUnit"].ToString().Equals("1"))
              sQty = dr["EUnit"].ToString();
            else
              sQty = dr["NUnit"].ToString() + " " + dr["EUnit"].ToString();
            sRate = (dr["OriginalPrice"].ToString());
          }

          //-- Insert Item after Explosion line
          newData1 = Row.ToString();
          // newData1 keeps the last written row number as text, and after the loop it sets the end
          // of the total formulas.
          oRange = oSheet.get_Range("A" + newData1, "BC" + newData1);
          // The insert pushes existing rows down and takes formatting from above. The range is
          // then fetched again by row number so the copy lands in the new row.
          oRange.Insert(Excel.XlInsertShiftDirection.xlShiftDown, Excel.XlInsertFormatOrigin.xlFormatFromLeftOrAbove);
          oRange = oSheet.get_Range("A" + newData1, "BC" + newData1);
          if (GorI.Equals(5))
            oRange2.Copy(oRange);
          else
            oRange1.Copy(oRange);

          oSheet.Cells[Row, 1] = sSL;
          oSheet.Cells[Row, 2] = WI;
          oSheet.Cells[Row, 3] = ID;
          // Quantity, unit and rate are written only for lead rows. The lead variables are set
          // only in the GorI 5 branch, so values from an earlier row are never written here.
          if (GorI.Equals(5))  //Lead
          {
            oSheet.Cells[Row, 4] = nQty;
            oSheet.Cells[Row, 5] = sQty;
            oSheet.Cells[Row, 6] = sRate;
          }
          Row++;
        }
        // Columns 53 and 54 are BA and BB. With three items written to rows 15 to 17, Row is 18
        // and the cells get =Sum(BA14:BA17) and =Sum(BB14:BB17).
        oSheet.Cells[Row, 53] = "=Sum(BA14:BA" + newData1 + ")";
        oSheet.Cells[Row, 54] = "=Sum(BB14:BB" + newData1 + ")";

        // The format rows are removed only after every copy is made; deleting them earlier would
        // leave nothing to copy from.
        oRange1.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
        oRange2.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);

        MyExcel.Visible = true;
        // UserControl leaves Excel running for the user once the automation ends.
        MyExcel.UserControl = true;
      }

      catch (Exception e)
      {
        MsgX = "Error: ";
        // The message joins the exception text with its Source.
        MsgX += e.Message; MsgX += " Line: "; MsgX += e.Source;
        MessageBox.Show(MsgX, "Error");
      }
    }
    #endregion

    #region Excel Item Rate XXX
    /// <summary>
    /// Runs the same item loop as xlBOQPercRate on ItemBOQ2020.xls but writes no totals. It then
    /// appends three closing rows copied from the formats of sheet rows 15, 16 and 17.
    /// </summary>
    public void xlBOQItemRateXXX()
    {
      Excel.Application MyExcel;
      Excel.Workbook oBook;
      Excel.Worksheet oSheet;
      object Nothing = System.Reflection.Missing.Value;

      Excel.Range oRange1, oRange2, oRange3, oRange4, oRange5, oRange;
      System.Data.DataSet dsDetEst = new System.Data.DataSet();
      cReport objcReport = new cReport();
      dsDetEst = objcReport.GetDetEst();
      System.Data.DataTable dt_DetEst = new System.Data.DataTable();

      dt_DetEst = dsDetEst.Tables[0];

      string WI, ID, newData1;
      int Row;
      string sSL;
      double DQty, EUnit, nQty;
      string sLead, sLeadUnit, sQty, sRate;
      byte GorI;
      string MsgX;

      try
      {
        MyExcel = new Excel.Application();
        MyExcel.Visible = true;
        string applicationPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        string xlFile3 = applicationPath + @"\ItemBOQ2020.xls";
        oBook = MyExcel.Workbooks.Open(xlFile3,
                     Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing);
        oSheet = (Excel.Worksheet)oBook.ActiveSheet;
        oSheet.Cells[5, 1] = "Name of Work : " + GlobalClass.NameOfWork;

        oRange1 = oSheet.get_Range("A13", "BC13");
        oRange2 = oSheet.get_Range("A14", "BC14");
        oRange3 = oSheet.get_Range("A15", "BC15");

        // Item inserts at row 15 push these closing formats below the items.
        oRange4 = oSheet.get_Range("A16", "BC16");
        oRange5 = oSheet.get_Range("A17", "BC17");

        Row = 15;
        newData1 = "";
        DQty = 0;
        nQty = 0;
        sLead = "";
        sLeadUnit = "";
        sQty = "";
        sRate = "";
        foreach (System.Data.DataRow dr in dt_DetEst.Rows)
        {
          GorI = System.Convert.ToByte((dr["GorI"]));
          if (!(GorI >= 1) || !(GorI <= 5))
            continue;

          sSL = dr["SLNo"].ToString();
          ID = dr["ItemId"].ToString();
          WI = dr["Descr"].ToString();

          if (GorI.Equals(5))    //Lead
          {
            sLead = dr["Lead"].Equals(System.DBNull.Value) ? "" : dr["Lead"].ToString();
            sLeadUnit = dr["LeadUnit"].Equals(System.DBNull.Value) ? "" : dr["LeadUnit"].ToString();
            if ((sLead).Equals(""))
              WI = (dr["Descr"].ToString());
            else
              WI = (dr["Descr"].ToString()) + " Lead - " + sLead + " " + sLeadUnit;

            DQty = System.Convert.ToDouble(dr["Qty"]);
            EUnit = System.Convert.ToDouble(dr["NUnit"]);
            if (EUnit.Equals(1))
              nQty = DQty;
            else
              nQty = DQty / EUnit;
            if (dr["NUnit"].ToString().Equals("1"))
              sQty = dr["EUnit"].ToString();
            else
              sQty = dr["NUnit"].ToString() + " " + dr["EUnit"].ToString();
            sRate = (dr["OriginalPrice"].ToString());
          }

          //-- Insert Item after Explosion line
          newData1 = Row.ToString();
          oRange = oSheet.get_Range("A" + newData1, "BC" + newData1);
          oRange.Insert(Excel.XlInsertShiftDirection.xlShiftDown, Excel.XlInsertFormatOrigin.xlFormatFromLeftOrAbove);
          oRange = oSheet.get_Range("A" + newData1, "BC" + newData1);
          if (GorI.Equals(5))
            oRange2.Copy(oRange);
          else
            oRange1.Copy(oRange);

          oSheet.Cells[Row, 1] = sSL;
          oSheet.Cells[Row, 2] = WI;
          oSheet.Cells[Row, 3] = ID;
          if (GorI.Equals(5))  //Lead
          {
            oSheet.Cells[Row, 4] = nQty;
            oSheet.Cells[Row, 5] = sQty;
            oSheet.Cells[Row, 6] = sRate;
          }
          Row++;
        }

        // The extra increment leaves one empty row. For example, with two items in rows 15 and 16,
        // Row becomes 18, the closing rows go to 18, 19 and 20, and row 17 stays blank.
        Row++;
        newData1 = Row.ToString();
        oRange = oSheet.get_Range("A" + newData1, "BC" + newData1);
        // Each closing row is inserted at the current Row, and its format row is copied into it.
        oRange.Insert(Excel.XlInsertShiftDirection.xlShiftDown, Excel.XlInsertFormatOrigin.xlFormatFromLeftOrAbove);
        oRange3.Copy(oRange);

        Row++;
        newData1 = Row.ToString();
        oRange = oSheet.get_Range("A" + newData1, "BC" + newData1);
        oRange.Insert(Excel.XlInsertShiftDirection.xlShiftDown, Excel.XlInsertFormatOrigin.xlFormatFromLeftOrAbove);
        oRange4.Copy(oRange);

        Row++;
        newData1 = Row.ToString();
        oRange = oSheet.get_Range("A" + newData1, "BC" + newData1);
        oRange.Insert(Excel.XlInsertShiftDirection.xlShiftDown, Excel.XlInsertFormatOrigin.xlFormatFromLeftOrAbove);
        oRange5.Copy(oRange);

        // Only the two item format rows are deleted; oRange3 to oRange5 stay in the sheet.
        oRange1.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
        oRange2.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);

          MyExcel.Visible = true;
          MyExcel.UserControl = true;
      }

      catch (Exception e)
      {
        MsgX = "Error: ";
        MsgX += e.Message; MsgX += " Line: "; MsgX += e.Source;
        MessageBox.Show(MsgX, "Error");
      }
    }
    #endregion

    #region Excel Item Rate Everything
    /// <summary>
    /// Runs the same item loop as xlBOQPercRate on ItemBOQ2020.xls. The totals start from row 13,
    /// and one sheet row is hidden after the format rows are removed.
    /// </summary>
    public void xlBOQItemRate()
    {
      Excel.Application MyExcel;
      Excel.Workbook oBook;
      Excel.Worksheet oSheet;
      object Nothing = System.Reflection.Missing.Value;

      Excel.Range oRange1, oRange2, oRange;
      System.Data.DataSet dsDetEst = new System.Data.DataSet();
      cReport objcReport = new cReport();
      dsDetEst = objcReport.GetDetEst();
      System.Data.DataTable dt_DetEst = new System.Data.DataTable();

      dt_DetEst = dsDetEst.Tables[0];

      string WI, ID, newData1;
      int Row;
      string sSL;
      double DQty, EUnit, nQty;
      string sLead, sLeadUnit, sQty, sRate;
      byte GorI;
      string MsgX;

      try
      {
        MyExcel = new Excel.Application();
        MyExcel.Visible = true;
        string applicationPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        string xlFile3 = applicationPath + @"\ItemBOQ2020.xls";
        oBook = MyExcel.Workbooks.Open(xlFile3,
                     Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing);
        oSheet = (Excel.Worksheet)oBook.ActiveSheet;
        oSheet.Cells[5, 1] = "Name of Work : " + GlobalClass.NameOfWork;

        oRange1 = oSheet.get_Range("A13", "BC13");
        oRange2 = oSheet.get_Range("A14", "BC14");
        Row = 15;
        newData1 = "";
        DQty = 0;
        nQty = 0;
        sLead = "";
        sLeadUnit = "";
        sQty = "";
        sRate = "";
        foreach (System.Data.DataRow dr in dt_DetEst.Rows)
        {
          GorI = System.Convert.ToByte((dr["GorI"]));
          if (!(GorI >= 1) || !(GorI <= 5))
            continue;

          sSL = dr["SLNo"].ToString();
          ID = dr["ItemId"].ToString();
          WI = dr["Descr"].ToString();

          if (GorI.Equals(5))    //Lead
          {
            sLead = dr["Lead"].Equals(System.DBNull.Value) ? "" : dr["Lead"].ToString();
            sLeadUnit = dr["LeadUnit"].Equals(System.DBNull.Value) ? "" : dr["LeadUnit"].ToString();
            if ((sLead).Equals(""))
              WI = (dr["Descr"].ToString());
            else
              WI = (dr["Descr"].ToString()) + " Lead - " + sLead + " " + sLeadUnit;

            DQty = System.Convert.ToDouble(dr["Qty"]);
            EUnit = System.Convert.ToDouble(dr["NUnit"]);
            if (EUnit.Equals(1))
              nQty = DQty;
            else
              nQty = DQty / EUnit;
            if (dr["NUnit"].ToString().Equals("1"))
              sQty = dr["EUnit"].ToString();
            else
              sQty = dr["NUnit"].ToString() + " " + dr["EUnit"].ToString();
            sRate = (dr["OriginalPrice"].ToString());
          }

          //-- Insert Item after Explosion line
          newData1 = Row.ToString();
          oRange = oSheet.get_Range("A" + newData1, "BC" + newData1);
          oRange.Insert(Excel.XlInsertShiftDirection.xlShiftDown, Excel.XlInsertFormatOrigin.xlFormatFromLeftOrAbove);
          oRange = oSheet.get_Range("A" + newData1, "BC" + newData1);
          if (GorI.Equals(5))
            oRange2.Copy(oRange);
          else
            oRange1.Copy(oRange);

          oSheet.Cells[Row, 1] = sSL;
          oSheet.Cells[Row, 2] = WI;
          oSheet.Cells[Row, 3] = ID;
          if (GorI.Equals(5))  //Lead
          {
            oSheet.Cells[Row, 4] = nQty;
            oSheet.Cells[Row, 5] = sQty;
            oSheet.Cells[Row, 6] = sRate;
          }
          Row++;
        }
        // With items in rows 15 to 17, row 18 gets =Sum(BA13:BA17) and =Sum(BB13:BB17).
        oSheet.Cells[Row, 53] = "=Sum(BA13:BA" + newData1 + ")";
        oSheet.Cells[Row, 54] = "=Sum(BB13:BB" + newData1 + ")";

        oRange1.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
        oRange2.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);

        // Row steps back once after both format rows are deleted. With three items, Row goes from
        // 18 to 17, and cells 1 to 55 (A to BC) of that sheet row are taken.
        Row--;
        Excel.Range xlRange2;

        xlRange2 = oSheet.get_Range(oSheet.Cells[Row, 1], oSheet.Cells[Row, 55]);
        // Hides the whole sheet row that holds this range, not just columns A to BC.
        xlRange2.EntireRow.Hidden = true;

        MyExcel.Visible = true;
        MyExcel.UserControl = true;
      }

      catch (Exception e)
      {
        MsgX = "Error: ";
        MsgX += e.Message; MsgX += " Line: "; MsgX += e.Source;
        MessageBox.Show(MsgX, "Error");
      }
    }
    #endregion

    #region Get Data
    /// <summary>
    /// Returns the estimate items joined with their estimate names and filtered to inEst = 1, in a
    /// table named vDetEst. On an error the message is shown and the DataSet comes back without
    /// that table.
    /// </summary>
    public DataSet GetDetEst()
    {
      DataSet dsDB = new DataSet();
      try
      {
        int EstID = GlobalClass.EstID;

        string str = "";
        // Both serial-number columns are aliased SLNo, so readers use one column name whatever
        // GlobalClass.Abc is.
        if (GlobalClass.Abc)
          str += "SELECT I.SLNoAbc SLNo, ";
        else
          str += "SELECT I.SLNo, ";
        str += "I.ItemNo DBID, ";
        str += "N.EstName, N.EstDesc, ";
        str += "I.ItemId, ";
        str += "EFDescr Descr, I.NUnit, I.EUnit, I.Qty, I.OriginalPrice, I.OriginalAmount, N.CostIndxPerc, N.CostIndxVal, N.TotAftCI, N.ContPerc, N.ContVal, N.TotAftCont, ";
        str += "N.DeptPerc, N.DeptVal, N.WCText, strWords InWords, I.SortId, I.Special, I.GorI, N.TotAftDept, N.TotAfterRound, I.Lead, I.LeadUnit, I.OrgAmtText, I.HFDEscr, cast(I.Qty as nVarchar) cQty, MeasurYN ";
        str += "FROM EstItems AS I INNER JOIN ";
        str += "EstNames AS N ON I.EstID = N.EstID ";
        str += " Where inEst = 1 ";
        // GlobalClass.Order picks the sort after ItemNo. P sorts by SortId, O by ID, and any other
        // value by SortID then Occurs.
        if (GlobalClass.Order.Equals("P"))
          str += " ORDER BY ItemNo, SortId";
        else if (GlobalClass.Order.Equals("O"))
          str += " ORDER BY ItemNo, ID";
        else
          str += " ORDER BY ItemNo, SortID, Occurs";

        // Fill opens the connection when it is closed and closes it again afterwards. The adapter
        // is disposed once the fill ends.
        using (SqlCeDataAdapter daDB = new SqlCeDataAdapter(str, GlobalClass.cnEstCurrent))
        {
          daDB.Fill(dsDB, "vDetEst");
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "GetDetEst");
      }
      return dsDB;
    }
    #endregion
  }
}
