/*
 * Builds a hardware fingerprint from WMI queries for the processor, the first memory module and
 * the baseboard, and condenses it into a 12-digit device id. Each fingerprint string is fetched on
 * first read and kept in a static field for the rest of the process. DeviceId hashes each string
 * with a fixed salt through SHA-256 and seeds Random with four bytes of each hash. It keeps
 * leading digits of each resulting number and appends a two-digit digit sum as a check value.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Management;


namespace OrbitApp
{

    class Device
    {

        private static string cpu;

        /// <summary>
        /// Only a null field triggers a query, so an empty result is cached like any other.
        /// </summary>
        public static string Cpu => cpu ?? (cpu = GetCpu());

        private static string ram;

        public static string Ram => ram ?? (ram = GetRam());

        private static string baord;
        
        public static string Board => baord ?? (baord = GetBoard());
        
        /// <summary>
        /// Returns "name , id" for the first processor WMI reports, writing "&lt;null&gt;" for a
        /// missing property; the result is an empty string when the query yields no objects.
        /// </summary>
        private static string GetCpu()
        {
            StringBuilder result = new StringBuilder();
            var search = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Processor");
            foreach (ManagementBaseObject obj in search.Get())
            {
                var name = obj["Name"];
                var id = obj["ProcessorId"];

                if (name == null)
                    result.Append("<null>");
                else
                    result.Append(name.ToString().Trim());

                result.Append(" , ");
                if (id == null)
                    result.Append("<null>");
                else
                    result.Append(id.ToString().Trim());

                // Stops after the first object, so a machine with several processors still gives
                // one value in the same format.
                break;
            }
            return result.ToString();
        }

        /// <summary>
        /// Same pattern as GetCpu, giving "manufacturer , part number , serial" for the first
        /// memory module only.
        /// </summary>
        private static string GetRam()
        {

            StringBuilder result = new StringBuilder();
            var search = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PhysicalMemory");

            foreach (ManagementBaseObject obj in search.Get())
            {
                var partNumber = obj["PartNumber"];
                var manufacturer = obj["Manufacturer"];
                var serialNumber = obj["SerialNumber"];

                if (manufacturer == null)
                    result.Append("<null>");
                else
                    result.Append(manufacturer.ToString().Trim());

                result.Append(" , ");
                if (partNumber == null)
                    result.Append("<null>");
                else
                    result.Append(partNumber.ToString().Trim());


                result.Append(" , ");
                if (serialNumber == null)
                    result.Append("<null>");
                else
                    result.Append(serialNumber.ToString().Trim());


                break;
            }
            return result.ToString();
        }

        /// <summary>
        /// Same pattern again, giving "manufacturer , product , serial" for the first baseboard
        /// object.
        /// </summary>
        private static string GetBoard()
        {
            StringBuilder result = new StringBuilder();
            var search = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BaseBoard");
            foreach (ManagementBaseObject obj in search.Get())
            {

                var product = obj["Product"];
                var serial = obj["SerialNumber"];
                var manufacturer = obj["Manufacturer"];

                if (manufacturer == null)
                    result.Append("<null>");
                else
                    result.Append(manufacturer.ToString().Trim());

                result.Append(" , ");
                if (product  == null)
                    result.Append("<null>");
                else
                    result.Append(product.ToString().Trim());


                result.Append(" , ");
                if (serial == null)
                    result.Append("<null>");
                else
                    result.Append(serial.ToString().Trim());

                break;
            }
            return result.ToString();
        }

        /// <summary>
        /// Result is 3 CPU digits, 3 RAM digits, 4 board digits and a 2-digit checksum, so always
        /// 12 characters.
        /// </summary>
        public static string DeviceId()
        {
            int cpu1 = GetId(Cpu, 19);
            int ram1 = GetId(Ram, 23);
            int board1 = GetId(Board, 8);

            // d3 pads to at least three digits and Substring keeps the leading three, so 7 becomes
            // "007" and 1234567 becomes "123".
            string cpuInt = string.Format("{0:d3}", cpu1).Substring(0,3);
            string ramInt = string.Format("{0:d3}", ram1).Substring(0, 3);
            string boardInt = string.Format("{0:d4}", board1).Substring(0, 4);

            string s = cpuInt + ramInt + boardInt;
            int sum = 0;
            // Adds the ten digits of s; the maximum is 90, so d2 always yields two characters,
            // e.g. "1234567890" sums to 45, giving "45".
            for (int i = 0; i < 10; i++)
                sum += int.Parse(s.Substring(i, 1));
            string sumInt = string.Format("{0:d2}", sum);

            return cpuInt + ramInt + boardInt + sumInt;
        }

        /// <summary>
        /// The index picks which four bytes of the 32-byte hash seed Random; 8, 19 and 23 all leave
        /// four bytes to read.
        /// </summary>
        private static int GetId(string text, int index)
        {
            var phrase = "<device-id-salt>";


            var encoder = SHA256.Create();
            var hash = encoder.ComputeHash(Encoding.UTF8.GetBytes(text + phrase));
            // On little-endian machines the array is reversed before ToInt32 reads it, so the
            // index refers to the reversed order.
            if (BitConverter.IsLittleEndian)
                Array.Reverse(hash);
            var r = new Random(BitConverter.ToInt32(hash, index));
            return r.Next();

        }
    }
}
