using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using RACSControllersSDK;

namespace RACSControllersSDK
{
    /// <summary>
    /// P/Invoke wrappers for the RUD reader library and the hardware-key library; the managed
    /// helpers below own and free every unmanaged buffer they allocate.
    /// </summary>
    public class Rud2Proxy
    {
        // deklaracja funkcji z biblioteki DrataraRud.dll
        [DllImport("DrataraRud.dll")]
        public static extern Int16 rudLibVer(StringBuilder VER);

        [DllImport("DrataraRud.dll")]
        public static extern Int16 rudReadRUD2Proxy(StringBuilder SerialNumber, Int32 Timeout, StringBuilder CardCode);

        [DllImport("DrataraRud.dll")]
        public static extern Int16 rudSetRUD2LED(StringBuilder SerialNumber, bool LEDon);

        internal const UInt32 RHK_KEY_SIZE = 16; // 16 bajtowy klucz
        internal const UInt32 RHK_MAX_KEY_TO_READ = 16; // maksymalna liczba kluczy aktywacyjnych do odczytania (możliwe wartości od 1 do 16)

        // kody zwracane przez biblioteki
        internal const UInt32 RHK_OK = 0; // poprawne wykonanie funkcji
        internal const UInt32 RHK_KEY_NOT_FOUND = 1; // nie znaleziono klucza (tylko dla rhkGetKeys)
        internal const UInt32 RHK_KEY_GET_ERROR = 2; // błąd pobrania klucza (tylko dla rhkGetKeys)
        internal const UInt32 RHK_ALGORITHM_ERROR = 3; // odmowa wykonania funkcji na skutek ustalonej polityki algorytmów
        internal const UInt32 RHK_GENERAL_ERROR = 4; // błąd interfejsu

        /// <summary>
        /// The key functions are declared Cdecl, while the RUD reader imports above use the
        /// platform default convention.
        /// </summary>
        [DllImport("DrataraHardwareKeys.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 rhkGetKeys(IntPtr Key, out UInt32 NumberOfReadKeys, out UInt32 NumberOfReadBytes, out UInt32 NumberOfBytesForKey, UInt32 MAX);

        [DllImport("DrataraHardwareKeys.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 rhkGetKey(StringBuilder serialNumber, IntPtr Key, out UInt32 NumberOfReadBytes, UInt32 MAX);

        [DllImport("DrataraHardwareKeys.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 rhkCheckKey(IntPtr Key, UInt32 KeyNumberOfBytes, out bool checkResult);

        /// <summary>
        /// Returns one array per key read, or null when the call fails, no key is found or the
        /// per-key size exceeds RHK_KEY_SIZE.
        /// </summary>
        public static List<byte[]> rhkGetKeys()
        {
            List<byte[]> result = null; // tablica na odczytane klucze

            // parametry
            const int sizePerKey = (int)RHK_KEY_SIZE; // rozmiar pojedynczego klucza
            const int numberOfKeysToRead = (int)RHK_MAX_KEY_TO_READ; // maksymalna liczba kluczy do odczytu
            UInt32 numberOfKeysRead = 0;
            UInt32 numberOfBytesRead = 0;
            UInt32 numberOfBytesForKey = 0;
            UInt32 ret = RHK_GENERAL_ERROR;

            // Room for the maximum number of keys, 16 keys of 16 bytes giving 256 bytes, also
            // passed to the library as its limit.
            int bufferSize = sizePerKey*numberOfKeysToRead;
            byte[] tmpKeysBuffer = new byte[bufferSize]; // tablica na odczytane klucze 
            IntPtr unmanagedKeyPtr = Marshal.AllocHGlobal(bufferSize); // bufor na klucze

            ret = rhkGetKeys(unmanagedKeyPtr, out numberOfKeysRead, out numberOfBytesRead, out numberOfBytesForKey, (UInt32)tmpKeysBuffer.Length);
            if (ret == Rud2Proxy.RHK_OK)
                Marshal.Copy(unmanagedKeyPtr, tmpKeysBuffer, 0, (int)numberOfBytesRead);

            // Freed before the result is built so the unmanaged buffer is released on both success
            // and failure.
            Marshal.FreeHGlobal(unmanagedKeyPtr);

            // A per-key size above RHK_KEY_SIZE is rejected so the slicing below cannot run past
            // the buffer meant for 16 keys.
            if (ret == RHK_OK && numberOfKeysRead > 0 && numberOfBytesForKey <= Rud2Proxy.RHK_KEY_SIZE)
            {
                result = new List<byte[]>();

                for (int i = 0; i < numberOfKeysRead; i++)
                {
                    byte[] keyBuffer = new byte[numberOfBytesForKey];
                    // Keys are packed back to back, so key i starts at i * numberOfBytesForKey;
                    // with 4-byte keys the third key starts at byte 8.
                    Array.Copy(tmpKeysBuffer, i*numberOfBytesForKey, keyBuffer, 0, numberOfBytesForKey);
                    result.Add(keyBuffer);
                }

            }

            return result;
        }


        /// <summary>
        /// Reads the key of the dongle with the given serial number; returns null on any error code
        /// or if more than RHK_KEY_SIZE bytes are reported.
        /// </summary>
        public static byte[] rhkGetKey(String serialNumber)
        {
            byte[] result = null;

            // parametry
            StringBuilder sn = new StringBuilder(serialNumber); // numer seryjny
            UInt32 numberOfBytesRead = 0; // do tego przypiszemy właściwą liczbę wczytanych bajtów
            UInt32 retval = RHK_GENERAL_ERROR; // informacja zwrotna
            IntPtr unmanagedKeyPtr = Marshal.AllocHGlobal((int)RHK_KEY_SIZE); // bufor na klucz

            // odczyt
            retval = rhkGetKey(sn, unmanagedKeyPtr, out numberOfBytesRead, RHK_KEY_SIZE);
            if (retval == RHK_OK)
            {
                // Guards the copy so it never reads beyond the 16-byte unmanaged buffer.
                if (numberOfBytesRead <= RHK_KEY_SIZE)
                {
                    result = new byte[numberOfBytesRead];
                    // kopiujemy bajty, które faktycznie uzyskaliśmy z pamięci klucza
                    Marshal.Copy(unmanagedKeyPtr, result, 0, (int)numberOfBytesRead);
                }
            }

            Marshal.FreeHGlobal(unmanagedKeyPtr);

            return result;
        }
    }
}
