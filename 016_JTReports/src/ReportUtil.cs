using System;
using System.Collections.Generic;

namespace JTReports

{

	public class ReportUtil
	{

		/// <summary>
		/// Returns the resource label if the user selects a valued within a combo box.
		/// </summary>
		/// <param name="resourceName">The resource name.</param>
		/// <param name="resourceValue">The resource value.</param>
		public static string GetResourceLabel(string resourceName, string resourceValue)
		{
			string resourceLabel = null;


			if (string.IsNullOrEmpty(resourceName) || string.IsNullOrEmpty(resourceValue))
			{
				return resourceLabel;
			}

			string resourceLabels = NordeNia.cJTApplicationText.GetUserMessage(resourceName);

			if (string.IsNullOrEmpty(resourceLabels))
			{
				return resourceLabel;
			}

			string values = "";
			string labels = "";

			// Expected form is "VALUES=v1;v2,l1;l2". Every "VALUES=" is removed, and the split is
			// at the first comma, so labels may contain commas but values may not. For example,
			// "VALUES=A;B,Alpha;Beta" with value "B" gives "Beta".
			string vals = resourceLabels.Replace("VALUES=", "");

			int comma = vals.IndexOf(",");
			if (comma > -1)
			{
				values = vals.Substring(0, comma);
				labels = vals.Substring(comma + 1);
			}

			string[] valuesArray = values.Split(';');

			string[] labelsArray = labels.Split(';');

			// Unequal counts mean no reliable pairing, so null is returned.
			if (valuesArray.Length != labelsArray.Length)
			{
				return resourceLabel;
			}

			for (int iCount = 0; iCount < valuesArray.Length; iCount++)
			{
				// The comparison is exact and case-sensitive, and the first duplicate wins.
				if (valuesArray[iCount] == resourceValue)
				{
					resourceLabel = labelsArray[iCount];
					break;
				}
			}

			return resourceLabel;
		}

		/// <summary>
		/// Returns a specific Localized Text from a list of LocalizedText.
		/// </summary>
		/// <param name="localizedTexts">The localized texts.</param>
		/// <param name="textCode">The text code.</param>
		/// <param name="defaultText">The default text.</param>
		/// <returns>MELNOTIX Localized Text.</returns>
		public static string GetLocalizedText(List<LocalizedText> localizedTexts, string textCode, string defaultText)
		{
			string jtLocalizedText = defaultText;

			if (localizedTexts == null)
			{
				return jtLocalizedText;
			}

			int iCount = localizedTexts.FindIndex(x => x.TextCode == textCode);
			if (iCount >= 0)
			{
				// A matching entry whose Text is null returns null, not the default.
				jtLocalizedText = localizedTexts[iCount].Text;
			}

			return jtLocalizedText;
		}


	}

}
