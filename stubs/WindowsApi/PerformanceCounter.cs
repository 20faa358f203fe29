// Stand-in for the Windows performance counter "Memory / Available MBytes", which .NET does
// not provide on Linux. It reads MemAvailable from this machine's /proc/meminfo.
namespace System.Diagnostics
{
    public class PerformanceCounter
    {
        public PerformanceCounter(string categoryName, string counterName)
        {
            if (categoryName != "Memory" || counterName != "Available MBytes")
            {
                throw new InvalidOperationException("Counter " + categoryName + "/" + counterName + " is not available");
            }
        }

        /// <summary>
        /// Free memory in megabytes.
        /// </summary>
        public float NextValue()
        {
            return System.Management.MemInfo.ReadKiloBytes("MemAvailable") / 1024f;
        }
    }
}
