/*
 * Declares what a report view must support: applying localized texts and showing a company logo.
 */
using System.Collections.Generic;
using System.Drawing;
using ElvoVel.BaseReport.Model;
using ElvoVel.BaseReport.EquipmentModels;

namespace ElvoVel.BaseReport
{
    public interface IReportView
    {
        #region Methods

        void LocalizeReport(List<LocalizedText> localizedTexts);
        void SetCompanyLogo(Image companyLogo);
        #endregion
    }
}
