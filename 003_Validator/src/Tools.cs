using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Validator
{
    class Tools
    {
        /// <summary>
        /// The 32 characters a serial number is written in, each worth its index (0-31):
        /// the digits and the capital letters without I, L, O and U.
        /// </summary>
        private const string KeyAlphabet = "0123456789ABCDEFGHJKMNPQRSTVWXYZ";

        /// <summary>
        /// Day 0 of the expiry date that the last four characters of a serial number carry.
        /// </summary>
        private static readonly DateTime KeyDateEpoch = new DateTime(2000, 1, 1);

        /// <summary>
        /// The public time server whose date the trial and the serial number's expiry are checked against.
        /// </summary>
        private const string NtpServer = "pool.ntp.org";

        /// <summary>
        /// Appends a time-stamped line to Validator.log in the settings folder (the folder of Config.dat).
        /// A log that cannot be written is skipped: logging never stops a check.
        /// </summary>
        public static void WriteLog(string message)
        {
            try
            {
                string folder = ConfigSetting.GetSettingFolder();
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, "Validator.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + message + Environment.NewLine);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The current time from the SNTP server NtpServer, in UTC moved by utcOffsetHours (0 gives UTC).
        /// Throws when the server does not answer: the local clock is never used in its place, since the
        /// trial and the serial number's date are checked against it.
        /// </summary>
        public static DateTime GetNtpTime(int utcOffsetHours)
        {
            byte[] packet = new byte[48];
            packet[0] = 0x1B; // leap indicator 0, version 3, mode 3 (client)

            using (UdpClient udp = new UdpClient())
            {
                udp.Client.SendTimeout = 3000;
                udp.Client.ReceiveTimeout = 3000;
                udp.Connect(NtpServer, 123);
                udp.Send(packet, packet.Length);
                IPEndPoint remote = null;
                packet = udp.Receive(ref remote);
            }
            if (packet.Length < 48 || (packet[1] == 0))
            {
                throw new InvalidDataException("The time server " + NtpServer + " sent no time.");
            }

            // Transmit timestamp: seconds and fraction since 1900-01-01 UTC, big-endian, at bytes 40-47.
            ulong seconds = (ulong)packet[40] << 24 | (ulong)packet[41] << 16 | (ulong)packet[42] << 8 | packet[43];
            ulong fraction = (ulong)packet[44] << 24 | (ulong)packet[45] << 16 | (ulong)packet[46] << 8 | packet[47];
            if ((seconds & 0x80000000) == 0)
            {
                seconds += 0x100000000; // era 1: from 2036-02-07 on
            }
            DateTime utc = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).AddTicks((long)((fraction * (ulong)TimeSpan.TicksPerSecond) >> 32));
            return utc.AddHours(utcOffsetHours);
        }

        /// <summary>
        /// The expiry date of a serial number from its sixth group: the group's last four characters are
        /// a base-32 day count (most significant first, values as in KeyMapping) from 2000-01-01.
        /// </summary>
        public static DateTime GetValidDate(string keyGroup)
        {
            int days = 0;
            foreach (char c in keyGroup.Substring(keyGroup.Length - 4))
            {
                days = days * 32 + KeyMapping(c);
            }
            return KeyDateEpoch.AddDays(days);
        }

        /// <summary>
        /// The value (0-31) of one serial number character; Validation.IsValidSerialNumber needs the
        /// values of all 30 characters to add up to a multiple of 32. Lower case counts as upper case;
        /// any other character throws.
        /// </summary>
        public static int KeyMapping(char keyChar)
        {
            int value = KeyAlphabet.IndexOf(char.ToUpperInvariant(keyChar));
            if (value < 0)
            {
                throw new ArgumentException("'" + keyChar + "' is not a serial number character.");
            }
            return value;
        }
    }
}
