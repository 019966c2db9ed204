/*
 * Holds one installation's license state and converts its persisted part to a compact binary
 * record and back. Serialize writes a version byte, product and product-version bytes, two dates
 * as Int64, then length-prefixed strings for product key, activation key and owner, adding server
 * address and TCP port only when Version is 2. Deserialize reads the same layout, branching on the
 * version byte it finds. Each string goes through Encode before writing and Decode after reading,
 * which shift every character code by one in opposite directions. The properties further down stay
 * in memory and are never written.
 */
using System;
using System.IO;
using Dratara.TimeAndAttendance.Licensing;
using Dratara.TimeAndAttendance.OnlineModeHandling;

namespace Dratara.Licensing
{
	public class LicensingData
	{
        #region Internal fields

        /// <summary>
        /// Version chooses the record layout: 2 adds the license server address and port, 1 stops
        /// after the owner string, and Deserialize rejects any other value.
        /// </summary>
        internal Byte Version;
		internal Byte Product;
		internal Byte ProductVersion;
		/// <summary>
		/// Both dates are stored with ToBinary, so their DateTimeKind survives the round trip.
		/// </summary>
		internal DateTime LastStartedDate;
		internal DateTime ExpiredDate;
		internal String ProductKey;
		internal String ActivationKey;
		internal String LicenseOwner;
        /// <summary>
        /// These two are persisted only in version 2 records; after reading a version 1 record they
        /// stay null and 0.
        /// </summary>
        internal String LicServerIP;
        internal int LicServerTCPPort;
        #endregion // Internal fields

        #region Public properties

        /// <summary>
        /// Nothing from here on is touched by Serialize or Deserialize, so these values last only
        /// as long as the instance.
        /// </summary>
        private bool noInternet;
        internal bool NoInternet
        {
            get { return noInternet; }
            set { noInternet = value; }
        }
        private String evaluationServiceURL;
        internal String EvaluationServiceURL
        {
            get { return evaluationServiceURL; }
            set { evaluationServiceURL = value; }
        }

        private String licenseServerInfo;
        internal String LicenseServerInfo
        {
            get { return licenseServerInfo; }
            set { licenseServerInfo = value; }
        }

        private int licenseWorkstationLimit;
        internal int LicenseWorkstationLimit
        {
            get { return licenseWorkstationLimit; }
            set { licenseWorkstationLimit = value; }
        }

        private bool isEvaluationVersion;
        internal bool IsEvaluationVersion
        {
            get { return isEvaluationVersion; }
            set { isEvaluationVersion = value; }
        }

        private bool licensedOrEvaluationPossible;
        internal bool LicensedOrEvaluationPossible
        {
            get { return licensedOrEvaluationPossible; }
            set { licensedOrEvaluationPossible = value; }
        }

        private CompKeySource _compkeySource;
        internal CompKeySource CompkeySource
        {
            get { return _compkeySource; }
            set { _compkeySource = value; }
        }

        private string _dummyFilePath;
        internal string DummyFilePath
        {
            get { return _dummyFilePath; }
            set { _dummyFilePath = value; }
        }

        private string _compIdentifier;
        internal string CompIdentifier
        {
            get { return _compIdentifier; }
            set { _compIdentifier = value; }
        }

        private string _compKey;
        internal string CompKey
        {
            get { return _compKey; }
            set { _compKey = value; }
        }

        private string _hwKey;
        internal string HWKey
        {
            get { return _hwKey; }
            set { _hwKey = value; }
        }

        private bool _hwKeyConnected;
        internal bool HWKeyConnected
        {
            get { return _hwKeyConnected; }
            set { _hwKeyConnected = value; }
        }

        private LicenseServerResponse _licenseServerResponse;
        internal LicenseServerResponse LicenseServerResponse
        {
            get { return _licenseServerResponse; }
            set { _licenseServerResponse = value; }
        }

        private string _licenseFileName;
        public string LicenseFileName
        {
            get { return _licenseFileName; }
            set { _licenseFileName = value; }
        }

        private WorkstationType _stationType;
        public WorkstationType StationType
        {
            get { return _stationType; }
            set { _stationType = value; }
        }
        #endregion // Public properties

		/// <summary>
		/// Only Version is set, and it fixes which layout Serialize produces for this instance.
		/// </summary>
		internal LicensingData(Byte version)
		{
			Version = version;
		}

		/// <summary>
		/// Adds one to every character code in place, e.g. "AB" becomes "BC"; the cast back to Char
		/// wraps 0xFFFF to 0, and Decode still restores it.
		/// </summary>
		private static void Encode(Char[] array)
		{
			for (Int32 i = 0; i < array.Length; i++)
				array[i] = (Char)(array[i] + 1);
		}
		
