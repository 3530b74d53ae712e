/*
 * Validates an activation code by parsing it as a long and raising it to a fixed exponent modulo a
 * fixed modulus. The result must equal the first five hex digits of the SHA-1 hash of the device
 * id followed by the serial.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Globalization;

namespace OrbitApp
{

    class License
    {
        internal static bool IsValidCode(string code, string deviceId, string serial)
        {
            if (!long.TryParse(code, out long codeValue))
                return false;

            long code2 = DecryptUsingRsa(codeValue, 2024277427, 179557205);
            byte[] valueBytes = Encoding.ASCII.GetBytes(deviceId + serial);
            var hash = BitConverter.ToString(SHA1.Create().ComputeHash(valueBytes)).Replace("-", "");
            // Five hex digits limit the expected value to 0 through 1048575.
            long temp = long.Parse(hash.Substring(0, 5), NumberStyles.HexNumber);

            return temp == code2;
        }

        /// <summary>
        /// Computes cipher^d mod n: starting from cipher when d is odd or 1 when even, it
        /// multiplies in cipher squared d/2 times; e.g. d = 5 gives c · c² · c² = c⁵.
        /// </summary>
        internal static long DecryptUsingRsa(long cipher, long n, long d)
        {
            long i, out1;

            if (d % 2 == 0)
                out1 = 1;
            else
                out1 = cipher;

            for (i = 1; i <= d / 2; i++)
            {
                long temp1 = (cipher * cipher) % n;
                out1 = (temp1 * out1) % n;
            }

            return out1; 
        }
    }
}
