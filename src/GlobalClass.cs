using System;
using System.Data.SqlServerCe;

namespace Esta14
{
    /// <summary>
    /// Values shared by every screen: the data folder, the connection strings, the open estimate
    /// and its settings (filled by cTenderers.getEstParams), the table names of the current
    /// module and the licence flags. Program.Main sets the folder and connection strings.
    /// </summary>
    static class GlobalClass
    {
        public static string DBPath = "";
        public static string EstPath = "";
        public static string DSR = "";
        public static string DSRBeforeImport = "";
        public static string dhearu = "";
        public static string prinodor = "";

        public static string cnsMaster = "";
        public static string cnsMasterL = "";
        public static string cnsEstimate = "";
        public static string cnsNS = "";
        public static string cnsDest = "";
        public static string cnsEstCurrent = "";
        public static SqlCeConnection cnEstCurrent = new SqlCeConnection();

        public static string estName = "";
        public static int EstID = 1;
        public static int subID = 1;
        public static string ItemID = "";
        public static string selectedFile = "";
        public static bool export;
        public static int ReportNo;

        // Table names of the module in use.
        public static string tableEstItems = "EstItems";
        public static string tableAnalysis = "EstAnalysis";
        public static string tableMaterials = "EstMaterials";
        public static string tableAnalHier = "EstAnalHier";
        public static string tableAnalItems = "EstAnalItems";
        public static string tableMatItems = "EstMatItems";
        public static string tableExtraSubs = "";

        // Settings of the open estimate (EstNames).
        public static string AAESHA = "E";
        public static string AAESNO = "";
        public static bool Abc;
        public static string AGREE = "";
        public static bool BillDiscOnTotal;
        public static string ciText = "";
        public static bool GST18;
        public static bool GST18onSR;
        public static bool itemRate;
        public static short MeasRepNo;
        public static string NameOfWork = "";
        public static bool NoCarriageAnal;
        public static string Order = "I";
        public static bool roundEstAmount;
        public static bool roundJustAmount;
        public static short roundMeas;
        public static short roundMeas1;
        public static bool shead;
        public static bool subest;
        public static long TenderNo;
        public static string TS = "";
        public static bool b21btnITBP;

        public static long ContractorID;
        public static double AgreedAfterCI;
        public static double Just_A;
        public static double Just_B;
        public static double Just_J;
        public static bool FinalBill;
        public static string basedOn = "";
        public static double perc;
        public static bool PrintCarrAnal;
        public static bool bOilSlNo;
        public static string authr = "";
        public static string userType = "";

        // Licence: nothing in the program sets these; without a key every module gate fails.
        public static bool k2p;
        public static bool o1s;
        public static bool v3j;
        public static bool bWithKey;
        public static string KeyNo = "";
        public static string strUniK = "";
        public static bool UpdtAvail;

        public enum Reports
        {
            eMarketRateMat = 101,
            eMarketRateMat2 = 102,
            eMarketRateMat20 = 103,
            eMarketRateMatCh = 104
        }
    }
}
