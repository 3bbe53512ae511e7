using System;
using Microsoft.Win32;

namespace Esta14
{
    public class ModifyRegistry
    {
        /// <summary>
        /// BaseRegistryKey to resolve howto open particular registry trre
        /// </summary>
        RegistryKey baseRegistryKey = Registry.CurrentUser;
        /// <summary>
        /// SubKey to indicathe the path to the key
        /// </summary>
        string subKey = @"Pojates21\Options";

        /// <summary>
        /// Reads the value stored under the given key name and decodes it from hex.
        /// If the options subkey does not exist it is created first.
        /// </summary>
        /// <param name="KeyName"></param>
        /// <returns></returns>
        public string ReadReg(string KeyName)
        {
            try
            {
                string rtn = ""; //retun value
                RegistryKey key1 = baseRegistryKey; //base reg key
                RegistryKey key2 = key1.OpenSubKey(subKey); //subkey


                if (key2 == null)//first try to open subkey
                {
                    RegistryKey key3 = key1.CreateSubKey(subKey);
                    // On a new key, "KeyInfo" holds an empty string, which decodes to "".
                    key3.SetValue("KeyInfo", "");
                    key2 = key1.OpenSubKey(subKey);
                }

                    // A KeyName that has no value gives null here, and ToString then throws.
                    rtn = key2.GetValue(KeyName).ToString();
                
                // Each two-digit pair becomes one character, so "4142" reads back as "AB".
                rtn = toChar(rtn);
                return rtn;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// This method takes two strings as input, the first one is
        /// the key of the registry and the second is the value associated to
        /// that key. The value is stored hex-encoded in the options subkey,
        /// which is created if needed.
        /// </summary>
        /// <param name="KeyName"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        public bool SaveReg(string KeyName, string Value)
        {
            try
            {
                RegistryKey key1 = baseRegistryKey;
                // CreateSubKey opens the key for writing if it already exists.
                RegistryKey key2 = key1.CreateSubKey(subKey);
                string sValue = toAsci(Value);
                key2.SetValue(KeyName, sValue);

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public string toAsci(string str)
        {
            string result = "";

            // ASCII turns any non-ASCII character into '?', so such text never round-trips.
            byte[] xx = System.Text.Encoding.ASCII.GetBytes(str);
            foreach (byte b in xx)
            {
                // Two uppercase hex digits per byte, e.g. "AB" becomes "4142".
                result += (b).ToString("X2");
            }
            return result;
        }

        public string toChar(string str)
        {
            string result = "";

            // Steps by two, so an odd-length string makes Substring throw on the last pair.
            for (int i = 0; i < str.Length; i = i + 2)
            {
                string xx = str.Substring(i, 2);
                result +=  Convert.ToChar(Convert.ToUInt32(xx, 16)).ToString();
            }
            return result;
        }
    }
}
