/*
 * Builds and reads activation identifiers as fixed-size bit arrays that BitArrayTools converts to
 * and from ASCII text. GenerateKey writes the fields in this order: a version field, the bits of a
 * hardware key text from HardwareKeysHandler, and a key number. It then stamps a CRC over them.
 * The readers convert the text back to bits and check the CRC and the version before using other
 * fields. Version 1 is the only layout either side accepts.
 */
using System;
using System.Collections;
using System.Text;

namespace Dratara.Licensing
{
    public static class ActivationIdentifier
    {
        /// <summary>
        /// AI1 and AI2 are passed together to every BitArrayTools call that writes or reads the
        /// version field.
        /// </summary>
        static byte AI1 = 1;
        static byte AI2 = 3;
        /// <summary>
        /// Both CalcAndSetCRC and ValidateCRC receive this value, so generation and validation must
        /// keep using the same one.
        /// </summary>
        static byte AI3 = 4;

        static byte BKV = 1;

        /// <summary>
        /// Bit index where the hardware key bits start. Those bits must fit between here and the
        /// end of the array, or the BitArray indexer throws.
        /// </summary>
        static byte BKS1 = 10;

        /// <summary>
        /// KNP1 and KNL1 locate the key number for both writing and reading. Changing either makes
        /// existing identifiers decode to a different number.
        /// </summary>
        static byte KNP1 = 63;
        static byte KNL1 = 12;

        internal static byte KAL1 = 15;

        internal static string GenerateKey(byte keyVersion, int keyNumber, string hwKey)
        {
            if (keyVersion < 1 || keyVersion > 8) throw new ArgumentOutOfRangeException ("keyVersion", "Value must be 1 to 8");
            if (keyNumber < 1 || keyNumber > 4096) throw new ArgumentOutOfRangeException("keyNumber", "Value must be 1 to 4096");

            BitArray activationIdentifierBA = BitArrayTools.CreateBitArray(KAL1, false);

            switch (keyVersion)
            {
                case 1:
                    {
                        BitArrayTools.SetValueToArray(keyVersion, AI2, activationIdentifierBA, AI1);

                        #region generate and set HardwareKeysHandler here

                        // HardwareKeysHandler first turns hwKey into text using version BKV. That
                        // text is expanded to bits and copied in order from bit BKS1 on.
                        BitArray hardwareKeyHandlerBA = BitArrayTools.ConvertAsciiToBitsArray(HardwareKeysHandler.GenerateKey(BKV, hwKey));

                        int j = BKS1;
                        foreach (bool b in hardwareKeyHandlerBA)
                        {
                            activationIdentifierBA[j++] = b;
                        }

                        #endregion

                        #region Key Number

                        BitArrayTools.SetValueToArray(keyNumber, KNL1, activationIdentifierBA, KNP1);

                        #endregion
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException("keyVersion","Value not supported");
            }

            #region CRC

            // The CRC is computed last so it covers every field already written. Changing any bit
            // after this would make ValidateCRC reject the identifier.
            BitArrayTools.CalcAndSetCRC(activationIdentifierBA, AI3);

            #endregion

            return BitArrayTools.ConvertBitArrayToAscii(activationIdentifierBA);
        }

        /// <summary>
        /// Returns true only when the CRC matches, the version is 1 and HardwareKeysHandler accepts
        /// the ten characters starting at index 2. hwkey is passed to that handler by reference.
        /// Null or empty input throws. After that, any exception gives false, including Substring
        /// on text shorter than 12 characters.
        /// </summary>
        internal static bool ValidateKey(string activationIdentifier, ref string hwkey)
        {
            if (string.IsNullOrEmpty(activationIdentifier)) throw new ArgumentException("Value is null or empty", "activationIdentifier");

            try
            {
                var activationIdentifierBA = BitArrayTools.ConvertAsciiToBitsArray(activationIdentifier);
                if (!BitArrayTools.ValidateCRC(activationIdentifierBA, AI3)) return false;

                return
                    BitArrayTools.GetValueFromArray(activationIdentifierBA, AI1, AI2) == 1 &&
                    HardwareKeysHandler.ValidateKey(
                        activationIdentifier.Substring(2, 10), ref hwkey);
            }
            catch
            {
                return false;
            }
        }

        internal static bool CheckCRC(string activationIdentifier)
        {
            if (string.IsNullOrEmpty(activationIdentifier)) throw new ArgumentException("Value is null or empty", "activationIdentifier");
            try
            {
                var activationIdentifierBA = BitArrayTools.ConvertAsciiToBitsArray(activationIdentifier);
                return BitArrayTools.ValidateCRC(activationIdentifierBA, AI3);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike the other readers, this neither checks the CRC nor catches exceptions, so invalid
        /// text surfaces as whatever the conversion throws.
        /// </summary>
        internal static int GetKeyVersion(string activationIdentifier)
        {
            var activationIdentifierBA = BitArrayTools.ConvertAsciiToBitsArray(activationIdentifier);
            return BitArrayTools.GetValueFromArray(activationIdentifierBA, AI1, AI2);
        }

        /// <summary>
        /// The key number of a version 1 identifier, or -1.
        /// </summary>
        internal static int GetKeyNumber(string activationIdentifier)
        {
            try
            {
                var activationIdentifierBA = BitArrayTools.ConvertAsciiToBitsArray(activationIdentifier);
                // No CRC check is made here, so an identifier whose CRC fails can still yield a
                // number.
                if (BitArrayTools.GetValueFromArray(activationIdentifierBA, AI1, AI2) != 1) return -1;
                return BitArrayTools.GetValueFromArray(activationIdentifierBA, KNP1, KNL1);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// A bad secret key or an empty identifier throws. A CRC mismatch, a version other than 1
        /// or any decoding exception returns -1.
        /// </summary>
        public static int GetKeyNumber(string secretKey, string activationIdentifier)
        {
            if (!SecretKey.Validate(secretKey)) throw new ArgumentException("Invalid secret key", "secretKey");
            if (string.IsNullOrEmpty(activationIdentifier)) throw new ArgumentException("Value is null or empty", "activationIdentifier");

            if (!CheckCRC(activationIdentifier)) return -1;

            try
            {
                var activationIdentifierBA = BitArrayTools.ConvertAsciiToBitsArray(activationIdentifier);
                int keyVersion = BitArrayTools.GetValueFromArray(activationIdentifierBA, AI1, AI2);
                switch (keyVersion)
                {
                    case 1:
                        return BitArrayTools.GetValueFromArray(activationIdentifierBA, KNP1, KNL1);
                    default:
                        break;
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Puts a dash after every third original character. Each insert shifts later positions by
        /// one, hence the +1, +2, +3. For example, "ABCDEFGHIJKLMNO" becomes "ABC-DEF-GHI-JKL-MNO".
        /// Text shorter than 12 characters makes an Insert throw.
        /// </summary>
        public static string Format(string activationIdentifier)
        {
            var activationBuilder = new StringBuilder(activationIdentifier);
            activationBuilder.Insert(1*3, '-');
            activationBuilder.Insert(2*3+1, '-');
            activationBuilder.Insert(3*3+2, '-');
            activationBuilder.Insert(4*3+3, '-');
            return activationBuilder.ToString();
        }
    }
}
