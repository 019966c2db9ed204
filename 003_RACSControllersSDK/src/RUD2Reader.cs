/*
 * Reads a card by sending an Epso request over the USB reader, reading the reply and extracting
 * the card data from it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RACSControllersSDK
{
    internal class RUD2Reader : UsbReader
    {
        public List<string[]> FindAll()
        {
            return getDevices(0);
        }

        public string readProxy()
        {
           string buffer = Epso.readCardBuffer(0);
           string data = string.Empty;
           // Returns an empty string when the handle is unset or the write fails; TrimStart later
           // strips every leading R, not just one.
           if (IsConnect)
           {
               if (write(buffer))
               {
                   String result = read();
                   data = Epso.getCardBuffer(result);
                   data = data.TrimStart('R');
               }               
           }

           return data;           
        }
    }
}
