using System;

namespace GaldeVik
{
	#region GARDETO-ReportError EventArgs (Float Window Manager)
    /// <summary>
    /// Delegte ReportError.
    /// </summary>
    public delegate void ReportErrorEventHandler(object sender, ReportErrorEventArgs args);
	#endregion //GARDETO-ReportError EventArgs (Float Window Manager)
}