		/// <summary>
		/// Exact inverse of Encode: subtracts one from every character, wrapping 0 back to 0xFFFF.
		/// </summary>
		private static void Decode(Char[] array)
		{
			for (Int32 i = 0; i < array.Length; i++)
				array[i] = (Char)(array[i] - 1);
		}

		/// <summary>
		/// Disposing the BinaryWriter at the end of the using block also closes the stream passed
		/// in.
		/// </summary>
		internal static void Serialize(Stream stream, LicensingData licensingData)
		{
			using (BinaryWriter bw = new BinaryWriter(stream))
			{
				bw.Write(licensingData.Version);
				bw.Write(licensingData.Product);
				bw.Write(licensingData.ProductVersion);
				bw.Write(licensingData.LastStartedDate.ToBinary());
				bw.Write(licensingData.ExpiredDate.ToBinary());

				Char[] charArray;
				// Null and empty values are both written as length 0 with no characters, so
				// Deserialize returns either as null.
				if (String.IsNullOrEmpty(licensingData.ProductKey))
					charArray = new Char[] { };
				else
					charArray = licensingData.ProductKey.ToCharArray();
				Encode(charArray);
				// The prefix is a character count, not a byte count, because Deserialize reads it
				// back with ReadChars; writer and reader both use their default UTF-8 encoding, so
				// the counts line up.
				bw.Write(charArray.Length);
				bw.Write(charArray);

				if (String.IsNullOrEmpty(licensingData.ActivationKey))
					charArray = new Char[] { };
				else
					charArray = licensingData.ActivationKey.ToCharArray();
				Encode(charArray);
				bw.Write(charArray.Length);
				bw.Write(charArray);

				if (String.IsNullOrEmpty(licensingData.LicenseOwner))
					charArray = new Char[] { };
				else
					charArray = licensingData.LicenseOwner.ToCharArray();
				Encode(charArray);
				bw.Write(charArray.Length);
				bw.Write(charArray);

                // The reader applies the same version test, so changing the trailing fields on one
                // side without the other misaligns every later read.
                if (licensingData.Version == 2)
                {
                    if (String.IsNullOrEmpty(licensingData.LicServerIP))
                        charArray = new Char[] { };
                    else
                        charArray = licensingData.LicServerIP.ToCharArray();
                    Encode(charArray);
                    bw.Write(charArray.Length);
                    bw.Write(charArray);

                    bw.Write(licensingData.LicServerTCPPort);
                }

			}
		}

		/// <summary>
		/// Reads fields in exactly the order Serialize wrote them and returns a new instance, or
		/// throws for a version byte other than 1 or 2; disposing the reader closes the stream.
		/// </summary>
		internal static LicensingData Deserialize(Stream stream)
		{
			LicensingData licensingData = null;

			using (BinaryReader br = new BinaryReader(stream))
			{
				Byte version = br.ReadByte();
                if (version == 1 || version == 2)
				{
					licensingData = new LicensingData(version);
					licensingData.Product = br.ReadByte();
					licensingData.ProductVersion = br.ReadByte();
					licensingData.LastStartedDate = DateTime.FromBinary(br.ReadInt64());
					licensingData.ExpiredDate = DateTime.FromBinary(br.ReadInt64());

                    
					Int32 length = br.ReadInt32();
                    // Zero means the value was null or empty when written, and it comes back as
                    // null, never as an empty string.
                    if (length == 0)
                        licensingData.ProductKey = null;
                    else
                    {
                        Char[] charArray = br.ReadChars(length);
                        Decode(charArray);
                        licensingData.ProductKey = new String(charArray);
                    }


					length = br.ReadInt32();
                    if (length == 0)
                        licensingData.ActivationKey = null;
                    else
                    {
                        Char[] charArray = br.ReadChars(length);
                        Decode(charArray);
                        licensingData.ActivationKey = new String(charArray);
                    }
                      
					length = br.ReadInt32();
                    if (length == 0)
                        licensingData.LicenseOwner = null;
                    else
                    {
                        Char[] charArray = br.ReadChars(length);
                        Decode(charArray);
                        licensingData.LicenseOwner = new String(charArray);
                    }

                    if (version == 2)
                    {
                        length = br.ReadInt32();
                        if (length == 0)
                            licensingData.LicServerIP = null;
                        else
                        {
                            Char[] charArray = br.ReadChars(length);
                            Decode(charArray);
                            licensingData.LicServerIP = new String(charArray);
                        }

                        // The port is read for every version 2 record, even when the address
                        // string was empty.
                        licensingData.LicServerTCPPort = br.ReadInt32();
                    }
				}
				else
					throw new Exception("Unknown LicensingData version");
			}

			return licensingData;
		}
	}
}
