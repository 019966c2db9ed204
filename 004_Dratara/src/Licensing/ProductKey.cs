/*
 * Builds and reads compact license keys. The generators range-check the license terms, pack them
 * with a key version into a bit array, set a CRC and turn the bits into ASCII text. The readers
 * convert the text back to bits and choose their field constants by the stored key version.
 * Version 2 keys carry the same fields as version 1 plus a workstation count. ValidateKey checks
 * the CRC before comparing fields, while the Get methods read fields without a CRC check and
 * return -1 on failure.
 */
using System;
using System.Collections;
using System.Text;

namespace Dratara.Licensing
{
	public static class ProductKey
	{

		/// <summary>
		/// PK1 and PK2 locate the key version, which every reader decodes first to choose a field
		/// set; PK3 goes to both CRC calls, so generation and validation must use the same value.
		/// </summary>
		private const byte PK1 = 1;
		private const byte PK2 = 3;
		private const byte PK3 = 17;
		
		/// <summary>
		/// Each field is written with its constant pair in one argument order and read with the
		/// same pair in the other, so changing either constant stops keys already issued from
		/// reading back correctly.
		/// </summary>
		private const byte PP1 = 43;
		private const byte PL1 = 3;
		
		private const byte PVP1 = 52;
		private const byte PVL1 = 3;
		
		private const byte MUP1 = 59;
		private const byte MUL1 = 2;
		
		private const byte KNP1 = 86;
		private const byte KNL1 = 12;

		private const byte KAL1 = 20;
		
		// for 2nd version
		
		private const byte PP2 = 43;
		private const byte PL2 = 3;
		
		private const byte PVP2 = 52;
		private const byte PVL2 = 3;
		
		private const byte MUP2 = 59;
		private const byte MUL2 = 2;
		
		/// <summary>
		/// Only version 2 keys carry the workstation field.
		/// </summary>
		private const byte MWP2 = 72;
		private const byte MWL2 = 8;

		private const byte KNP2 = 86;
		private const byte KNL2 = 12;
		
		private const byte KAL2 = 20;

		/// <summary>
		/// Throws ArgumentException when SecretKey.Validate rejects the secret and
		/// ArgumentOutOfRangeException for any term outside its range; the secret is only checked
		/// and is not written into the key.
		/// </summary>
		public static string GenerateKey1(string secretKey, byte product, byte productVersion, byte maxUsers, int keyNumber)
		{
			byte keyVersion = 1;

			if (!SecretKey.Validate(secretKey))
				throw new ArgumentException("Invalid secret key", "secretKey");

			if (keyVersion < 1 || keyVersion > 8)
				throw new ArgumentOutOfRangeException("keyVersion", "Value must be 1 to 8");
			
			if (product < 1 || product > 8)
				throw new ArgumentOutOfRangeException("product", "Value must be 1 to 8");
			
			if (productVersion < 1 || productVersion > 8)
				throw new ArgumentOutOfRangeException("productVersion", "Value must be 1 to 8");
			
			if (maxUsers < 0 || maxUsers > 3)
				throw new ArgumentOutOfRangeException("maxUsers", "Value must be 0 to 3");
			
			if (keyNumber < 1 || keyNumber > 4096)
				throw new ArgumentOutOfRangeException("keyNumber", "Value must be 1 to 4096");
		
			// The fields are written first and the CRC is set last, and ValidateKey checks it
			// before reading any field.
			BitArray keyBits = BitArrayTools.CreateBitArray(KAL1, true);
			BitArrayTools.SetValueToArray(keyVersion, PK2, keyBits,	PK1);
			BitArrayTools.SetValueToArray(product, PL1, keyBits, PP1);
			BitArrayTools.SetValueToArray(productVersion, PVL1, keyBits, PVP1);
			BitArrayTools.SetValueToArray(maxUsers, MUL1, keyBits, MUP1);
			BitArrayTools.SetValueToArray(keyNumber, KNL1, keyBits, KNP1);
			BitArrayTools.CalcAndSetCRC(keyBits, PK3);
			return BitArrayTools.ConvertBitArrayToAscii(keyBits);
		}

