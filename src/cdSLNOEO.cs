namespace Esta14
{
    /// <summary>
    /// Serial numbers for order "P", where each picked item keeps its own ItemNo (the pick or
    /// insert position that cdCopyItemEO writes), with its sub-heads beside it.
    /// </summary>
    class cdSLNOEO
    {
        /// <summary>
        /// Numbers the current table and sub-estimate in ItemNo order with cdSLNo's depth rules
        /// (cdSLNo.makeSlNoWoEO, the numbering order "O" uses too).
        /// </summary>
        public void makeSlNoWo()
        {
            cdSLNo sl = new cdSLNo();
            sl.makeSlNoWoEO(GlobalClass.tableEstItems, GlobalClass.subID);
        }
    }
}
