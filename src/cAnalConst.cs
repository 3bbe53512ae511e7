/*
 * Holds a set of named values as plain strings, each kept in a private field and exposed through a
 * read/write property. No member parses, validates or trims anything, so whatever a caller
 * assigns, including null or an empty string, is returned unchanged. No method ties the values
 * together, and the properties can be set and read in any order.
 */
namespace Esta14
{
    class cAnalConst
    {

        /// <summary>
        /// The M-and-T fields form a grid of values keyed by two indices. Each field starts as null
        /// and stays so until its property is assigned.
        /// </summary>
        private string mM1T2;

        private string mM1T3;

        private string mM1T4;

        private string mM2T1;

        private string mM2T2;

        private string mM2T4;

        private string mM3T1;

        private string mM3T2;

        private string mM3T3;

        private string mM3T4;

        private string mWater;

        private string mquary;

        private string msoil;

        private string mflyash;

       private string mpreCast;

       private string mBOM;

       private string mOHMorth;
        /// <summary>
        /// These percentage and factor values are strings, not numbers, so anything that does
        /// arithmetic with them must convert them itself; a null or non-numeric value fails at that
        /// conversion, not when it is assigned here.
        /// </summary>
        private string mVatPerc;
        private string mLabCessPerc;
        private string mPFPerc;
        private string mGSTFact;
        private string mCessPerc;       
        /// <summary>
        /// Each text field pairs with a same-named value field, such as GSTText with GSTFact and
        /// VatText with VatPerc. Both halves are set independently, so nothing here keeps a pair in
        /// step.
        /// </summary>
        private string mGSTText;
        private string mCessText;
        private string mVatText;
        private string mLabCessText;
        private string mPFText;

        /// <summary>
        /// Every property below is a direct pass-through to its backing field, with no side effects
        /// on get or set.
        /// </summary>
        public string preCast
        {
            get { return mpreCast; }
            set { mpreCast = value; }
        }
        
        public string BOM
        {
            get { return mBOM; }
            set { mBOM = value; }
        }

        public string OHMorth
        {
            get { return mOHMorth; }
            set { mOHMorth = value; }
        }

        public string VatText
        {
            get { return mVatText; }
            set { mVatText = value; }
        }

        public string LabCessText
        {
            get { return mLabCessText; }
            set { mLabCessText = value; }
        }

        public string PFText
        {
            get { return mPFText; }
            set { mPFText = value; }
        }

        public string GSTText
        {
            get { return mGSTText; }
            set { mGSTText = value; }
        }

        public string CessText
        {
            get { return mCessText; }
            set { mCessText = value; }
        }

        public string VatPerc
        {
            get { return mVatPerc; }
            set { mVatPerc = value; }
        }

        public string CessPerc
        {
            get { return mCessPerc; }
            set { mCessPerc = value; }
        }
        
        /// <summary>
        /// This value is named a factor rather than a percentage, unlike its neighbours, but it is
        /// stored and returned in the same way as the others.
        /// </summary>
        public string GSTFact
        {
            get { return mGSTFact; }
            set { mGSTFact = value; }
        }
              
        public string LabCessPerc
        {
            get { return mLabCessPerc; }
            set { mLabCessPerc = value; }
        }

        public string PFPerc
        {
            get { return mPFPerc; }
            set { mPFPerc = value; }
        }

        public string quary
        {
            get { return mquary; }
            set { mquary = value; }
        }

        public string soil
        {
            get { return msoil; }
            set { msoil = value; }
        }

        public string flyash
        {
            get { return mflyash; }
            set { mflyash = value; }
        }

        public string M3T4
        {
            get { return mM3T4; }
            set { mM3T4 = value; }
        }

        public string M3T1
        {
            get { return mM3T1; }
            set { mM3T1 = value; }
        }

        public string M3T3
        {
            get { return mM3T3; }
            set { mM3T3 = value; }
        }

        public string M2T1
        {
            get { return mM2T1; }
            set { mM2T1 = value; }
        }

        public string M2T2
        {
            get { return mM2T2; }
            set { mM2T2 = value; }
        }

        public string M2T4
        {
            get { return mM2T4; }
            set { mM2T4 = value; }
        }

        public string M1T2
        {
            get { return mM1T2; }
            set { mM1T2 = value; }
        }

        public string M1T3
        {
            get { return mM1T3; }
            set { mM1T3 = value; }
        }

        public string M3T2
        {
            get { return mM3T2; }
            set { mM3T2 = value; }
        }

        public string M1T4
        {
            get { return mM1T4; }
            set { mM1T4 = value; }
        }

        /// <summary>
        /// Water, like quary, soil, flyash and preCast, follows the same plain string pattern as
        /// the grid values.
        /// </summary>
        public string Water
        {
            get { return mWater; }
            set { mWater = value; }
        }      
    }
}
