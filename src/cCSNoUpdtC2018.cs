/*
 * Sets the csno column of table itemsc2018 for a fixed list of ItemID values, through one SQL
 * Server Compact connection built from GlobalClass.cnsMaster. updtCSNOC2018 opens that connection
 * and creates one SqlCeCommand. It then passes the same command to execSQL for every further
 * UPDATE, so the statements run one after another in source order. Each statement matches one
 * exact ItemID string and writes a literal csno number between 0 and 14. Rows whose ItemID is not
 * named keep whatever csno they already had. The last statement renames one ItemID and must stay
 * after the csno = 6 update that targets the old spelling.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Esta14
{
    /// <summary>
    /// Holds no fields, so an instance carries no state between calls and any instance behaves the
    /// same. Every statement inside writes a fixed literal, so a second call writes the same values
    /// again rather than building on the first. Callers therefore do not need to track whether it
    /// has already run against a database.
    /// </summary>
    class cCSNoUpdtC2018
    {

        /// <summary>
        /// Runs the whole list of updates and returns nothing. Success and failure look the same to
        /// the caller, because the rows-affected counts are thrown away and exceptions end in a
        /// message box. An ItemID that is absent from itemsc2018 simply updates zero rows and
        /// raises no error, so a misspelled ID in the list goes unnoticed. The csno values for a
        /// given ItemID are set only where that ID is listed; nothing here computes csno from the
        /// ID.
        /// </summary>
        public void updtCSNOC2018()
        {
            // The try also covers building and opening the connection. A bad value in
            // GlobalClass.cnsMaster, or a database file that cannot be opened, therefore ends in
            // the same message box as a failing UPDATE. In that case no statement has run yet.
            try
            {
                
                // Only the first statement goes through this variable, and only because the
                // command constructor needs it. Every later statement is passed to execSQL as a
                // literal, so editing strSQL after this point would change nothing.
                String strSQL = "";

                // The using block disposes the connection on every exit path. When an exception is
                // thrown partway through, the connection is released before the catch block below
                // shows its message, so no open handle to the database file is left behind.
                using (SqlCeConnection conn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    // The connection has to be open before any command runs on it; ExecuteNonQuery
                    // on a closed connection throws. It stays open for all the updates below, so
                    // the database is opened only once per call.
                    conn.Open();

                    //update csno on itemsc2018 (item csno = 0)
                    strSQL = "Update itemsc2018 Set csno = 0 Where ItemID = '15.17'";

                    // This single command object is bound to conn and reused for every statement
                    // in the block. execSQL swaps its CommandText before each run. It is disposed
                    // at the end of this using block, which is before conn.Close runs.
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, conn))
                    {
                        // Runs the text given to the constructor, the csno = 0 update for '15.17'.
                        // From here on, execSQL overwrites CommandText each time, so the
                        // constructor text is not kept.
                        cmd.ExecuteNonQuery();

                        //update csno on itemsc2018 (item csno = 1)
                        execSQL(cmd, "Update itemsc2018 Set csno = 0 Where ItemID = '15.17'");
                        // Matching is by exact string equality, not by prefix. Setting '4.1'
                        // therefore does not reach '4.1.2', '4.1.2A' or any other child. That is
                        // why each sub-ID in this csno = 1 group needs its own statement, and a
                        // new child ID would need a new line here.
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1.2A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1.3A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1.5A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1.5B'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1.6A'");
                        // IDs with a letter suffix, such as '4.1.8A', are different strings from
                        // their plain form '4.1.8'. Both get their own statement, even though in
                        // this group they receive the same value.
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1.8'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1.8A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1.10'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1.10A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1.11'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1.12'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1.12A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1.13'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.1.13A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.2.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.2.2A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.2.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.2.3A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.2.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.2.5A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.2.5B'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.2.8'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.4.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.4.1A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.5.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.5.1A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.6.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.6.1A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.7'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.7.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.8'");
                        // '4.8.1A' comes before '4.8.1' here. Within a group the order has no
                        // effect, because each statement touches a different ItemID and writes the
                        // same csno, so lines can be reordered freely.
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.8.1A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.8.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.9'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.9A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.9B'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.10'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.11'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.17'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.17A'");
                        // Ends the csno = 1 group. Since the last write to a given ItemID decides
                        // its csno, moving an ID to another group means removing its line from
                        // here as well as adding it there. Leaving both lines would give the ID
                        // whichever value runs later.
                        execSQL(cmd, "Update itemsc2018 Set csno = 1 Where ItemID = '4.17B'");
                        

                        //update csno on itemsc2018 (item csno = 2)
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.1'");
                        // Starts the csno = 2 rows after '5.1'. IDs with three parts and a letter,
                        // such as '5.33A.1', are matched as the whole literal. Writing '5.33A'
                        // does not change '5.33A.1' or '5.33A.2'.
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.1.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.1.2A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.1.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.1.3A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.2.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.2.2A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.3A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.4A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.5A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.6A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.7'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.7A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.8'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.8A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.12'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.12A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.13'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.13A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.14'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.14A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.15'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.15A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.16'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.16A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.17A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.19'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.19A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.20'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.20A'");
                        // The '5.33' family shows how the parent, its children and its lettered
                        // variant are covered. '5.33', '5.33.1', '5.33.2', '5.33A', '5.33A.1' and
                        // '5.33A.2' each get their own statement.
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.33'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.33.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.33.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.33A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.33A.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.33A.2'");
                        // The '5.36' and '5.37' IDs follow the same pattern. Every child and
                        // lettered variant of '5.37' is listed separately, down to '5.37A.2'.
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.36'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.36A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.37'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.37.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.37.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.37A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.37A.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 2 Where ItemID = '5.37A.2'");
                        
                        //update csno on itemsc2018 (item csno = 3) 
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.64'");
                        // Continues the csno = 3 group with the children of '12.64', then '12.65'
                        // and '12.66' with their children. Each parent ID is written once and each
                        // child once; no statement covers a range.
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.64.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.64.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.64.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.64.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.64.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.64.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.64.7'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.64.8'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.64.9'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.65'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.65.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.65.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.65.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.65.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.65.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.65.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.65.7'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.65.8'");
                        // '12.66' and its six numbered children close out the csno = 3 group. As
                        // in the other groups, adding a '12.66.7' row to the table would need a
                        // new line here.
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.66'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.66.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.66.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.66.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.66.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.66.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 3 Where ItemID = '12.66.6'");

                        //update csno on itemsc2018 (item csno = 4)
                        execSQL(cmd, "Update itemsc2018 Set csno = 4 Where ItemID = '11.41A'");
                        // The csno = 4 IDs go four levels deep, for example '11.41A.1.1'. The
                        // parent '11.41A', the middle level '11.41A.1' and each leaf are separate
                        // exact matches. Updating a parent never carries over to its children in
                        // this code.
                        execSQL(cmd, "Update itemsc2018 Set csno = 4 Where ItemID = '11.41A.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 4 Where ItemID = '11.41A.1.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 4 Where ItemID = '11.41A.1.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 4 Where ItemID = '11.41A.1.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 4 Where ItemID = '11.41A.1.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 4 Where ItemID = '11.41A.1.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 4 Where ItemID = '11.41A.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 4 Where ItemID = '11.41A.2.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 4 Where ItemID = '11.41A.2.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 4 Where ItemID = '11.41A.2.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 4 Where ItemID = '11.41A.2.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 4 Where ItemID = '11.41A.2.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 4 Where ItemID = '11.41A.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 4 Where ItemID = '11.41A.3.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 4 Where ItemID = '11.41A.3.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 4 Where ItemID = '11.41A.3.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 4 Where ItemID = '11.41A.3.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 4 Where ItemID = '11.41A.3.5'");

                        //update csno on itemsc2018 (item csno = 5)
                        execSQL(cmd, "Update itemsc2018 Set csno = 5 Where ItemID = '26.82'");

                        //update csno on itemsc2018 (item csno = 6)
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.85A '");
                        // Continues the csno = 6 group. The statement just above targets an ID
                        // written with a trailing space, while these and the rest of the group use
                        // plain spellings such as '18.85A.1'. The rename at the end of the block
                        // relies on that spaced form having already received its csno here.
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.85A.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.85A.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.85A.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.85A.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.85A.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.85A.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.86A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.86A.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.86A.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.87A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.87A.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.87A.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.87A.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.87A.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.87A.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.87A.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.88A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.88A.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.88A.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.88A.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.88A.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.88A.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.88A.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.88A.7'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.88A.8'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.88A.9'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.88A.10'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.88A.11'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.89A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.89A.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.89A.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.89A.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.89A.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.89A.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.89A.6'");
                        // Each '18.xxA' parent in this group is followed by its own numbered
                        // children. For example, '18.90A' is followed by '18.90A.1' to '18.90A.6',
                        // and each one is written with the same csno = 6.
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.90A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.90A.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.90A.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.90A.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.90A.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.90A.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.90A.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.92A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.92A.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.92A.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.92A.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.92A.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.92A.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.92A.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.93A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.93A.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.93A.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.93A.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.93A.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.93A.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.93A.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.93A.7'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.93A.8'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.93A.9'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.93A.10'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.93A.11'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.93A.12'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.93A.13'");
                        // '18.95A' has children up to '.11' and '18.93A' up to '.13', so the group
                        // sizes differ per parent. Counting lines per parent is the only way to
                        // see which children are covered.
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.95A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.95A.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.95A.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.95A.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.95A.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.95A.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.95A.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.95A.7'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.95A.8'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.95A.9'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.95A.10'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.95A.11'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.96A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.96A.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.96A.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.96A.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.96A.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.96A.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.96A.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.96A.7'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.97A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.97A.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.97A.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.97A.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.97A.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.97A.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.97A.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.97A.7'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.99A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.99A.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.99A.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.99A.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.99A.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.99A.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.99A.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.100A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.100A.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.100A.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.100A.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.100A.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.100A.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.100A.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.101A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.101A.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.101A.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.101A.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.101A.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.101A.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.101A.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.102A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.102A.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.102A.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.102A.3'");
                        // From '18.103' onward the IDs in this group have no 'A' suffix. They are
                        // matched exactly as written, so '18.103' and an '18.103A' would be
                        // different rows.
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.103'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.103.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.103.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.103.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.103.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.103.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.103.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.103.7'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.104'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.104.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.104.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.105'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.105.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.105.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 6 Where ItemID = '18.105.3'");

                        //update csno on itemsc2018 (item csno = 7)
                        execSQL(cmd, "Update itemsc2018 Set csno = 7 Where ItemID = '9.166'");
                        // csno = 7 is written to a run of '9.1xx' IDs. Only '9.166' and '9.170'
                        // also have a '.1' child listed, so the other parents in this run are
                        // written without any children.
                        execSQL(cmd, "Update itemsc2018 Set csno = 7 Where ItemID = '9.166.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 7 Where ItemID = '9.167'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 7 Where ItemID = '9.168'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 7 Where ItemID = '9.169'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 7 Where ItemID = '9.170'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 7 Where ItemID = '9.170.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 7 Where ItemID = '9.171'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 7 Where ItemID = '9.172'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 7 Where ItemID = '9.173'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 7 Where ItemID = '9.174'");

                        //update csno on itemsc2018 (item csno = 8)
                        execSQL(cmd, "Update itemsc2018 Set csno = 8 Where ItemID = '26.42'");
                        // The group an ID falls into cannot be derived from its number. '26.42'
                        // gets 8 here, '26.82' got 5 a few lines above, '26.83' gets 9 just below
                        // and '26.84' gets 10. Each ID has to be looked up in this list to know
                        // its csno.
                        execSQL(cmd, "Update itemsc2018 Set csno = 8 Where ItemID = '26.42.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 8 Where ItemID = '26.42.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 8 Where ItemID = '26.42A'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 8 Where ItemID = '26.42B'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 8 Where ItemID = '26.43.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 8 Where ItemID = '26.43.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 8 Where ItemID = '26.45'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 8 Where ItemID = '26.45.1'");
                        // Ends the csno = 8 group. Between this group and the next, the lone
                        // '26.83' statement sets csno = 9; groups 5 and 9 each touch only one
                        // ItemID.
                        execSQL(cmd, "Update itemsc2018 Set csno = 8 Where ItemID = '26.45.2'");

                        //update csno on itemsc2018 (item csno = 9)
                        execSQL(cmd, "Update itemsc2018 Set csno = 9 Where ItemID = '26.83'");

                        //update csno on itemsc2018 (item csno = 10)
                        execSQL(cmd, "Update itemsc2018 Set csno = 10 Where ItemID = '26.84'");
                        // csno = 10 covers '26.84' with children '.1' to '.9', then '26.85' with
                        // '.1' to '.3'. These are all in one block of statements writing the same
                        // literal.
                        execSQL(cmd, "Update itemsc2018 Set csno = 10 Where ItemID = '26.84.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 10 Where ItemID = '26.84.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 10 Where ItemID = '26.84.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 10 Where ItemID = '26.84.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 10 Where ItemID = '26.84.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 10 Where ItemID = '26.84.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 10 Where ItemID = '26.84.7'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 10 Where ItemID = '26.84.8'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 10 Where ItemID = '26.84.9'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 10 Where ItemID = '26.85'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 10 Where ItemID = '26.85.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 10 Where ItemID = '26.85.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 10 Where ItemID = '26.85.3'");

                        //update csno on itemsc2018 (item csno = 11)
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.86'");
                        // csno = 11 takes '26.86' through '26.91' and their children. '26.91' is
                        // listed without children, so only that exact ID changes.
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.86.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.86.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.86.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.86.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.86.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.86.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.86.7'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.87'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.87.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.87.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.88'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.88.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.88.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.89'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.89.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.89.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.90'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.90.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.90.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 11 Where ItemID = '26.91'");

                        //update csno on itemsc2018 (item csno = 12)
                        execSQL(cmd, "Update itemsc2018 Set csno = 12 Where ItemID = '26.92'");
                        // csno = 12 is applied to '26.92' and '26.93' and their two children each,
                        // making six exact matches in this group.
                        execSQL(cmd, "Update itemsc2018 Set csno = 12 Where ItemID = '26.92.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 12 Where ItemID = '26.92.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 12 Where ItemID = '26.93'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 12 Where ItemID = '26.93.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 12 Where ItemID = '26.93.2'");

                        //update csno on itemsc2018 (item csno = 13)
                        execSQL(cmd, "Update itemsc2018 Set csno = 13 Where ItemID = '18.8.1'");
                        // Only children of '18.8' and '18.9' are listed for csno = 13. Rows whose
                        // ItemID is exactly '18.8' or '18.9' are not matched by any statement here
                        // and keep their current csno.
                        execSQL(cmd, "Update itemsc2018 Set csno = 13 Where ItemID = '18.8.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 13 Where ItemID = '18.8.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 13 Where ItemID = '18.8.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 13 Where ItemID = '18.9.1'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 13 Where ItemID = '18.9.2'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 13 Where ItemID = '18.9.3'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 13 Where ItemID = '18.9.4'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 13 Where ItemID = '18.9.5'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 13 Where ItemID = '18.9.6'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 13 Where ItemID = '18.9.7'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 13 Where ItemID = '18.9.8'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 13 Where ItemID = '18.9.9'");
                        execSQL(cmd, "Update itemsc2018 Set csno = 13 Where ItemID = '18.9.10'");

                        //update csno on itemsc2018 (item csno = 14)
                        execSQL(cmd, "Update itemsc2018 Set csno = 14 Where ItemID = '14.93'");
                        // csno = 14 is the largest value written anywhere in this method. After
                        // this statement every listed ID has its csno set, and only the rename
                        // below remains.
                        execSQL(cmd, "Update itemsc2018 Set csno = 14 Where ItemID = '14.94'");

                        // Renames the row stored with a trailing space to the plain spelling
                        // '18.85A'. This has to run after the csno = 6 update that matched the
                        // spaced form; if the two were swapped, that update would match nothing
                        // and the renamed row would keep its old csno. On a later call the spaced
                        // ID no longer exists, so this statement finds nothing to rename.
                        execSQL(cmd, "Update itemsc2018 Set ItemID = '18.85A' Where ItemID = '18.85A '");
                    }

                    // Closes the connection on the normal path only. When an exception skips this
                    // line, the enclosing using block's disposal still closes it.
                    conn.Close();
                }
           
            }
            catch (Exception ex)
            {
                // Shows the exception text with the method name as the window caption and then
                // returns normally, so the caller never sees the exception. The statements here
                // run without a transaction, so any updates that ran before the failing one stay
                // in the database. Calling the method again rewrites all of the values, because
                // each one is a fixed literal.
                MessageBox.Show(ex.Message, "updtCSNOC2018");
            }
  
        }

        /// <summary>
        /// Runs one SQL statement on a command that the caller has already bound to an open
        /// connection; it does not open or check the connection itself. The text is executed as
        /// given, with no parameters, and the rows-affected result is not returned.
        /// </summary>
        private static void execSQL(SqlCeCommand cmd, String strSQL)
        {
            // Replaces the text of the shared command so the next execution runs this statement.
            // The previous ExecuteNonQuery has already finished, since it is synchronous, so
            // swapping the text cannot cut off an earlier statement.
            cmd.CommandText = strSQL;
            // ExecuteNonQuery returns the number of rows changed, which is dropped here, so zero
            // matches and one match look the same. Any exception from this call is not caught
            // here. It goes up to the catch in updtCSNOC2018, which stops all the statements that
            // have not yet run.
            cmd.ExecuteNonQuery();
        }
    }
}
