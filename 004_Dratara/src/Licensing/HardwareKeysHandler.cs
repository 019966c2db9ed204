/*
 * Builds and checks hardware licence keys packed into a bit array that is rendered as ASCII text.
 * GenerateKey fills a fixed layout: a version field, seven characters of a source string as bits,
 * a seven-bit checksum of those bits, and a checksum over the whole array. ValidateKey decodes a
 * stored key, checks the whole-array checksum, reads the version field and, for version 1 only,
 * regenerates a key from the FTDI chip ID of each attached RUD2 device and compares.
 * CheckConnectionWithHWKey chooses between that local check and a network licence server, and
 * reports the outcome as a reason code.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using static Dratara.TimeAndAttendance.Program;
using RACSControllersSDK;

namespace Dratara.Licensing
{
    internal class HardwareKeysHandler
    {
        private static byte BSN1 = 0;
        private static byte BSN2 = 3;
        private static byte BSN3 = 3;
        private static byte BIOS_START_1 = 8;
        private static byte BIOS_CRC_POS_1 = 43;
        private static byte BIOS_CRC_LENGTH_1 = 7;
        private static byte BIOS_CRC_MOD_1 = 128;
        private static int KEY_ALPHANUMERIC_LENGTH_1 = 10;

        /// <summary>
        /// The source string is shortened to its first five and last two characters. For example,
        /// an ID "ABCDEFGH" becomes "ABCDEGH". An ID shorter than five characters makes Substring
        /// throw. ValidateKey rebuilds keys through this method, so any change to the layout makes
        /// keys already issued fail to validate.
        /// </summary>
        internal static string GenerateKey(byte keyVersion, string hwKeyNo)
        {
            var bitArray = BitArrayTools.CreateBitArray(KEY_ALPHANUMERIC_LENGTH_1, false);
            BitArray tempArray;
            int crc;

            switch (keyVersion)
            {
                case 1:
                    // This uses the same argument order as the checksum write further down, so
                    // keyVersion goes into BSN2 bits starting at offset BSN1. ValidateKey reads
                    // the type back from those same bits.
                    BitArrayTools.SetValueToArray(keyVersion, BSN2, bitArray, BSN1);

                    var value = false;

                    var str = hwKeyNo.Substring(0, 5) + hwKeyNo.Substring(hwKeyNo.Length - 2);

                    tempArray = BitArrayTools.ConvertAsciiToBitsArray(str, 12);

                    ///////////////////////////////////
                    //Записываем BIOS_KEY
                    var pos = BIOS_START_1;

                    // Each bit of the seven characters is copied in order, starting at
                    // BIOS_START_1. The position advances once per bit.
                    foreach (var val in tempArray)
                    {
                        value = (bool)val;

                        bitArray[pos++] = value;
                    }

                    crc = BitArrayTools.CalcCRC(tempArray, BIOS_CRC_MOD_1);
                    // A field length of 7 gives 2^7 = 128 values, which matches the modulus
                    // BIOS_CRC_MOD_1.
                    BitArrayTools.SetValueToArray(crc, BIOS_CRC_LENGTH_1, bitArray, BIOS_CRC_POS_1);

                    // This must run after every other field is written, because it covers the
                    // whole array. ValidateKey checks it with the same BSN3 argument.
                    BitArrayTools.CalcAndSetCRC(bitArray, BSN3);
                    break;

                case 2:
                    var rand = new Random();

                    var i = rand.Next();

                    // Padding to ten digits makes both substrings valid, because int values are at
                    // most ten digits long. For example, 12345 becomes "0000012345", which gives
                    // "00000" + "45" = "0000045".
                    var sI = i.ToString().PadLeft(10, '0');

                    var s = sI.Substring(0, 5) + sI.Substring(sI.Length - 2);

                    tempArray = BitArrayTools.ConvertAsciiToBitsArray(s, 12);

                    ///////////////////////////////////
                    //Записываем BIOS_KEY
                    pos = BIOS_START_1;

                    foreach (var val in tempArray)
                    {
                        value = (bool)val;

                        bitArray[pos++] = value;
                    }

                    crc = BitArrayTools.CalcCRC(tempArray, BIOS_CRC_MOD_1);
                    BitArrayTools.SetValueToArray(crc, BIOS_CRC_LENGTH_1, bitArray, BIOS_CRC_POS_1);

                    // ValidateKey has a branch only for type 1, so keys built here always fail
                    // that check.
                    BitArrayTools.CalcAndSetCRC(bitArray, BSN3);
                    break;

                default:
                    throw new ArgumentOutOfRangeException("keyVersion", "Value not supported");
            }

            return BitArrayTools.ConvertBitArrayToAscii(bitArray);
        }

        internal static bool ValidateKey(string biosKey, ref string hwKey)
        {
            // The key is stored before any check runs, so even an invalid key is kept in
            // ProgramLicense.HWKey.
            ProgramLicense.HWKey = biosKey;

            try
            {
                var values = BitArrayTools.ConvertAsciiToBitsArray(biosKey);

                bool crcValid = BitArrayTools.ValidateCRC(values, BSN3);

                if (!crcValid) return false;

                byte keyType = (byte)BitArrayTools.GetValueFromArray(values, BSN1, BSN2);

                switch (keyType)
                {
                    case 1:
                        bool reconnect = false;

                        // A key is valid only when it equals the key regenerated from the chip ID
                        // of one of these devices. Any exception, such as a chip ID that is too
                        // short, is caught below and gives false.
                        List<SerialPortDescriptor> ports = RACSChannel.RUD2Devices(ref reconnect);

                        foreach (var port in ports)
                        {
                            var key = GenerateKey(keyType, port.FTDIChipID);

                            if (key == biosKey)
                            {
                                hwKey = biosKey;
                                ProgramLicense.HWKeyConnected = true;

                                return true;
                            }
                        }

                        // A failed match clears hwKey but leaves HWKeyConnected as it was.
                        hwKey = string.Empty;
                        return false;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sets reason to 0 on success. It sets -1 when the locally stored key fails validation,
        /// and -2 when the licence server reports no key or the call throws.
        /// </summary>
        public static bool CheckConnectionWithHWKey(bool network, ref int reason)
        {
            bool connected = false;

            if (!network)
            {
                string hwKey = string.Empty;

                connected = ValidateKey(Properties.Settings.Default.HWKey, ref hwKey);

                if (connected)
                {
                    reason = 0;
                }
                else
                {
                    reason = -1;
                }

                return connected;
            }

            try
            {
                connected = TimeAndAttendance.Forms.MainForm.LicenseWorkstationClient.RLSClient.CheckHWKeyConnection();
            }
            catch
            {
                connected = false;
            }

            if (connected)
            {
                reason = 0;
            }
            else
            {
                reason = -2;
            }

            return connected;
        }
    }
}
