/*
 * Base property form for objects guarded by the "utstyr" privilege. The constructor lets cForm set
 * up the object, then creates new data for events starting with "New" or loads existing data for
 * "Get". It checks the matching privilege and builds the detail panel; failures show a message or
 * dispose the form. Save runs only with update privilege, begins a transaction on the form
 * connection before the base save and refreshes the panel afterwards.
 */
using System;
using System.Windows.Forms;
using System.Resources;

using JTDBConn;
using WELDEBEX;

namespace SeldaNex
{
    public class cISYEPropForm:cForm
    {
        protected override bool SetDetPanel()
        {
            bool bRetVal = base.SetDetPanel();
            // The panel is added to the form only when the base setup succeeds.
            if(bRetVal)
                this.Controls.Add(pan_detpanel);

            return bRetVal;
        }

        public override bool Save()
        {
            if (NordeNia.cStartData.CheckUpdatePriv("utstyr"))
            {
                formactiveconn.BeginTransaction();
                bool bSaved = base.Save();
                if (bSaved)
                {
                    pan_detpanel.UpdatePanelData(FormObjectID, FormCategory, FormObjectPropType);
                }
                return bSaved;
            }
            else
            {
                JTUserMessage.cUserMessage.ShowMessage(NordeNia.cJTApplicationText.GetUserMessage("NOTPRIV"));
                return false;
            }
        }

        public cISYEPropForm(cDBConn conn, cNodeType jtnode, string s_category, string s_objevent) : base(conn, jtnode, s_category, s_objevent)
        {
            try
            {
                // Events are told apart by their first three characters, so any event beginning
                // with New counts as New. A string shorter than three characters throws from
                // Substring and ends in the general catch, which disposes the form.
                if (s_objevent.Substring(0, 3) == "New")
                {
                    if (NordeNia.cStartData.CheckUpdatePriv("utstyr"))
                    {
                        NewData(FormCategory, FormObjectID);
                    }
                    else
                    {
                        throw new Exception(NordeNia.cJTApplicationText.GetUserMessage("NOTPRIV"));
                    }
                }
                else if (s_objevent.Substring(0, 3) == "Get")
                {
                    if (NordeNia.cStartData.CheckSelectPriv("utstyr"))
                    {
                        // Get needs a non-empty FormObjectID unless the node type starts with
                        // ISYEROOT; otherwise, or when GetData fails, "DataNotFound" disposes the
                        // form.
                        if ((FormObjectID != null && FormObjectID.Length > 0) || (jtnode != null && jtnode.NodeType.StartsWith("ISYEROOT")))
                        {
                            if(!GetData(FormObjectID))
                                throw new Exception("DataNotFound");
                        }
                        else
                        {
                            throw new Exception("DataNotFound");
                        }
                    }
                    else
                    {
                        throw new Exception(NordeNia.cJTApplicationText.GetUserMessage("NOTPRIV"));
                    }
                }
                FormObjectVariant = jtnode.ObjectCatType;
                // Events other than New and Get skip the data step and come straight here; a panel
                // that cannot be set up disposes the form.
                if (!SetDetPanel())
                {
                    this.Dispose();
                }
            }
            catch (cDBException en)
            {
                JTUserMessage.cUserMessage.ShowMessage(en.JTMessage);
            }
            catch (Exception e)
            {
                // Exceptions are sorted by message text: "DataNotFound" only disposes the form,
                // "NoPrivilegies" also sets CancelFormShow, and anything else goes to
                // ExceptionHandling first. A cDBException only shows its message and keeps the
                // form.
                if (e.Message == "DataNotFound")
                {
                    this.Dispose();
                }
                else if (e.Message == "NoPrivilegies")
                {
                    this.Dispose();
                    CancelFormShow = true;
                }
                else
                {
                    JTUserMessage.cUserMessage.ExceptionHandling(e);
                    this.Dispose();
                }
            }
        }
    }
}