		/// <summary>
		/// Same steps as GenerateKey1, but stamps key version 2 and also writes maxWorkstations, so
		/// readers use the version 2 constants.
		/// </summary>
		public static string GenerateKey2(string secretKey, byte product, byte productVersion, byte maxUsers, byte maxWorkstations, int keyNumber)
		{
			

			byte keyVersion = 2;

			if (!SecretKey.Validate(secretKey))
				throw new ArgumentException("Invalid secret key", "secretKey");

			if (keyVersion < 1 || keyVersion > 8)
				throw new ArgumentOutOfRangeException("keyVersion", "Value must be 1 to 8");
			
			if (product < 1 || product > 8)
				throw new ArgumentOutOfRangeException("product", "Value must be 1 to 8");
			
			if (productVersion < 1 || productVersion > 8)
				throw new ArgumentOutOfRangeException("productVersion", "Value must be 1 to 8");
			
			if (maxUsers < 0 || maxUsers > 3)
				throw new ArgumentOutOfRangeException("maxUsers", "Value must be 0 to 3");
			
			if (maxWorkstations < 0 || maxWorkstations > 255)
				throw new ArgumentOutOfRangeException("maxWorkstations", "Value must be 0 to 255");
			
			if (keyNumber < 1 || keyNumber > 4096)
				throw new ArgumentOutOfRangeException("keyNumber", "Value must be 1 to 4096");
		
			BitArray keyBits = BitArrayTools.CreateBitArray(KAL2, true);
			BitArrayTools.SetValueToArray(keyVersion, PK2, keyBits,	PK1);
			BitArrayTools.SetValueToArray(product, PL2, keyBits, PP2);
			BitArrayTools.SetValueToArray(productVersion, PVL2, keyBits, PVP2);
			BitArrayTools.SetValueToArray(maxUsers, MUL2, keyBits, MUP2);
			BitArrayTools.SetValueToArray(maxWorkstations, MWL2, keyBits, MWP2);
			BitArrayTools.SetValueToArray(keyNumber, KNL2, keyBits, KNP2);
			BitArrayTools.CalcAndSetCRC(keyBits, PK3);
			return BitArrayTools.ConvertBitArrayToAscii(keyBits);
		}

