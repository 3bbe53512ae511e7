/*
 * Supplies a fixed lookup table that pairs each numeric offset code with a text description, built
 * in memory rather than read from a database.
 */
namespace Esta14
{
    class cOffsetNos
    {
        /// <summary>
        /// Each call builds and returns a new DataTable, so a caller can bind or change its copy
        /// without affecting what other callers get.
        /// </summary>
        public System.Data.DataTable getOffsetNoList()
        {
            // The initializer adds both columns before the rows, and each row's values are matched
            // by position: the int code first, then the string. Codes are sparse (1, 2, 4, 5, 30,
            // ...), so a code is not a row index. Descriptions repeat (81 and 150 are both "Head
            // Load"), so only OffSetNo identifies a row. No PrimaryKey is set, so look a code up
            // with Select("OffSetNo = 30") rather than Rows.Find.
            System.Data.DataTable table = new System.Data.DataTable
            {
                Columns = { { "OffSetNo", typeof(int) }, { "Description", typeof(string) } },
                Rows ={ 
                   { 1, "Machinery" },
                   { 2, "Labour" },
                   { 4, "Carriage" },
                   { 5, "Material"},
                   { 30, "Calcuaton on formula in equation refered through row no"},
                   { 39, "Cartage"},
                   { 44, "Calcuaton on formula in equation refered through cell address" },
                   { 45, "Same as 44 and Amount is taken to G1 for water calc." },
                   { 60, "A1" },
                   { 70, "A2" },
                   { 80, "A1+A2"},
                   { 81, "Head Load" },
                   { 82, "Wastage during head load" },
                   { 83, "Less output of labour" },
                   { 90, "Total Labour Elec." },
                   { 91, "Percentage of T1" },
                   { 100, "Total before water or T&P" },
                   { 110, "Water civil CPWD (for water charges)" },
                   { 118, "Total before GST"},
                   { 119, "GST as per CPWD"},
                   { 120, "T&P" },
                   { 130, "Additional Cartege Elec2007" },
                   { 150, "Head Load" },
                   { 160, "Wastage during head load" },
                   { 170, "Less output of labour" },
                   { 180, "Percentage of 100(T&P)"},
                   { 200, "Total after OH and T&P"},
                   { 210, "Handling Charges" },
                   { 220, "Total Contr Profit only for elec 2007" },
                   { 249, "Handling Charges (CPWD) Civil 2014" },
                   { 250, "Contractor Profit (CPWD)" },
                   { 255, "To Electrical added in last" },
                   { 260, "Total after OH & CP" },
                   { 270, "User Specific 1 - Extra loading if any after oh & cp" },
                   { 280, "User Specific 2 - Extra loading if any after oh & cp" },
                   { 293, "Total before Labour Cess " },
                   { 294, "Labour Cess as per CPWD" },
                   { 300, "Total Cost" },
                   { 400, "Unit Cost" },
                   { 500, "Rounding To 50ps" },
                   { 501, "Rounding to 1 decimal place like 0.77 to 0.80"},
                   { 505, "No Rounding"},
                   { 510, "Rounding >= 100 to rs, 10-99 to 50ps, <10 to 1 double" },
                   { 520, "Minus rounding for E2007 only"},
                   { 530, ">= 10000 to 100, >= 1000 to 10, >= 100 to rs, 2-99 to 50ps, <2 to 5 ps"},
                   { 600, "To 5ps only if Round5 is checked"}
               }
            };

            return table;
        }
    }
}
