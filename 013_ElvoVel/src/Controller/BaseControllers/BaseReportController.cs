/*
 * Holds three flags, all starting true, that subclasses read to decide what a report includes.
 * CheckWhatToShow shows a dialog only when images or documents exist, and copies the user's
 * choices into the flags.
 */
using ElvoVel.View.WorkOrderViews;

namespace ElvoVel.Controller.BaseControllers
{
    public class BaseReportController
    {
        protected bool showdocuments = true;
        protected bool showimages = true;
        protected bool showreport = true;

        protected void CheckWhatToShow(bool imagesexist, bool docexist)
        {
            if (imagesexist || docexist)
            {
                ChooseReportItems showItems = new ChooseReportItems();
                // Cancel only clears showreport; the document and image choices are still copied
                // from the dialog afterwards.
                if (showItems.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    showreport = false;

                showdocuments = showItems.ShowDocuments;
                showimages = showItems.ShowImages;
            }
        }
    }
}