		/// <summary>
		/// Null or empty text throws ArgumentException, while any exception from decoding gives
		/// false. User count, workstations and key number are not compared.
		/// </summary>
		internal static bool ValidateKey(byte product, byte productVersion, string productKey)
		{
			if (string.IsNullOrEmpty(productKey))
				throw new ArgumentException("Value is null or empty", "productKey");

			try
			{
				BitArray keyBits = BitArrayTools.ConvertAsciiToBitsArray(productKey);

				// validate CRC
				if (!BitArrayTools.ValidateCRC(keyBits, PK3))
					return false;

				// validate key version and version-specific fields
				switch(BitArrayTools.GetValueFromArray(keyBits, PK1, PK2))
				{
					case 1:
						if (BitArrayTools.GetValueFromArray(keyBits, PP1, PL1) != product)
							return false;
						
						if (BitArrayTools.GetValueFromArray(keyBits, PVP1, PVL1) != productVersion)
							return false;
						
						break;

					case 2:
						if (BitArrayTools.GetValueFromArray(keyBits, PP2, PL2) != product)
							return false;
						
						if (BitArrayTools.GetValueFromArray(keyBits, PVP2, PVL2) != productVersion)
							return false;
						
						break;

					// Versions other than 1 and 2 are rejected even when the CRC matches.
					default:
						return false;
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// 	Validates license key in general case, only CRC and key version are checked
		/// </summary>
		internal static bool ValidateKey(string productKey)
		{
			if (string.IsNullOrEmpty(productKey))
				throw new ArgumentException("Value is null or empty", "productKey");

			try
			{
				BitArray keyBits = BitArrayTools.ConvertAsciiToBitsArray(productKey);

				// validate CRC
				if (!BitArrayTools.ValidateCRC(keyBits, PK3))
					return false;

				// validate key version
				switch(BitArrayTools.GetValueFromArray(keyBits, PK1, PK2))
				{
					// Both known versions pass without any product field being read, so a key for
					// any product is accepted.
					case 1:
						return true;

					case 2:
						return true;

					default:
						return false;
				}
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Returns -1 for an unknown version or any exception, including null input; the CRC is not
		/// checked, so a corrupted key yields whatever bits it holds.
		/// </summary>
		internal static int GetKeyNumber(string productKey)
		{
			try
			{
				BitArray keyBits = BitArrayTools.ConvertAsciiToBitsArray(productKey);

				// read key version
				switch(BitArrayTools.GetValueFromArray(keyBits, PK1, PK2))
				{
					case 1:
						return BitArrayTools.GetValueFromArray(keyBits, KNP1, KNL1);

					case 2:
						return BitArrayTools.GetValueFromArray(keyBits, KNP2, KNL2);

					default:
						return -1;
				}
			}
			catch
			{
				return -1;
			}
		}
		
		/// <summary>
		/// Reads the user count with the constants of the stored version; failures return -1 as in
		/// GetKeyNumber.
		/// </summary>
		internal static int GetMaxUsers(string productKey)
		{
			try
			{
				BitArray keyBits = BitArrayTools.ConvertAsciiToBitsArray(productKey);
				
				// read key version
				switch(BitArrayTools.GetValueFromArray(keyBits, PK1, PK2))
				{
					case 1:
						return BitArrayTools.GetValueFromArray(keyBits, MUP1, MUL1);
					
					case 2:
						return BitArrayTools.GetValueFromArray(keyBits, MUP2, MUL2);
					
					default:
						return -1;
				}
			}
			catch
			{
				return -1;
			}
		}
		
		/// <summary>
		/// -1 covers both a version 1 key, which has no workstation field, and a failure, so the
		/// value alone cannot tell them apart.
		/// </summary>
		internal static int GetMaxWorkstations(string productKey)
		{
			try
			{
				BitArray keyBits = BitArrayTools.ConvertAsciiToBitsArray(productKey);

				// read key version and version-specific fields
				switch(BitArrayTools.GetValueFromArray(keyBits, PK1, PK2))
				{
					case 1:
						return -1;
					
					case 2:
						return BitArrayTools.GetValueFromArray(keyBits, MWP2, MWL2);

					default:
						return -1;
				}
			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// Each insert index counts the hyphens already added, so ABCDEFGHIJKLMNOPQRST becomes
		/// ABCDE-FGHIJ-KLMNO-PQRST. A key shorter than 15 characters makes an Insert throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static string Format(string productKey)
		{
			StringBuilder productKeyBuilder = new StringBuilder(productKey);

			// hyphens after each 5 characters
			productKeyBuilder.Insert(5,'-');
			productKeyBuilder.Insert(11,'-');
			productKeyBuilder.Insert(17,'-');

			return productKeyBuilder.ToString();
		}
		
		/// <summary>
		/// Product number by version, read without a CRC check; -1 for an unknown version or a
		/// decoding failure.
		/// </summary>
		internal static int GetProduct(string productKey)
		{
			try
			{
				BitArray keyBits = BitArrayTools.ConvertAsciiToBitsArray(productKey);

				// read key version and version-specific fields
				switch(BitArrayTools.GetValueFromArray(keyBits, PK1, PK2))
				{
					case 1:
						return BitArrayTools.GetValueFromArray(keyBits, PP1, PL1);
					
					case 2:
						return BitArrayTools.GetValueFromArray(keyBits, PP2, PL2);

					default:
						return -1;
				}
			}
			catch
			{
				return -1;
			}
		}
		
		/// <summary>
		/// Mirrors GetProduct for the product version field.
		/// </summary>
		internal static int GetProductVersion(string productKey)
		{
			try
			{
				BitArray keyBits = BitArrayTools.ConvertAsciiToBitsArray(productKey);

				// read key version and version-specific fields
				switch(BitArrayTools.GetValueFromArray(keyBits, PK1, PK2))
				{
					case 1:
						return BitArrayTools.GetValueFromArray(keyBits, PVP1, PVL1);
					
					case 2:
						return BitArrayTools.GetValueFromArray(keyBits, PVP2, PVL2);

					default:
						return -1;
				}
			}
			catch
			{
				return -1;
			}
		}
	}
}
