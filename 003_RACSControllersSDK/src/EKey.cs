/*
 * Builds and reads a text record of named fields guarded by an HMAC checksum, optionally encrypted
 * with a PIN. Constructing an EKey checks that AFV, AFT, CHT and CRD are present, then sorts the
 * fields in place and hashes their CRLF-joined text. ToString writes the fields plus a CRC line,
 * encrypting the whole text to hex when a PIN is set. Parse reverses this, rebuilding an EKey from
 * the non-CRC lines and setting Valid by comparing its fresh checksum with the stored one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Globalization;

namespace RACSControllersSDK
{  
    /// <summary>
    /// Ekey class creating and parsing Ekey files
    /// </summary>
    public class EKey
    {
        #region Fields

        /// <summary>
        /// Holds the caller's list itself, so the sort in CreateCheckSum reorders that list.
        /// </summary>
        private List<EKeyField> mFields;
        private bool mValid;
        /// <summary>
        /// Uppercase hex HMAC of the sorted fields; stays null when a required field is missing.
        /// </summary>
        private string mCheckSum;
        private string mHashKey;
        private string mPin;

        #endregion Fields

        #region Properties

        public List<EKeyField> Fields
        {
            get { return mFields; }
        }

        public string HashKey
        {
            get { return mHashKey; }
        }

        public string Pin
        {
            get { return mPin; }
        }

        public string CheckSum
        {
            get { return mCheckSum; }
        }

        public bool Valid
        {
            get { return mValid; }
        }

        #endregion Properties

        #region CTor
        
        public EKey(List<EKeyField> fields, string hashKey)
        {
            mFields = fields;
            mHashKey = hashKey;

            Create();
        }

        public EKey(List<EKeyField> fields, string hashKey, string pin)
        {
            mFields = fields;
            mHashKey = hashKey;
            // mPin is set before Create so ToString encrypts later; the checksum does not depend
            // on it.
            mPin = pin;

            Create();
        }

        #endregion CTor

        #region Methods

        public string GetFieldValue(string fieldName)
        {
            EKeyExistsValidator v = new EKeyExistsValidator(mFields, fieldName);

            // Empty string when the validator rejects the name; otherwise the first field with an
            // exactly equal, case-sensitive name.
            if (!v.Validate()) return string.Empty;


            var query = from field in mFields
                        where field.FieldName.Equals(fieldName)
                        select field;

            
            var retVal = query.FirstOrDefault();

            return retVal.FieldValue;
        }

        private void Create()
        {
            mValid = false;

            ValidateRequiredFields();

            if (!mValid) return;

            mCheckSum = string.Empty;

            CreateCheckSum();
        }

        private void ValidateRequiredFields()
        {
            EKeyExistsValidator v1 = new EKeyExistsValidator(mFields, "AFV");
            EKeyExistsValidator v2 = new EKeyExistsValidator(mFields, "AFT");
            EKeyExistsValidator v3 = new EKeyExistsValidator(mFields, "CHT");
            EKeyExistsValidator v4 = new EKeyExistsValidator(mFields, "CRD");

            // Non-short-circuit & runs all four validators; all must pass.
            mValid = v1.Validate() & v2.Validate() & v3.Validate() & v4.Validate();

        }

        private void CreateCheckSum()
        {
            // Sorting fixes field order, so the checksum and ToString do not depend on input
            // order.
            Fields.Sort();

            HMAC md = HMAC.Create();
            // Key and text both use code page 1250; a checker must encode the same way to match.
            byte[] byteKey = Encoding.GetEncoding(1250).GetBytes(mHashKey);
            md.Key = byteKey;

            byte[] data = Encoding.GetEncoding(1250).GetBytes(GetBaseString());

            byte[] retVal = md.ComputeHash(data);
            // "0A-FF" from BitConverter becomes "0AFF".
            mCheckSum = BitConverter.ToString(retVal).Replace("-", "");
        }

        private string GetBaseString()
        {
            StringBuilder sb = new StringBuilder();

            foreach (EKeyField field in Fields)
            {
                sb.Append(field.ToString());
                sb.Append("\r\n");
            }

            // Drops the final CRLF; an empty list would throw, but this runs only after the four
            // required fields passed.
            return sb.ToString().Substring(0, sb.ToString().Length - 2);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            foreach (EKeyField field in Fields)
            {
                sb.Append(field.ToString());
                sb.Append("\r\n");
            }

            // CRC line goes last with no trailing CRLF; its value is null when the key is invalid.
            EKeyField f = new EKeyField("CRC", mCheckSum);
            sb.Append(f.ToString());

            if (!string.IsNullOrEmpty(mPin)) return Crypt(sb.ToString());
            else return sb.ToString();
        }

        public void CompareChecksums(string checkSum)
        {
            if (string.IsNullOrEmpty(mCheckSum) | string.IsNullOrEmpty(checkSum)) 
            { 
                mValid = false;
            }
            else mValid = mCheckSum.Equals(checkSum);
        }

        public static EKey Parse(string data, string hashKey)
        {
            return ParseInternal(data, hashKey, null);
        }

        public static EKey Parse(string data, string hashKey, string pin)
        {
            // An empty pin skips decryption and the text is parsed as plain.
            if (!string.IsNullOrEmpty(pin)) data = Decrypt(data, pin);

            return ParseInternal(data, hashKey, pin);   
        }

        private static EKey ParseInternal(string data, string hashKey, string pin)
        {
            List<string> lines = new List<string>(data.Split(new string[] { "\r\n" }, StringSplitOptions.None));
            EKeyField crc = new EKeyField("CRC", null);
            List<EKeyField> fields = new List<EKeyField>();

            foreach (string str in lines)
            {
                // Unparsable lines are skipped; with several CRC lines the last wins, and with
                // none the value stays null so Valid ends false.
                EKeyField f = EKeyField.Parse(str);

                if (!f.Valid) { }
                else if (!f.FieldName.Equals("CRC"))
                {
                    fields.Add(f);
                }
                else crc = new EKeyField("CRC", f.FieldValue);
            }

            // The checksum is recomputed from the parsed fields, so an edited, added or dropped
            // field fails the comparison.
            EKey retVal = string.IsNullOrEmpty(pin) ? new EKey(fields, hashKey) : new EKey(fields, hashKey, pin);
            retVal.CompareChecksums(crc.FieldValue);   
           
            return retVal;
             
        }

        private string Crypt(string data)
        {
            byte[] aesKey = GetAesKey(mPin);

            byte[] crypted = Cryptography.Encrypt(Encoding.GetEncoding(1250).GetBytes(data), aesKey);
            return BitConverter.ToString(crypted).Replace("-", "");
        }

        private static string Decrypt(string data, string pin)
        {
            byte[] aesKey = GetAesKey(pin);


            // Two hex characters per byte; an odd trailing character is ignored and a non-hex pair
            // throws.
            byte[] dataToDecrypt = new byte[data.Length / 2];

            

            for (int i = 0; i < dataToDecrypt.Length; i++)
            {
                dataToDecrypt[i] = byte.Parse(data.Substring(i * 2, 2), NumberStyles.HexNumber);
            }

            byte[] rawDecrypted = Cryptography.Decrypt(dataToDecrypt, aesKey);

            return Encoding.GetEncoding(1250).GetString(rawDecrypted);
        }

        private static byte[] GetAesKey(string pin)
        {
            byte[] retVal = new byte[16];

            // Only the first four encoded bytes are used, repeated four times into a 16-byte key:
            // "1234" gives 31 32 33 34 four times; a pin under four characters throws.
            byte[] tmp = Encoding.GetEncoding(1250).GetBytes(pin);

            retVal[0] = tmp[0]; retVal[1] = tmp[1];
            retVal[2] = tmp[2]; retVal[3] = tmp[3];
            retVal[4] = tmp[0]; retVal[5] = tmp[1];
            retVal[6] = tmp[2]; retVal[7] = tmp[3];
            retVal[8] = tmp[0]; retVal[9] = tmp[1];
            retVal[10] = tmp[2]; retVal[11] = tmp[3];
            retVal[12] = tmp[0]; retVal[13] = tmp[1];
            retVal[14] = tmp[2]; retVal[15] = tmp[3];

            return retVal;
        }

        #endregion Methods
    }
}
