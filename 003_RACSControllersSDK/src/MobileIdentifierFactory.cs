/*
 * Builds and checks a newline-separated text of KEY=value lines for a mobile card. Create puts the
 * device id, card code and validity dates into an ordered list, signs the list with a keyed HMAC,
 * and appends the signature as a UNIQUE line. Validate parses such a text back into pairs, removes
 * the UNIQUE entry and recomputes the HMAC over the rest. Both sides use GenerateChecksum, so a
 * text passes only with the same key and identical keys, values and order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace RACSControllersSDK
{
    public class MobileIdentifierFactory
    {
        /// <summary>
        /// The list is signed before the UNIQUE pair is added, so the signature covers only the
        /// four data pairs.
        /// </summary>
        public static string Create(string deviceId, string cardCode, DateTime validFrom, DateTime validTo, string hashKey)
        {
            string mobileCardString = string.Empty;

            List<KeyValuePair<string,string>> keyValuePairList = GenerateKeyValuePairList(deviceId, cardCode, validFrom, validTo);
            string checksum = GenerateChecksum(keyValuePairList, hashKey);
            mobileCardString = GenerateMobileCardString(keyValuePairList, checksum);
            return mobileCardString;
        }
        
        public static bool Validate(string mobileCardString, string hashKey)
        {
            bool result = false;

            List<KeyValuePair<string, string>> keyValuePairList = ExtractKeyValuePairList(mobileCardString);
            string checksumAsGot = ExtractChecksum(keyValuePairList);
            // UNIQUE is dropped before recomputing, mirroring Create, where the checksum was
            // computed before UNIQUE was appended. Without this step the signature would be hashed
            // into itself and never match.
            keyValuePairList = RemoveChecksum(keyValuePairList);
            string checksumGenerated = GenerateChecksum(keyValuePairList, hashKey);
            result = checksumAsGot.Equals(checksumGenerated);
            return result;
        }

        private static List<KeyValuePair<string, string>> RemoveChecksum(List<KeyValuePair<string, string>> keyValuePairList)
        {
            List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();

            foreach (KeyValuePair<string, string> kvp in keyValuePairList)
            {
                if (!kvp.Key.Equals("UNIQUE"))
                {
                    result.Add(kvp);
                }
            }

            return result;
        }

        /// <summary>
        /// The first UNIQUE entry wins, and an empty string comes back when there is none.
        /// </summary>
        private static string ExtractChecksum(List<KeyValuePair<string, string>> keyValuePairList)
        {
            string result = string.Empty;

            foreach (KeyValuePair<string, string> kvp in keyValuePairList)
            {
                if (kvp.Key.Equals("UNIQUE"))
                {
                    result = kvp.Value;
                    break;
                }
            }

            return result;
        }

        private static List<KeyValuePair<string, string>> ExtractKeyValuePairList(string mobileCardString)
        {
            List<KeyValuePair<string, string>> result = new List<KeyValuePair<string,string>>();
            KeyValuePair<string, string> kvp;

            // The text is split on Environment.NewLine to match the AppendLine separator used when
            // it was built. The empty piece after the final line break has no '=', so it is
            // skipped.
            string[] lines = mobileCardString.Split(new string[] {Environment.NewLine}, StringSplitOptions.None );
            foreach (string line in lines)
            {
                if (line.Contains('='))
                {
                    string[] keyvalue = line.Split(new char[] { '=' });
                    kvp = new KeyValuePair<string, string>(keyvalue[0], keyvalue[1]);
                    result.Add(kvp);
                }
            }
            return result;
        }

        private static string GenerateMobileCardString(List<KeyValuePair<string, string>> keyValuePairList, string checksum)
        {
            string result = string.Empty;


            // The pair is added to the passed list itself, not to a copy, and it is written last.
            KeyValuePair<string, string> kvp = new KeyValuePair<string, string>("UNIQUE", checksum);
            keyValuePairList.Add(kvp);

            StringBuilder stringBuilder = new StringBuilder();

            foreach (KeyValuePair<string, string> kvpR in keyValuePairList)
            {
                stringBuilder.Append(kvpR.Key);
                stringBuilder.Append('=');
                stringBuilder.AppendLine(kvpR.Value);
            }

            result = stringBuilder.ToString();
            return result;
        }

        private static string GenerateChecksum(List<KeyValuePair<string, string>> keyValuePairList, string hashKeyString)
        {
            string result = string.Empty;

            StringBuilder stringBuilder = new StringBuilder();

            // Keys and values are joined with no separator, in list order. For example,
            // DEVICEID=D1 and CARDCODE=C2 give the hashed text DEVICEIDD1CARDCODEC2, so reordering
            // the pairs changes the checksum.
            foreach (KeyValuePair<string, string> kvp in keyValuePairList)
            {
                stringBuilder.Append(kvp.Key);
                stringBuilder.Append(kvp.Value);
            }

            // Create and Validate both call HMAC.Create(), so they agree only where it yields the
            // same algorithm.
            var hmac = HMAC.Create();
            // ASCII encoding turns each non-ASCII character in the key or pair text into '?'.
            var key = ASCIIEncoding.ASCII.GetBytes(hashKeyString);
            hmac.Key = key;

            string hashstring = stringBuilder.ToString();
            byte[] hashbytes = ASCIIEncoding.ASCII.GetBytes(hashstring);

            byte[] hash = hmac.ComputeHash(hashbytes);
            result = Convert.ToBase64String(hash, Base64FormattingOptions.None);
            // Base64 padding is stripped so the UNIQUE value holds no '=' and comes back whole
            // from the '='-split parsing.
            while (result.EndsWith("="))
                result = result.TrimEnd(new char[] { '=' });

            return result;
        }

        private static List<KeyValuePair<string, string>> GenerateKeyValuePairList(string deviceId, string cardCode, DateTime validFrom, DateTime validTo)
        {
            List<KeyValuePair<string,string>> keyValuePairList = new List<KeyValuePair<string, string>>();
            KeyValuePair<string, string> kvp = new KeyValuePair<string, string>("DEVICEID", deviceId);
            keyValuePairList.Add(kvp);
            kvp = new KeyValuePair<string, string>("CARDCODE", cardCode);
            keyValuePairList.Add(kvp);
            // DateTime.ToString() uses the current culture, so the text and its checksum depend on
            // that setting. Validate works only on the text and never reparses the dates.
            kvp = new KeyValuePair<string, string>("VALIDFROM", validFrom.ToString());
            keyValuePairList.Add(kvp);
            kvp = new KeyValuePair<string,string>("VALIDTO",validTo.ToString());
            keyValuePairList.Add(kvp);
            return keyValuePairList;
        }
    }
}
