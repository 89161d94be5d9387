/*
 * Encrypts a byte array with AES. It uses a registered platform IEncrypt service when
 * DependencyService supplies one; otherwise it derives the key and IV from the passphrase and salt
 * constants with Rfc2898DeriveBytes.
 */
using System.IO;
using System.Security.Cryptography;
using MobileToken.Application.Constants;
using MobileToken.Application.Data.Interfaces;
using Xamarin.Forms;

namespace MobileToken.Application.Data
{
	/// <summary>
	/// Encrypt a byte array
	/// </summary>

	public static class Encrypt
	{
		public static byte[] EncryptByteArray(byte[] IN_Data)
		{
			byte[] tmpResult = new byte[0];
			// Null or empty input skips encryption and returns an empty array.
			if (IN_Data != null && IN_Data.Length != 0)
			{
				IEncrypt iface = DependencyService.Get<IEncrypt>();
				if (iface == null)
				{
					using (var tmpRfc = new Rfc2898DeriveBytes(Cryptography.AesPassphrase, Cryptography.AesSalt))
					{
						using (var aes = new AesManaged())
						{
							aes.Key = tmpRfc.GetBytes(32);
							tmpRfc.Reset();
							aes.IV = tmpRfc.GetBytes(16);

							using (var ms = new MemoryStream())
							{
								using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
								{
									cs.Write(IN_Data, 0, IN_Data.Length);
								}
								// The buffer is read only after the CryptoStream is disposed,
								// because disposal writes the final padded block.
								tmpResult = ms.ToArray();
							}
						}
					}
				}
				else
				{
					tmpResult = iface.EncryptData(IN_Data, Cryptography.AesPassphrase, Cryptography.AesSalt);
				}
			}

			return tmpResult;
		}
	}
}
