/*
 * Turns messages into length-prefixed frames on a stream and reads them back, with optional AES
 * encryption of each payload. WriteMessage encrypts first and then prefixes the length.
 * ReadMessage reads the 4-byte header, checks the length, reads exactly that many bytes and then
 * decrypts. Both ends must use the same Enabled flag and key; a null configuration means plain
 * frames. The class keeps no state and takes no lock, so concurrent writers on one stream must
 * serialize their calls, as AsyncClient.Write does.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Dratara.Infrastructure.Communication.RcppComm
{
    /// <summary>
    /// The framing of the RCP links: each message is a 4-byte big-endian length and that many
    /// bytes. With encryption enabled the bytes are a random 16-byte IV followed by the message
    /// encrypted with AES-CBC (PKCS7 padding) under the configured key.
    /// </summary>
    public static class MessageFraming
    {
        /// <summary>
        /// 64 MiB (67,108,864 bytes) caps the buffer that a header from the stream can make
        /// ReadMessage allocate.
        /// </summary>
        const int MaxFrame = 64 * 1024 * 1024;

        public static void WriteMessage(Stream stream, byte[] message, EncryptionConfiguration encryption)
        {
            byte[] payload = Encrypted(encryption) ? Encrypt(message, encryption.Key) : message;
            // Header and payload go in one buffer so that a single Write sends the whole frame.
            byte[] frame = new byte[4 + payload.Length];
            // A payload of 300 bytes (0x12C) gives the header bytes 00 00 01 2C.
            frame[0] = (byte)(payload.Length >> 24);
            frame[1] = (byte)(payload.Length >> 16);
            frame[2] = (byte)(payload.Length >> 8);
            frame[3] = (byte)payload.Length;
            Buffer.BlockCopy(payload, 0, frame, 4, payload.Length);
            stream.Write(frame, 0, frame.Length);
            stream.Flush();
        }

        /// <summary>
        /// Reads one message; null when the stream ended.
        /// </summary>
        public static byte[] ReadMessage(Stream stream, EncryptionConfiguration encryption)
        {
            byte[] header = ReadExactly(stream, 4);
            if (header == null)
                return null;
            // A first byte of 0x80 or more makes the int negative, which the range check below
            // rejects.
            int length = (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
            if (length < 0 || length > MaxFrame)
                throw new InvalidDataException("Bad frame length " + length);
            byte[] payload = ReadExactly(stream, length);
            // A stream that ends in the middle of a frame is reported like a clean end, and the
            // partial frame is dropped.
            if (payload == null)
                return null;
            return Encrypted(encryption) ? Decrypt(payload, encryption.Key) : payload;
        }

        static bool Encrypted(EncryptionConfiguration encryption)
        {
            return encryption != null && encryption.Enabled;
        }

        static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                // Read returns 0 at the end of the stream.
                if (n <= 0)
                    return null;
                done += n;
            }
            return buffer;
        }

        static Aes CreateAes(byte[] key)
        {
            byte[] k = key ?? new byte[0];
            // A 20-byte key becomes 24 bytes with zero padding. A 40-byte key is cut to its first
            // 32 bytes. A null key counts as length 0.
            int size = k.Length <= 16 ? 16 : k.Length <= 24 ? 24 : 32;
            byte[] sized = new byte[size];
            Buffer.BlockCopy(k, 0, sized, 0, Math.Min(k.Length, size));
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = sized;
            return aes;
        }

        static byte[] Encrypt(byte[] message, byte[] key)
        {
            using (Aes aes = CreateAes(key))
            {
                // Each message gets a fresh IV, sent unencrypted as the first 16 bytes. PKCS7
                // rounds the cipher up to whole 16-byte blocks, so a 5-byte message becomes 16 +
                // 16 = 32 payload bytes.
                aes.GenerateIV();
                using (ICryptoTransform enc = aes.CreateEncryptor())
                {
                    byte[] cipher = enc.TransformFinalBlock(message, 0, message.Length);
                    byte[] result = new byte[16 + cipher.Length];
                    Buffer.BlockCopy(aes.IV, 0, result, 0, 16);
                    Buffer.BlockCopy(cipher, 0, result, 16, cipher.Length);
                    return result;
                }
            }
        }

        static byte[] Decrypt(byte[] payload, byte[] key)
        {
            // A payload shorter than 16 bytes cannot even hold the IV, so it is rejected before
            // any decryption is attempted.
            if (payload.Length < 16)
                throw new InvalidDataException("Encrypted frame without IV");
            using (Aes aes = CreateAes(key))
            {
                byte[] iv = new byte[16];
                Buffer.BlockCopy(payload, 0, iv, 0, 16);
                aes.IV = iv;
                using (ICryptoTransform dec = aes.CreateDecryptor())
                    return dec.TransformFinalBlock(payload, 16, payload.Length - 16);
            }
        }
    }
}
