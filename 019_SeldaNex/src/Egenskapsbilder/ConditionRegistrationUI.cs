using DevExpress.XtraGrid.Views.Grid;
using JTDBConn;
using WELDEBEX;
using SeldaNex.GARDETOControls;
using System;
using System.Linq;
using System.Windows.Forms;
using JTUserMessage;
using JTWin32;

namespace SeldaNex.Egenskapsbilder
{
    /// <summary>
    /// GARDETO 16141
    /// Condition registration form.
    /// Adding TILTAK is disabled while a new object is registered and enabled again after a successful save.
    /// </summary>
    class ConditionRegistrationUI : cObjectForm
    {
        private readonly cJTDetailGridControl initiativesGrid;

        public ConditionRegistrationUI(JTDBConn.cDBConn connection,
            WELDEBEX.cNodeType node,
            string category,
            string objectEvent)
            :
            base(connection, node, category, objectEvent)
        {
            if (pan_detpanel != null)
            {
                // Only the first grid whose name matches TILTAK in any letter case is used. If
                // there is none, initiativesGrid stays null and Save leaves the toolbar alone.
                for (int i = 0; i < pan_detpanel.ListGrids.Count; i++)
                {
                    if (pan_detpanel.ListGrids[i].Name.ToUpper() == "TILTAK")
                    {
                        initiativesGrid = (cJTDetailGridControl)pan_detpanel.ListGrids[i];

                        // if We are editing an existing object there is nothing to do
                        if (objectEvent.StartsWith("New"))
                        {
                            //  Not possible to add tiltak from Egenskapsbildefosten.
                            //Instead TILTAK has to be added from the WO.

                            initiativesGrid.EnableToolbarItem("New_TILTAK", false);
                            // A new object has no saved record yet, so New_TILTAK stays off until
                            // Save succeeds. Return and break both end the search at the first
                            // match.
                            return;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            
        }

       
        /// <summary>
        /// Overridden to enable buttons again
        /// </summary>
        public override bool Save()
        {
            bool returnBoolean = base.Save();
            // The button is enabled only after a successful save. A failed save leaves it disabled
            // so the user can retry first.
            if (returnBoolean &&  initiativesGrid != null)
            {
                //Not possible to add tiltak from Egenskapsbildefosten.
                //Instead TILTAK has to be added from the WO.
                
                initiativesGrid.EnableToolbarItem("New_TILTAK", true);
            }

            return returnBoolean;
        }
    }
    

}
