// Stand-in for Windows' WMI (System.Management), which does not exist off Windows: it answers
// the three classes that OrbitApp's Device asks for from what Linux tells in /proc/cpuinfo and
// /sys/class/dmi/id/, and gives null for a value that this machine does not tell.
using System;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string className;

        /// <summary>
        /// Only the class name after FROM is kept; scope, field list and any WHERE clause are
        /// ignored, unlike WMI.
        /// </summary>
        public ManagementObjectSearcher(string scope, string query)
        {
            int from = query.IndexOf(" FROM ", StringComparison.OrdinalIgnoreCase);
            className = query.Substring(from + 6).Trim().Split(' ')[0];
        }

        public ManagementBaseObject[] Get()
        {
            var properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            switch (className.ToLowerInvariant())
            {
                case "win32_processor":
                    properties["Name"] = CpuInfo("model name");
                    properties["ProcessorId"] = null;
                    break;
                case "win32_physicalmemory":
                    // WMI returns one object per installed memory module; this stub always returns
                    // exactly one, with every value null.
                    properties["Manufacturer"] = null;
                    properties["PartNumber"] = null;
                    properties["SerialNumber"] = null;
                    break;
                case "win32_baseboard":
                    properties["Manufacturer"] = Dmi("board_vendor");
                    properties["Product"] = Dmi("board_name");
                    properties["SerialNumber"] = Dmi("board_serial");
                    break;
                default:
                    return new ManagementBaseObject[0];
            }
            return new[] { new ManagementBaseObject(properties) };
        }

        private static string CpuInfo(string key)
        {
            foreach (string line in ReadLines("/proc/cpuinfo"))
            {
                int colon = line.IndexOf(':');
                if (colon > 0 && line.Substring(0, colon).Trim() == key)
                    return line.Substring(colon + 1).Trim();
            }
            return null;
        }

        private static string Dmi(string name)
        {
            string[] lines = ReadLines("/sys/class/dmi/id/" + name);
            return lines.Length > 0 ? lines[0] : null;
        }

        private static string[] ReadLines(string path)
        {
            try
            {
                return File.ReadAllLines(path);
            }
            catch (Exception)
            {
                // Missing or readable by root only.
                return new string[0];
            }
        }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementBaseObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }
    }
}
