/*
 * Encrypts and decrypts byte arrays with AES-128 in CBC mode, placing a 16-byte header in front of
 * the ciphertext. The public Encrypt draws a random IV and writes the count of zero bytes needed
 * to reach a 16-byte boundary into IV byte 1. It then encrypts through GetRijndaelManaged and the
 * private Encrypt, masks the IV and prepends it. The public Decrypt unmasks the header back into
 * that IV, decrypts the rest and drops as many trailing bytes as IV byte 1 says.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace RACSControllersSDK
{
    /// <summary>
    /// Cryptography functionality for EKey
    /// </summary>
    class Cryptography
    {
        /// <summary>
        /// Encruption method
        /// </summary>
        /// <param name="data">Data to encrypt</param>
        /// <param name="aesPassword">AES key</param>
        /// <returns>Encrypted data</returns>
        public static byte[] Encrypt(byte[] data, byte[] aesPassword)
        {
            // b is first the CBC IV and later, once masked, the header; byte 1 holds the pad count
            // and every other byte comes from the cryptographic generator, so equal inputs give
            // different outputs.
            byte[] b = new byte[16];
            byte[] randomBytes = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(randomBytes);
            }

            for (int i = 0; i < 16; i++)
            {
                if (i == 1) //length 
                {
                    if ((data.Length % 16) == 0)
                    {
                        b[i] = 0;
                    }
                    else
                    {
                        // Pad count is the gap to the next multiple of 16: for 20 bytes, extra
                        // becomes 2 and b[1] = 32 - 20 = 12; a length already a multiple of 16,
                        // including 0, gives 0.
                        int extra = data.Length / 16;
                        extra++;
                        b[i] = (byte)(16 * (extra) - data.Length);
                    }
                }
                else b[i] = randomBytes[i];
            }

            byte[] paddedData = new byte[data.Length + b[1]];
            byte[] pad = new byte[(int)b[1]];

            for (int i = 0; i < pad.Length; i++) pad[i] = (byte)0;

            System.Array.Copy(data, 0, paddedData, 0, data.Length);
            System.Array.Copy(pad, 0, paddedData, data.Length, pad.Length);


            // The IV is still unmasked here; PaddingMode.Zeros makes the ciphertext whole blocks,
            // so 20 bytes in gives 32 out.
            byte[] crypt = Encrypt(data, GetRijndaelManaged(aesPassword, b));

            int[] Crc = new int[] { 0x91, 0xDD, 0x10, 0x98, 0x26, 0xF9, 0x5B, 0x67, 0x12 };

            // Masking runs from byte 15 down so each line reads lower bytes before they are
            // masked; Decrypt reverses it from byte 0 up, so both methods and their tables must
            // change together.
            b[15] = (byte)(b[15] ^ (b[6] ^ b[11] ^ b[14]));
            b[14] = (byte)(b[14] ^ (b[7] ^ Crc[0]));
            b[13] = (byte)(b[13] ^ (b[6] ^ 0));
            b[12] = (byte)(b[12] ^ (b[5] ^ 0));
            b[11] = (byte)(b[11] ^ (b[4] ^ 0));
            b[10] = (byte)(b[10] ^ (b[3] ^ 0));
            b[9] = (byte)(b[9] ^ (b[2] ^ 0));
            b[8] = (byte)(b[8] ^ (b[4] ^ b[1]));
            b[7] = (byte)(b[7] ^ (Crc[3] ^ 0));
            b[6] = (byte)(b[6] ^ (Crc[4] ^ 0));
            b[5] = (byte)(b[5] ^ (b[0] ^ Crc[2]));
            b[4] = (byte)(b[4] ^ (b[1] ^ Crc[1]));
            b[3] = (byte)(b[3] ^ (Crc[5] ^ 0));
            b[2] = (byte)(b[2] ^ (Crc[8] ^ 0));
            // Byte 1 is shifted by subtraction, not XOR; the byte cast wraps modulo 256.
            b[1] = (byte)(b[1] - (Crc[6] ^ b[0]));
            b[0] = (byte)(b[0] + Crc[7]);


            byte[] dataToSend = new byte[b.Length + crypt.Length];

            System.Array.Copy(b, 0, dataToSend, 0, b.Length);
            System.Array.Copy(crypt, 0, dataToSend, b.Length, crypt.Length);

            return dataToSend;
        }

        /// <summary>
        /// Decrypt
        /// </summary>
        /// <param name="data">Data to decrypt</param>
        /// <param name="aesPassword">AES key</param>
        /// <returns>Decrypted data</returns>
        public static byte[] Decrypt(byte[] data, byte[] aesPassword)
        {
            // Input shorter than 16 bytes throws here.
            byte[] dataKey = new byte[] { data[0], data[1], data[2], data[3], data[4], 
                                          data[5], data[6], data[7], data[8], data[9], 
                                          data[10], data[11], data[12], data[13], data[14], 
                                          data[15] };

            int[] Crc = new int[] { 0x91, 0xDD, 0x10, 0x98, 0x26, 0xF9, 0x5B, 0x67, 0x12 };

            dataKey[0] = (byte)(dataKey[0] - Crc[7]);
            dataKey[1] = (byte)(dataKey[1] + (Crc[6] ^ dataKey[0]));
            dataKey[2] = (byte)(dataKey[2] ^ Crc[8]);
            dataKey[3] = (byte)(dataKey[3] ^ Crc[5]);
            dataKey[4] = (byte)(dataKey[4] ^ (dataKey[1] ^ Crc[1]));
            dataKey[5] = (byte)(dataKey[5] ^ (dataKey[0] ^ Crc[2]));
            dataKey[6] = (byte)(dataKey[6] ^ Crc[4]);
            dataKey[7] = (byte)(dataKey[7] ^ Crc[3]);
            dataKey[8] = (byte)(dataKey[8] ^ (dataKey[4] ^ dataKey[1]));
            dataKey[9] = (byte)(dataKey[9] ^ dataKey[2]);
            dataKey[10] = (byte)(dataKey[10] ^ dataKey[3]);
            dataKey[11] = (byte)(dataKey[11] ^ dataKey[4]);
            dataKey[12] = (byte)(dataKey[12] ^ dataKey[5]);
            dataKey[13] = (byte)(dataKey[13] ^ dataKey[6]);
            dataKey[14] = (byte)(dataKey[14] ^ (dataKey[7] ^ Crc[0]));
            dataKey[15] = (byte)(dataKey[15] ^ (dataKey[6] ^ dataKey[11] ^ dataKey[14]));

            //Removing Key
            byte[] dataToDecrypt = new byte[data.Length - 16];
            System.Array.Copy(data, 16, dataToDecrypt, 0, dataToDecrypt.Length);
            // remove padding
            byte[] decrypted = Decrypt(dataToDecrypt, GetRijndaelManaged(aesPassword, dataKey));
            // The decryptor leaves zero padding in place, so the pad count is cut off here: 32
            // decrypted bytes with count 12 give 20.
            byte[] returnArray = new byte[decrypted.Length - dataKey[1]];
            System.Array.Copy(decrypted, 0, returnArray, 0, returnArray.Length);
            return returnArray;

        }

        /// <summary>
        /// key must be a length AES accepts and IVkey 16 bytes to match the 128-bit block; with
        /// Zeros padding, removing pad bytes is left to the caller.
        /// </summary>
        private static RijndaelManaged GetRijndaelManaged(byte[] key, byte[] IVkey)
        {
              return new RijndaelManaged()
              {
                  Mode = CipherMode.CBC,
                  Padding = PaddingMode.Zeros,
                  KeySize = 128,
                  BlockSize = 128,
                  Key = key, 
                  IV = IVkey
              };
        }

        /// <summary>
        /// Encryption
        /// </summary>
        /// <param name="plainBytes">Plain text bytes</param>
        /// <param name="rijndaelManaged"></param>
        /// <returns></returns>
        private static byte[] Encrypt(byte[] plainBytes, RijndaelManaged rijndaelManaged)
        {
            return rijndaelManaged.CreateEncryptor().TransformFinalBlock(plainBytes, 0, plainBytes.Length);
        }

        /// <summary>
        /// Decrypt
        /// </summary>
        /// <param name="encryptedData">Encrypted data</param>
        /// <param name="rijndaelManaged"></param>
        /// <returns></returns>
        private static byte[] Decrypt(byte[] encryptedData, RijndaelManaged rijndaelManaged)
        {
            // Input length must be a multiple of 16.
            return rijndaelManaged.CreateDecryptor().TransformFinalBlock(encryptedData, 0, encryptedData.Length);
        }
    }
}
