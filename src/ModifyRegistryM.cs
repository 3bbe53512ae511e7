using System;
using Microsoft.Win32; //For  RegistryKey and Registry

/* Modify Registry */

namespace Esta14
{
    public class ModifyRegistryM
    {
        //Where is located base Registry key in Windows Registry Tree.
        //Registry.CurrentUser - HKEY_CURRENT_USER.
        //Registry.LocalMachine - HKEY_LOCAL_MACHINE
        private RegistryKey baseRegistryKey = Registry.CurrentUser;

        //Sub key name
        private string subKey = @"Milator\Options";

        /// <summary>
        /// Makes sure the options key exists under the current user.
        /// </summary>
        public void CreaReg()
        {
            try
            {

                RegistryKey rk = baseRegistryKey;
                RegistryKey sk1 = rk.OpenSubKey(subKey);

                // If the Registry Sub Key does not exist - create it.
                if (sk1 == null)
                {
                    rk.CreateSubKey(subKey);
                }


            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Returns the stored option as text; a value missing from an existing key is created empty
        /// and returned as an empty string.
        /// </summary>
        public string ReadReg(string KeyName)
        {
            // Opening the registry key

            try
            {
                string a = "";

                RegistryKey rk = baseRegistryKey;
                // If the subkey itself is missing this is null and the next line throws, so
                // CreaReg should be called first.
                RegistryKey sk1 = rk.OpenSubKey(subKey);

                object obj = sk1.GetValue(KeyName);
                if (obj == null)
                {
                    RegistryKey msk = rk.CreateSubKey(subKey);
                    msk.SetValue(KeyName, "");
                    sk1 = rk.OpenSubKey(subKey);
                    obj = sk1.GetValue(KeyName);
                }

                a = obj.ToString();
                return a;
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// CreateSubKey opens the key for writing and also creates it if absent; the method returns
        /// true or throws, never false.
        /// </summary>
        public bool SaveReg(string KeyName, string Value)
        {
            // Opening the registry key

            try
            {
                RegistryKey rk = baseRegistryKey;
                RegistryKey sk1 = rk.CreateSubKey(subKey);
                // Save a new value in it
                sk1.SetValue(KeyName, Value);

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }



    }

}
