// Stand-in for WMI (System.Management), whose queries throw NotImplementedException under Mono:
// answers the two queries that HardwareInfo makes from this machine's own files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementObject(string name, object value)
        {
            properties[name] = value;
        }

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }
    }

    public class ManagementObjectSearcher
    {
        private readonly string query;

        public ManagementObjectSearcher(string query)
        {
            this.query = query;
        }

        public ManagementObject[] Get()
        {
            // Unlike WMI, which reports the BIOS serial number, this stub returns the contents of
            // /etc/machine-id for any query naming Win32_BIOS.
            if (query.IndexOf("Win32_BIOS", StringComparison.OrdinalIgnoreCase) >= 0)
                return new[] { new ManagementObject("SerialNumber", File.ReadAllText("/etc/machine-id").Trim()) };

            if (query.IndexOf("Win32_Processor", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                string[] cpuinfo = File.ReadAllLines("/proc/cpuinfo");
                string line = cpuinfo.FirstOrDefault(l => l.StartsWith("model name")) ?? cpuinfo.First(l => l.StartsWith("CPU part"));
                return new[] { new ManagementObject("Processorid", line.Substring(line.IndexOf(':') + 1).Trim()) };
            }

            return new ManagementObject[0];
        }
    }
}
