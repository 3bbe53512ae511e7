namespace Esta14
{
    /// <summary>
    /// Percentage tender: the tenderer the agreement is made with. Saving stores the agreement
    /// (tender number, tenderer, quoted percentage); the estimate rates become the agreed rates.
    /// </summary>
    public class frmSelectAgencyP : frmSelectAgency
    {
        public frmSelectAgencyP()
        {
            this.Name = "frmSelectAgencyP";
            this.Text = "Select Agency (Percentage Rate)";
        }

        protected override string enhanceColumn
        {
            get { return "Perc"; }
        }

        protected override void makeAgreedRates()
        {
            cLowestQuoted lq = new cLowestQuoted();
            lq.doMakeAgreedRate();
        }
    }
}
