using System.Collections.Generic;
using System.Drawing;

namespace JTReports

{
	/// <summary>
	/// IReportView Interface.
	/// </summary>
	public interface IReportView
	{
		/// <summary>
		/// Localizes the report.
		/// </summary>
		/// <param name="localizedTexts">The localized texts.</param>
		void LocalizeReport(List<LocalizedText> localizedTexts);

		/// <summary>
		/// Sets the company logo.
		/// </summary>
		/// <param name="companyLogo">The company logo.</param>
		void SetCompanyLogo(Image companyLogo);
	}

}
