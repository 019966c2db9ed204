/*
 * Builds the request string that asks a device, addressed by a one-byte id, to read a card, and
 * pulls the card data out of its reply. readCardBuffer writes the id as two hex digits into a
 * fixed frame closed by a BCC byte. getCardBuffer checks the reply's fixed bytes and BCC,
 * returning the payload or an empty string.
 */
using System;
using Dratara.Infrastructure.Communication.RcppComm;


namespace RACSControllersSDK
{
    class Epso
    {
        #region Buffers
        public static string readCardBuffer(byte epsoId)
        {
            byte[] readCardBuffer = new byte[10];
            byte[] byteAddr = new byte[2];

            // Each nibble becomes an uppercase hex digit: 0x3C gives '3' (3+48) and 'C' (12+55).
            byteAddr[0] = (byte)((epsoId & 0xF0) >> 4);
            byteAddr[1] = (byte)(epsoId & 0x0F);
            // 0
            readCardBuffer[0] = 1;
            // SendReadComand
            readCardBuffer[1] = 83;
            //// Driver Number
            for (int i = 0; i < byteAddr.Length; i++)
            {
                if (byteAddr[i] > 9) readCardBuffer[2 + i] = (byte)(byteAddr[i] + 55);
                else readCardBuffer[2 + i] = (byte)(byteAddr[i] + 48);
            }
            // End Driver Number
            // DataType
            readCardBuffer[4] = 65;
            // Message Tye
            readCardBuffer[5] = 49;
            // 2
            readCardBuffer[6] = 2;
            // 3
            readCardBuffer[7] = 3;

            // BCC
            readCardBuffer[8] = getBCC(readCardBuffer, 8);
            // BCC covers bytes 0 to 7; byte 9 stays 0, so the string is 10 characters ending in a
            // NUL.
            char[] charA = new char[readCardBuffer.Length];
            for (int i = 0; i < charA.Length; i++)
            {
                charA[i] = System.Convert.ToChar(readCardBuffer[i]);
            }
            return new string(charA);
        }
        #endregion

        #region ERG

        public static string getCardBuffer(string reciveFrame)
        {
            char[] charBuff = reciveFrame.ToCharArray();
            byte[] byteBuffer = new byte[charBuff.Length];
            for (int i = 0; i < byteBuffer.Length; i++)
            {
                // Convert.ToByte throws for any character above 255.
                byteBuffer[i] = Convert.ToByte(charBuff[i]);
            }

            if (byteBuffer.Length >= 9 &&
                byteBuffer[0] == 0x1 &&                                 // 0x1 <SOH>
                byteBuffer[1] == 0x73 &&                                // SendDataComand
                byteBuffer[4] == 0x41 &&                                // <DataType>   
                byteBuffer[5] == 0x31 &&                                // <MesageType>
                getBCC(byteBuffer, byteBuffer.Length - 1) == byteBuffer[byteBuffer.Length - 1])   // BCC               
            {

                // Skips the first 7 characters and the last 2: a 20-character frame gives
                // Substring(7, 11), the minimum 9 gives an empty string.
                int length = byteBuffer.Length - 2;
                return reciveFrame.Substring(7, length - 7);
            }
            else return string.Empty;
        }
        #endregion

        #region General Functions

        private static byte getBCC(byte[] buff, int length)
        {
            byte bcc = 0;
            // XOR of the first length bytes with bit 0x20 then set, so an XOR of 0x01 returns
            // 0x21.
            for (int i = 0; i < length; i++)
            {
                bcc = (byte)(bcc ^ buff[i]);
            }
            bcc = (byte)(bcc | 0x20);
            return bcc;
        }

        #endregion
    }
}
