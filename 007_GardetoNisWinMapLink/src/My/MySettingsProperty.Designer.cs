using Microsoft.VisualBasic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace Gardeto.Nis.WinMapLink.My {
    [global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    internal sealed class MySettingsProperty {
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Settings")]
        internal static global::Gardeto.Nis.WinMapLink.My.MySettings Settings {
            get {
                return global::Gardeto.Nis.WinMapLink.My.MySettings.Default;
            }
        }
    }
}
