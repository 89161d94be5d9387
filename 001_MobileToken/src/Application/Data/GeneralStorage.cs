/*
 * Reads settings from an IDataStorage: the web portal and web service addresses, each falling back
 * to the other's stored key, and the privacy policy acceptance flag. A null storage yields an
 * empty address or false.
 */
using MobileToken.Application.Data.Interfaces;

namespace MobileToken.Application.Data
{
	public static class GeneralStorage
	{
		public static string GetWebPortalAdress(IDataStorage IN_Storage)
		{
			string tmpResult = string.Empty;
			if (IN_Storage != null)
			{
				tmpResult = IN_Storage.GetValueFromKey(Constants.DataStorage.WebPortalAdress);
			}

			if (string.IsNullOrWhiteSpace(tmpResult))
			{
				tmpResult = GetWebserviceAdress(IN_Storage);
				//'Strip the Webservice address for the Web portal address
				if (!string.IsNullOrWhiteSpace(tmpResult))
				{
					int tmpIndex = tmpResult.IndexOf(Constants.General.WebServiceRelativePath);
					// The index must be above zero, so a relative path that is not found or sits
					// at the very start leaves the address unchanged; otherwise everything from
					// the relative path on is cut off.
					if (tmpIndex > 0)
					{
						tmpResult = tmpResult.Substring(0, tmpIndex);
					}
				}
			}

			return tmpResult;
		}

		public static string GetWebserviceAdress(IDataStorage IN_Storage)
		{
			string tmpResult = string.Empty;
			if (IN_Storage != null)
			{
				tmpResult = IN_Storage.GetValueFromKey(Constants.DataStorage.WebserviceAdress);
				if (string.IsNullOrWhiteSpace(tmpResult))
				{
					tmpResult = IN_Storage.GetValueFromKey(Constants.DataStorage.WebPortalAdress);
				}
			}
			return tmpResult;
		}

		/// <summary>
		/// Check if the privacy policy was accepted
		/// </summary>
		/// <param name="IN_Storage"></param>
		/// <returns></returns>
		public static bool PrivacyPolicyAccepted(IDataStorage IN_Storage)
		{
			bool result = false;
			if (IN_Storage != null)
			{
				// TryParse leaves the result false when the stored value is missing or is not
				// boolean text.
				bool.TryParse(IN_Storage.GetValueFromKey(Constants.DataStorage.PrivacyPolicyAccepted), out result);
			}
			return result;
		}
	}
}
