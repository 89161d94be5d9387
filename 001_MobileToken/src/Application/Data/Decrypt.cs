/*
 * Decrypts the text held in TextToDecrypt, which takes one of two formats. A hex string is
 * decrypted with a key and IV derived from the passphrase and salt constants, and the result is
 * read as UTF-16. An "iv?ciphertext" pair of URL-safe Base64 strings is decrypted with a fixed
 * key, and the result is read as UTF-8. Each path asks DependencyService for a platform IDecrypt
 * implementation and uses managed AES only when none is registered. The public methods read the
 * property, so it must be set through the constructor or setter first.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using MobileToken.Application.Constants;
using MobileToken.Application.Data.Interfaces;
using Xamarin.Forms;

namespace MobileToken.Application.Data
{
	public class Decrypt
	{
		#region Variables

		private const string _secukey = "REPLACE_WITH_KEY_24CHARS";

		#endregion

		#region Properties

		public string TextToDecrypt { get; set; }

		#endregion

		#region Constructors

		public Decrypt()
		{

		}

		public Decrypt(string IN_TextToDecrypt)
		{
			TextToDecrypt = IN_TextToDecrypt;
		}

		#endregion

		#region private methods

		/// <summary>
		/// Returns whatever the registered platform decryptor gives; only when none is registered
		/// does it run the managed AES path below.
		/// </summary>
		private static byte[] _DecryptByteArray(byte[] IN_Data)
		{
			byte[] returnArray = new byte[0];
			var iface = DependencyService.Get<IDecrypt>();
			if (iface == null)
			{
				returnArray = _DecryptBiCubeGOData(IN_Data);
			}
			else
			{
				returnArray = iface.DecryptBiCubeGoData(IN_Data);
			}

			return returnArray;
		}

		private static byte[] _DecryptBiCubeGOData(byte[] IN_Data)
		{
			using (var aes = new AesManaged())
			{
				using (var rfc = new Rfc2898DeriveBytes(Cryptography.AesPassphrase, Cryptography.AesSalt))
				{
					aes.Key = rfc.GetBytes(32);
					aes.IV = rfc.GetBytes(16);
				}
				using (var ms = new MemoryStream())
				using (var cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write))
				{
					cs.Write(IN_Data, 0, IN_Data.Length);
					// Closing the CryptoStream flushes the final block and removes the padding;
					// reading the MemoryStream before this would miss the last block.
					cs.Close();
					return ms.ToArray();
				}
			}
		}

		private string _decryptData(byte[] IN_DataArray, byte[] IN_IV)
		{
			byte[] key = new UTF8Encoding().GetBytes(_secukey);
			if (key == null || key.Length == 0)
			{
				throw new ArgumentNullException("tmpKey");
			}
			if (IN_DataArray == null || IN_DataArray.Length == 0)
			{
				throw new ArgumentNullException("IN_DataArray");
			}
			if (IN_IV == null || IN_IV.Length == 0)
			{
				throw new ArgumentNullException("IN_IV");
			}

			string result = string.Empty;

			var tmpCrypto = DependencyService.Get<IDecrypt>();
			byte[] dataArray = null;
			if (tmpCrypto == null)
			{
				using (var aesAlg = new AesManaged())
				{
					aesAlg.Key = Encoding.UTF8.GetBytes(_secukey);
					aesAlg.IV = IN_IV;
					ICryptoTransform tmpDecryptor = aesAlg.CreateDecryptor();
					dataArray = tmpDecryptor.TransformFinalBlock(IN_DataArray, 0, IN_DataArray.Length);
					aesAlg.Clear();
				}
			}
			else
			{
				// The platform decryptor gets the same UTF-8 key bytes that the managed branch
				// uses.
				dataArray = tmpCrypto.DecryptData(IN_DataArray, key, IN_IV);
			}

			if (dataArray != null)
			{
				result = Encoding.UTF8.GetString(dataArray, 0, dataArray.Length);
			}
			return result;
		}

		public string DecryptBiCubeGoString()
		{
			string tmpResult = string.Empty;
			if (!string.IsNullOrWhiteSpace(TextToDecrypt))
			{
				byte[] tmpResultAsBytes = _DecryptByteArray(TextToDecrypt.GetByteArrayFromHexString());
				// The plaintext bytes are read as UTF-16, unlike DecryptText, which reads them as
				// UTF-8.
				tmpResult = Encoding.Unicode.GetString(tmpResultAsBytes, 0, tmpResultAsBytes.Length);
			}
			return tmpResult;
		}

		public string DecryptText()
		{
			// The result stays "not_reg" when the text is blank or holds no '?', so callers get
			// this marker instead of an exception for such input.
			var result = "not_reg";
			if (!string.IsNullOrWhiteSpace(TextToDecrypt))
			{
				var splittedArray = TextToDecrypt.Split('?');
				if (splittedArray.Length > 1)
				{
					// This overwrites the property with the ciphertext part, and Base64 text has
					// no '?', so a second call returns "not_reg". The padding adds (4 - length %
					// 4) % 4 '=' characters: a 22-character part gets (4 - 2) % 4 = 2, and a
					// 24-character part gets none.
					TextToDecrypt = splittedArray[1];
					//Add any missing padding
					TextToDecrypt = TextToDecrypt.PadRight(TextToDecrypt.Length + (4 - TextToDecrypt.Length % 4) % 4, '=');
					//Replace url values with Base64 values
					TextToDecrypt = TextToDecrypt.Replace('_', '/').Replace('-', '+');

					#region IV Value
					//The IV value
					var ivValue = splittedArray[0];
					//Add any missing padding
					ivValue = ivValue.PadRight(ivValue.Length + (4 - ivValue.Length % 4) % 4, '=');
					//Replace url values with Base64 values
					ivValue = ivValue.Replace('_', '/').Replace('-', '+');
					#endregion

					result = _decryptData(Convert.FromBase64String(TextToDecrypt),
						Convert.FromBase64String(ivValue));
				}
			}
			//Return the decrypted value
			return result;
		}

		#endregion
	}
}
