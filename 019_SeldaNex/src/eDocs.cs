/*
 * Wraps the eDOCS QuickViewer. Browse opens it and, if it returns values, stores the first two as
 * the document number and name. bNotCanceled becomes false when the viewer returns null or throws,
 * and a thrown error is also shown; earlier number and name values are kept in both cases.
 */
using System;

using eDOCSQuickViewer;
using JTUserMessage;
using NordeNia;

namespace SeldaNex {
  public class eDOCS {

    private QuickViewer q_QuickViewer;

    public string s_eDocNo = string.Empty;
    public string s_eDocName = string.Empty;
    public bool bNotCanceled = true;

    public eDOCS() {
    }

    public void Browse() {
      try {
        q_QuickViewer = new QuickViewer();
        // A returned array with fewer than two entries throws when indexed, which the catch turns
        // into bNotCanceled = false.
        string[] s_values = q_QuickViewer.ShowQuickViewer();
        if (s_values != null) {
          s_eDocNo = s_values[0].ToString();
          s_eDocName = s_values[1].ToString();
          bNotCanceled = true;
        }
        else {
          bNotCanceled = false;
        }
      }
      catch (Exception e) {
        bNotCanceled = false;
        cUserMessage.ShowMessage("Problemer med å starte eDOCS QuickViewer: " + e.Message, cStartData.JTFormTitle);
      }
    }
  }
}
