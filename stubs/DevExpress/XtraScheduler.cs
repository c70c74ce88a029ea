// Stand-in for DevExpress.XtraScheduler (DevExpress WinForms scheduler) as far as the program
// names it: the view kinds and the Outlook calendar helper. No Outlook is installed here, so the
// helper reports that no calendar can be read.
using System;

namespace DevExpress.XtraScheduler
{
    public enum SchedulerViewType { Day, Week, Month, Timeline, WorkWeek, Gantt, FullWeek, Agenda, Year }
}

namespace DevExpress.XtraScheduler.Drawing
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraScheduler.Outlook
{
    public static class OutlookExchangeHelper
    {
        /// <summary>The paths of the Outlook calendars; fails when Outlook cannot be reached.</summary>
        public static string[] GetOutlookCalendarPaths()
        {
            throw new InvalidOperationException("Outlook is not available on this machine.");
        }
    }
}

namespace DevExpress.XtraScheduler.Outlook.Native
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraScheduler.Xml
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraScheduler.Services
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraScheduler.UI
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}
