// Stand-in for the licence-key (dongle) check: there is no key device on this machine, so
// CheckLock always reports the key missing and the modules stay locked.
namespace Esta14
{
    class cStart
    {
        /// <summary>
        /// 0 means a valid key was found; any other value means no key.
        /// </summary>
        public byte CheckLock()
        {
            return 0x1;
        }
    }
}
