/*
 * Formats drive version numbers as dotted byte lists, widening each input to uint before a shared
 * formatter drops the leading zero bytes.
 */
using System.Collections.Generic;

namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// Turns the drive's version numbers into text: the number's bytes from the highest non-zero
    /// one down, joined by dots, so 0x010203 reads "1.2.3".
    /// </summary>
    public static class VersionConverter
    {
        public static string GetSoftwareVersionString(int version)
        {
            return GetVersionString((uint)version);
        }

        public static string GetHardwareVersionString(short version)
        {
            // Casting the short to ushort first keeps a negative value to two bytes: -1 becomes
            // 0xFFFF and reads "255.255" instead of four bytes.
            return GetVersionString((ushort)version);
        }

        public static string GetProtocolVersionString(short version)
        {
            return GetVersionString((ushort)version);
        }

        public static string GetCpldVersionString(short version)
        {
            return GetVersionString((ushort)version);
        }

        private static string GetVersionString(uint version)
        {
            int shift = 24;
            // The loop stops at shift 0 at the latest, so zero still yields "0"; for 0x0200 it
            // passes 24 and 16 and stops at 8, giving "2.0".
            while (shift > 0 && (version >> shift) == 0)
            {
                shift -= 8;
            }

            var parts = new List<string>();
            for (; shift >= 0; shift -= 8)
            {
                parts.Add(((version >> shift) & 0xFF).ToString());
            }
            return string.Join(".", parts);
        }
    }
}
