/*
 * Holds twenty-one string auto-properties with no defaults, checks or conversions. Each stays null
 * until a caller sets it, and a caller that wants a number must parse the string itself.
 */
namespace Esta14
{
    class clsBillConst
    {
        public string SDOnBillAmt { get; set; }
        public string SDDeduc { get; set; }
        public string TaxVAT { get; set; }
        public string TaxIT { get; set; }
        public string TaxSCIT { get; set; }
        public string TaxCess { get; set; }
        public string BillDedn1Des { get; set; }
        public string BillDedn2Des { get; set; }
        public string BillDedn3Des { get; set; }
        public string BillDedn4Des { get; set; }
        public string BillDedn5Des { get; set; }
        /// <summary>
        /// These five properties match the five above only by their digit; the class does not link
        /// or validate them as a pair.
        /// </summary>
        public string BillDedn1Perc { get; set; }
        public string BillDedn2Perc { get; set; }
        public string BillDedn3Perc { get; set; }
        public string BillDedn4Perc { get; set; }
        public string BillDedn5Perc { get; set; }
        public string EMD { get; set; }
        public string CI { get; set; }
        public string CIRound { get; set; }
        public string EnhRound { get; set; }
        public string Misc1Text1 { get; set; }
    }
}
