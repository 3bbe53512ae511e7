using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Esta14.Tests
{
    public class ControlPanelTests
    {
        static double Amt(string file, string sortId)
        {
            return Convert.ToDouble(TestKit.Scalar(file, "Select OriginalAmount From EstItems Where SortID = '" + sortId + "'"));
        }

        [Fact]
        public void AddInsAreSummedRoundedAndWrittenToTheHeadRowsAndEstNames()
        {
            TestKit.NewDataFolder();
            string f = TestKit.NewEstimateFile("Sums");
            TestKit.Exec(f, "Insert Into EstItems (SubID, GorI, SrItem, OriginalAmount) Values (1, 5, 1, 20000000), (1, 5, 0, 1234567.40);"
                + "Insert Into EstAddIns (SNo, Descr, Rate, Round, cType, OnSR, OnMR) Values (1, 'Cost Index', 10, 2, 0, 0, 0), (2, 'Contingencies', 1, 0, 1, 0, 0);"
                + "Update EstNames Set Round = -3;");
            GlobalClass.cnsEstCurrent = "Data Source=" + f;
            using (var box = new TestKit.MsgBoxes())
            {
                Assert.True(new cdOpenConn().openCurrentEstConnection());
                var ai = new clsAddInsUpdEst();
                ai.insAddIns2Estimate();
                ai.insAddIns2Estimate();
                ai.doCalcSumInAddIns();
                ai.updAddIns2Estimate();
                new cdOpenConn().closCurrentEstConnection();
                Assert.Empty(box.Texts);
            }
            // 70 total, 71 cost index, 72 total, 73 contingency (held at 500000), 90 grand total, 95 say
            Assert.Equal(6L, TestKit.Scalar(f, "Select Count(*) From EstItems Where GorI >= 70"));
            Assert.Equal(21234567.40, Amt(f, "99999970"), 2);
            Assert.Equal(2123456.74, Amt(f, "99999971"), 2);
            Assert.Equal(23358024.14, Amt(f, "99999972"), 2);
            Assert.Equal(500000, Amt(f, "99999973"), 2);
            Assert.Equal(23858024.14, Amt(f, "99999990"), 2);
            Assert.Equal(23858000, Amt(f, "99999995"), 2);
            Assert.Equal("Add Cost Index @10% on 21,234,567.40", TestKit.Scalar(f, "Select EFDescr From EstItems Where SortID = '99999971'"));
            Assert.Equal(1, Convert.ToInt32(TestKit.Scalar(f, "Select cType From EstItems Where SortID = '99999973'")));
            DataRow n = TestKit.Query(f, "Select * From EstNames").Rows[0];
            Assert.Equal(23358024.14, (double)n["TotAftCI"], 2);
            Assert.Equal(23858024.14, (double)n["TotAftCont"], 2);
            Assert.Equal(21235000, (double)n["GTotalRound"], 2);
            Assert.Equal("Rupees Two Crore Thirty Eight Lakh Fifty Eight Thousand Only", n["strWords"]);
            Assert.Equal("Rupees Two Crore Twelve Lakh Thirty Four Thousand Five Hundred Sixty Seven and Paise Forty Only", n["strCIndex"]);
        }

        [Fact]
        public void AmountInWordsCountsInLakhsAndCroresWithPaise()
        {
            var w = new cNum2Words();
            Assert.Equal("Rupees Zero Only", w.DoConvert(0));
            Assert.Equal("Rupees One Hundred and Paise Five Only", w.DoConvert(100.05));
            Assert.Equal("Rupees Twenty Lakh Only", w.DoConvert(1999999.999));
            Assert.Equal("Rupees One Hundred Twelve Crore Ninety Thousand Eleven Only", w.DoConvert(1120090011));
        }
    }
}
