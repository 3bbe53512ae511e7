using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Esta14.Tests
{
    public class EstimateItemsTests
    {
        [Fact]
        public void SortIDPadsTheItemNumberSoItemsSortBeforeTheirGroupTotals()
        {
            var s = new clsSortID();
            // The key cCorrC2021 writes for item 9.134.1.2.3.
            Assert.Equal("090134010203", s.SortID("9.134.1.2.3"));
            Assert.Equal("03", s.SortID("3"));
            // Main items have 6 characters (cdSLNo.makeItemNoMainItem).
            Assert.Equal(6, s.SortID("2.10").Length);
            string[] ordered = { s.SortID("2"), s.SortID("2.9"), s.SortID("2.10"), s.SortID("2.10.1"), s.SortID("2.11"), "029999", s.SortID("10.1"), "99999950" };
            Assert.Equal(ordered.OrderBy(x => x, StringComparer.Ordinal), ordered);
        }
    }
}
