/*
 * Holds a set of per-estimate format options as plain read/write properties: text values such as
 * name, description, item order and reference numbers, on/off flags, a long number and three
 * integer rounding values. Every property just stores and returns its backing field, with no
 * validation, conversion or cross-checking between properties, so callers get back exactly what
 * they set. Until set, strings are null, flags false and numbers zero.
 */
namespace Esta14
{
    class cFormat
    {

        private string _EstName;
        public bool NoCarriageAnal
        {
            get { return mNoCarriageAnal; }
            set { mNoCarriageAnal = value; }
        }

        public bool NoRounding
        {
            get { return mNoRounding; }
            set { mNoRounding = value; }
        }

        public bool subEst
        {
            get { return msubEst; }
            set { msubEst = value; }
        }

        /// <summary>
        /// Kept as text exactly as assigned; nothing here parses it as a number, and it reads null
        /// until set.
        /// </summary>
        public string RoundJustAmt
        {
            get { return mRoundJustAmt; }
            set { mRoundJustAmt = value; }
        }


        public string EstName
        {
            get { return _EstName; }
            set { _EstName = value; }
        }

        private string _EstDesc;

        public string EstDesc
        {
            get { return _EstDesc; }
            set { _EstDesc = value; }
        }

        private string _ItemOrder;

        public string ItemOrder
        {
            get { return _ItemOrder; }
            set { _ItemOrder = value; }
        }

        private string _TSNo;

        public string TSNo
        {
            get { return _TSNo; }
            set { _TSNo = value; }
        }

        private string _AgreeNo;

        public string AgreeNo
        {
            get { return _AgreeNo; }
            set { _AgreeNo = value; }
        }


        private bool _BillDiscOnTotal;

        /// <summary>
        /// Reads and writes _SHead, which is declared further down the class; field order inside a
        /// class has no effect in C#.
        /// </summary>
        public bool SHead
        {
            get { return _SHead; }
            set { _SHead = value; }
        }

        public bool BillDiscOnTotal
        {
            get { return _BillDiscOnTotal; }
            set { _BillDiscOnTotal = value; }
        }

        private bool _Abc;

        public bool Abc
        {
            get { return _Abc; }
            set { _Abc = value; }
        }

        private bool _GST18;

        public bool GST18
        {
            get { return _GST18; }
            set { _GST18 = value; }
        }

        private bool _GST18onSR;

        public bool GST18onSR
        {
            get { return _GST18onSR; }
            set { _GST18onSR = value; }
        }

        private bool _SHead;
        private bool _TenderType;

        public bool TenderType
        {
            get { return _TenderType; }
            set { _TenderType = value; }
        }

        private long _TenderNo;

        public long TenderNo
        {
            get { return _TenderNo; }
            set { _TenderNo = value; }
        }

        private int _Round;

        /// <summary>
        /// Round, RoundMeas and RoundMeas1 accept any int, including negatives, and start at zero.
        /// </summary>
        public int Round
        {
            get { return _Round; }
            set { _Round = value; }
        }

        private int _RoundMeas;

        public int RoundMeas
        {
            get { return _RoundMeas; }
            set { _RoundMeas = value; }
        }

        private int _RoundMeas1;

        public int RoundMeas1
        {
            get { return _RoundMeas1; }
            set { _RoundMeas1 = value; }
        }

        /// <summary>
        /// These two initializers match the bool default, so they behave the same as leaving them
        /// off, as with mNoCarriageAnal below.
        /// </summary>
        private bool msubEst = false;
        private bool mNoRounding = false;
        private bool mNoCarriageAnal;
        private string mRoundJustAmt;


    }
}
