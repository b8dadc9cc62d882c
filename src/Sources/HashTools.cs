/*
 * Helpers that turn strings into lowercase hex SHA-1 digests and insert colons into a plain MAC
 * address string.
 */
using System.Security.Cryptography;
using System.Text;
using System.Net.NetworkInformation;

namespace CalneRen
{
    public static class HashTools
    {
        public static string HexStringFromBytes(byte[] bytes)
        {
            var sb = new StringBuilder();
            foreach (byte item in bytes)
            {
                // The "x2" format gives two lowercase hex digits per byte, so a 20-byte SHA-1
                // digest becomes 40 characters.
                var hex = item.ToString("x2");
                sb.Append(hex);
            }
            return sb.ToString();
        }
        public static string SHA1HashStringForUTF8String(string s)
        {
            var bytes = Encoding.UTF8.GetBytes(s);

            using (var sha1 = SHA1.Create())
            {
                var hashBytes = sha1.ComputeHash(bytes);

                return HexStringFromBytes(hashBytes);
            }
        }
        private static string ConvertMacAddress(string physicalAddress)
        {
            string newMacAddress = physicalAddress;
            int step = 3;
            // Colons are inserted at indices 2, 5, 8, 11 and 14, and each insert shifts the later
            // text by one, so AABBCCDDEEFF becomes AA:BB:CC:DD:EE:FF.
            for (int i = 1; i <= 5; i++)
                newMacAddress = newMacAddress.Insert(step * i - 1, ":");

            return newMacAddress;
        }
    }
}
