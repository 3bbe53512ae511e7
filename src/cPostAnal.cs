using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class cPostAnal
    {
        public bool blnEstAnalysis;
        public bool blnPutInMaster;
        public bool blnDoAsk4Master;
        public string tabAnalysis;
        public string tabItems;
        public string tabMaterials;
        public SqlCeConnection cnMaster;
        public SqlCeConnection cnEstimate;

        public void UpdateAnal(int subID, string itemID, int occurs, bool flag)
        {
        }
    }
}
