/*
 * Builds a machine identifier from the BIOS serial number and processor ID, both read through WMI
 * queries. The two values are joined and hashed with SHA-1, and the resulting hex digest is cached
 * in a static field.
 */
using System;
using System.Management;

namespace CalneRen
{
    public static class HardwareInfo
    {
        /// <summary>
        /// An empty string means the identifier has not been computed yet. Once it is set, later
        /// calls return it without querying WMI again.
        /// </summary>
        private static string UID = "";

        public static string Create_UID()
        {
            try
            {
                if (UID == "")
                {
                    // The BIOS serial comes first, then the processor ID, with no separator, and
                    // the pair is hashed as one UTF-8 string.
                    UID = HashTools.SHA1HashStringForUTF8String(HardwareInfo.Get_BIOS_SerialNumber() + HardwareInfo.Get_Processorid());  
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

            return UID;
        }

        private static string Get_BIOS_SerialNumber()
        {
            string Return = string.Empty;
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(" Select * From Win32_BIOS ");
            // If several BIOS objects are returned, each overwrites the last. If none are
            // returned, the result stays empty.
            foreach (ManagementObject share in searcher.Get())
            {
                Return = Convert.ToString(share["SerialNumber"]);
            }
            return Return.Trim();
        }

        private static string Get_Processorid()
        {
            string Return = string.Empty;
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(" Select * From Win32_Processor ");
            foreach (ManagementObject share in searcher.Get())
            {
                Return = Convert.ToString(share["Processorid"]);
            }
            // Unlike the BIOS serial, this value is returned without trimming.
            return Return;
        }

    }
}
