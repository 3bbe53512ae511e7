/*
 * Stores a fixed set of string values, each in a private field exposed through a matching get/set
 * property that stores and returns the value as given, with no checks or conversion. Null and
 * empty text are accepted like any other value.
 */
namespace Esta14
{
    /// <summary>
    /// The class has no constructor and no methods, so every field stays null until a caller sets
    /// the matching property.
    /// </summary>
    class cAnalConstRuidp
    {
        /// <summary>
        /// Each backing field is the property name with an m prefix; adding a value here means
        /// adding both a field and a property below.
        /// </summary>
        string mM1T2;
        string mM1T3;
        string mM2T1;
        string mM2T2;
        string mM2T4;
        string mM3T1;
        string mM3T2;
        string mM3T3;
        string mM3T4;
        string mWater;
        string mquary;
        string msoil;
        string mflyash;
        string mpreCast;
        string mBOM;
        string mOHMorth;
        string mCPText;
        string mWaterText;

        /// <summary>
        /// Each property reads and writes only its own field, so setting one value never changes
        /// another.
        /// </summary>
        public string CPText
        {
            get { return mCPText; }
            set { mCPText = value; }
        }

        public string WaterText
        {
            get { return mWaterText; }
            set { mWaterText = value; }
        }

        public string OHMorth
        {
            get { return mOHMorth; }
            set { mOHMorth = value; }
        }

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

        /// <summary>
        /// The properties do not follow the field order; the order has no effect on how the values
        /// are stored.
        /// </summary>
        public string M3T2
        {
            get { return mM3T2; }
            set { mM3T2 = value; }
        }
        /// <summary>
        /// Water and WaterText are separate values with separate fields; setting one leaves the
        /// other unchanged.
        /// </summary>
        public string Water
        {
            get { return mWater; }
            set { mWater = value; }
        }
    }
}
