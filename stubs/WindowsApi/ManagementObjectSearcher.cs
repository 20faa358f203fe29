// Stand-in for System.Management (WMI), which exists only on Windows. It answers the one query
// the game makes, TotalPhysicalMemory, from this machine's /proc/meminfo.
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string query;

        public ManagementObjectSearcher(string query)
        {
            this.query = query;
        }

        /// <summary>
        /// One row holding the total physical memory in bytes, or none for any other query.
        /// </summary>
        public IEnumerable<ManagementObject> Get()
        {
            if (query.Contains("TotalPhysicalMemory"))
            {
                ManagementObject row = new ManagementObject();
                row.values["TotalPhysicalMemory"] = MemInfo.ReadKiloBytes("MemTotal") * 1024;
                yield return row;
            }
        }
    }

    public class ManagementObject
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return values[propertyName]; }
        }
    }

    /// <summary>
    /// Reads one "Name:   value kB" line of /proc/meminfo.
    /// </summary>
    internal static class MemInfo
    {
        internal static long ReadKiloBytes(string name)
        {
            foreach (string line in IO.File.ReadLines("/proc/meminfo"))
            {
                if (line.StartsWith(name + ":"))
                {
                    return long.Parse(line.Substring(name.Length + 1).Trim().Split(' ')[0]);
                }
            }
            throw new InvalidOperationException(name + " is not in /proc/meminfo");
        }
    }
}
