/*
 * Packs license-key bits into characters from a 32-letter alphabet, five bits per character, and
 * guards them with a 5-bit checksum. The methods work in pairs: SetValueToArray writes a field and
 * GetValueFromArray reads it back, CalcAndSetCRC stores the checksum and ValidateCRC checks it,
 * and ConvertBitArrayToAscii and ConvertAsciiToBitsArray map bits to text and back. All multi-bit
 * values are stored least significant bit first, starting at the given index.
 */
namespace Dratara.Licensing {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using System.Text;

    internal static class BitArrayTools {

        /// <summary>
        /// A character's position in this string is its 5-bit value. Thirty-two characters cover
        /// every value from 0 to 31.
        /// </summary>
        private static string BAT1 = "V72DM3FKZB9CXAWEGLQ4HT6NP1R8YU5J";  // Base32 alfanumeric characters, without 0, O and I
        private static byte BAT2 = 5;  // Least bits count per character

        /// <summary>
        /// Taking the sum modulo 32 gives 0 to 31, which fits exactly in the BAT4 bits.
        /// </summary>
        private static byte BAT3 = 32; // CRC modulo
        private static byte BAT4 = 5; // Bits used by CRC

        /// <summary>
        /// Allocates five bits per key character, so a 25-character key gets 125 bits.
        /// </summary>
        internal static BitArray CreateBitArray(int keyAlphanumericLength, bool initializeRandomValues) {
            var result = new BitArray(BAT2 * keyAlphanumericLength);
            if (initializeRandomValues)
                FillRandomValues(result);
            return result;
        }

        /// <summary>
        /// BitArray.CopyTo packs bit 0 into the low bit of byte 0, and unused high bits of the last
        /// byte stay zero. The checksum is the byte sum modulo crcMod; bytes 200 and 100 give 300 %
        /// 32 = 12.
        /// </summary>
        internal static byte CalcCRC(BitArray bitArray, int crcMod) {
            // Converts bitsStream to bytes stream
            var bitArrayConvertIdx = (int)Math.Ceiling(bitArray.Length / 8.0);
            var bytes = new byte[bitArrayConvertIdx];
            Array.Clear(bytes, 0, bitArrayConvertIdx);
            bitArray.CopyTo(bytes, 0);

            var sum = 0;
            foreach (var @byte in bytes)
                sum += @byte;

            var result = (byte)(sum % crcMod);
            return result;
        }

        /// <summary>
        /// Zeroing the checksum bits first keeps the old checksum out of its own sum. ValidateCRC
        /// zeroes them the same way, so both sides sum identical data. crcStartIdx + 5 must not
        /// exceed the array length.
        /// </summary>
        internal static void CalcAndSetCRC(BitArray bitArray, int crcStartIdx) {
            // clear crc bits
            SetValueToArray(0, BAT4, bitArray, crcStartIdx);
            // counting crc
            var result = CalcCRC(bitArray, BAT3);
            // updating crc in bits array
            SetValueToArray(result, BAT4, bitArray, crcStartIdx);
        }

        internal static int GetCRC(BitArray bitArray, int crcStartIdx, byte crcLength) {
            return GetValueFromArray(bitArray, crcStartIdx, crcLength);
        }

        /// <summary>
        /// Works on a clone, so the caller's array keeps its stored checksum.
        /// </summary>
        internal static bool ValidateCRC(BitArray bitArray, int crcStartIdx) {
            // getting inside CRC
            var crcFromBitArray = GetCRC(bitArray, crcStartIdx, BAT4);
            // clearing crc bits to calc
            var valueToCalcCrc = (BitArray)bitArray.Clone();
            SetValueToArray(0, BAT4, valueToCalcCrc, crcStartIdx);
            var crcCalculated = CalcCRC(valueToCalcCrc, BAT3);
            return crcFromBitArray == crcCalculated;
        }

        /// <summary>
        /// Writes only the lowest valueLeastBitsCount bits and drops higher ones. With value 13 and
        /// count 5, the bits written are true, false, true, true, false.
        /// </summary>
        internal static void SetValueToArray(int value, byte valueLeastBitsCount, BitArray bitArray, int bitArrayStartIdx) {
            for (var i = 0; i < valueLeastBitsCount; i++) {
                var ii = 1u << i;
                bitArray[bitArrayStartIdx++] = (value & ii) == ii;
            }
        }

        /// <summary>
        /// Reverses SetValueToArray: those same five bits read back as 1 + 4 + 8 = 13.
        /// </summary>
        internal static int GetValueFromArray(BitArray bitArray, int startIdx, byte leastBitsCount) {
            var result = 0;

            for (var i = 0; i < leastBitsCount; i++) {
                if (bitArray[startIdx++])
                    result |= (1 << i);
            }

            return result;
        }

        /// <summary>
        /// Each group of five bits, least significant first, picks one character. Bits 1,0,1,0,0
        /// give BAT1[5]. Arrays from CreateBitArray have a multiple of five bits, so every group is
        /// complete.
        /// </summary>
        internal static string ConvertBitArrayToAscii(BitArray bitArray) {
            // alfanumeric key length
            var alfaBitArray = (int)Math.Ceiling((double)bitArray.Length / BAT2);

            string result = string.Empty;
            // converting byte to character
            for (var i = 0; i < alfaBitArray; i++) {
                byte keyAlfavit = 0; ;
                var bitIdx = i * BAT2;
                for (byte j = 0; j < BAT2; j++) {
                    if (bitArray[bitIdx + j]) {
                        keyAlfavit |= (byte)(1 << (int)j);
                    }
                }
                result += BAT1[keyAlfavit];
            }
            return result;
        }

        internal static BitArray ConvertAsciiToBitsArray(string key) {
            return ConvertAsciiToBitsArray(key, 0);
        }

        /// <summary>
        /// IndexOf is case-sensitive, so a character not in BAT1, including a lowercase letter, is
        /// written as valueForUnknownChar. Only that value's low five bits are kept, and the
        /// one-argument overload passes 0.
        /// </summary>
        internal static BitArray ConvertAsciiToBitsArray(string key, byte valueForUnknownChar) {
            var bitCount = key.Length * BAT2;
            var result = new BitArray(bitCount);
            var bitIdx = 0;
            for (var i = 0; i < key.Length; i++) {
                var alfaIndex = BAT1.IndexOf(key[i]);
                // something wrong with key, unknown char in licenseKey
                if (alfaIndex == -1)
                    alfaIndex = valueForUnknownChar;
                for (byte j = 0; j < BAT2; j++) {
                    var pow = (byte)(1 << j);
                    result[bitIdx++] = (alfaIndex & pow) == pow;
                }
            }
            return result;
        }

        /// <summary>
        /// Draws (n + 7) / 8 bytes from the cryptographic generator, which is 16 bytes for 125
        /// bits. Bit i is taken from bit i % 8 of byte i / 8.
        /// </summary>
        private static void FillRandomValues(BitArray bitArray) {
            var maxBitsCount = bitArray.Length;
            var randomBytes = new byte[(maxBitsCount + 7) / 8];
            using (var rand = new RNGCryptoServiceProvider()) {
                rand.GetBytes(randomBytes);
            }
            for (var i = 0; i < maxBitsCount; i++) {
                var value = (randomBytes[i / 8] & (1 << (i % 8))) != 0;
                bitArray.Set(i, value);
            }
        }

    }
}
