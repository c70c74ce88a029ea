/*
 * Runs equipment synchronization through EquipmentSyncForPark, either on a background worker with
 * a progress window, synchronously, for one object, or for a set of changed objects.
 * UpdateAllObjects creates the worker and window, then starts the worker. DoWork passes the worker
 * on so the sync can report progress, which ProgressChanged shows in the window.
 * RunWorkerCompleted shows any error and closes the window.
 */
using System;
using System.ComponentModel;
using ModuleSynchronization.Model;
using ModuleSynchronization.View;
using System.Windows.Forms;

namespace ModuleSynchronization.Controller
{
    public class EquipmentSyncController
    {
        private BackgroundWorker syncBackGroundWorker;
        private SyncProgressWindow syncProgressWindow;

        void bgw_leie_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string progressString = "";

            // Progress codes 5000 to 5002 each map to a status text. Any other value leaves the
            // text empty, and the window is still updated with it.
            if (e.ProgressPercentage == 5000) progressString = "Oppdaterer bydeler og anleggsgrupper";
            else if (e.ProgressPercentage == 5001) progressString = "Oppdaterer anlegg";
            else if (e.ProgressPercentage == 5002) progressString = "Oppdaterer anleggsobjekter";

            syncProgressWindow.UpdateProgress(progressString);
        }

        void bgw_leie_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown in DoWork arrives here as e.Error. The window is closed either
            // way.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }

            syncProgressWindow.Close();
        }

        void bgw_leie_DoWork(object sender, DoWorkEventArgs e)
        {
            var equipmentSyncForPark = new EquipmentSyncForPark();
            // The completed handler never reads e.Result.
            e.Result = equipmentSyncForPark.UpdateAllObjects(syncBackGroundWorker);
        }

        public void UpdateAllObjectsFromDBUpdate()
        {
            var equipmentSyncForPark = new EquipmentSyncForPark();
            // Passing a null worker runs the sync on the caller's thread, with no progress window.
            equipmentSyncForPark.UpdateAllObjects(null);
        }

        public void UpdateAllObjects()
        {
            syncBackGroundWorker = new BackgroundWorker();
            syncBackGroundWorker.WorkerSupportsCancellation = true;
            syncBackGroundWorker.WorkerReportsProgress = true;

            syncBackGroundWorker.DoWork += bgw_leie_DoWork;
            syncBackGroundWorker.RunWorkerCompleted += bgw_leie_RunWorkerCompleted;
            syncBackGroundWorker.ProgressChanged += bgw_leie_ProgressChanged;

            // The window is shown before RunWorkerAsync, so it exists when progress events arrive.
            syncProgressWindow = new SyncProgressWindow();
            syncProgressWindow.Show();

            syncBackGroundWorker.RunWorkerAsync();
        }

        public static void UpdateOneObject(string objid, string objectCategory, string dmltype)
        {
            var equipmentSyncForPark = new EquipmentSyncForPark();
            // Only objid is passed on. objectCategory and dmltype are ignored.
            equipmentSyncForPark.UpdateEquipmentObject(objid);
        }

        public static void UpdateChangedObjects(Object in_changed_dv_objects)
        {
            var equipmentSyncForPark = new EquipmentSyncForPark();
            equipmentSyncForPark.UpdateChangedObjects(in_changed_dv_objects);
        }

        public static void AddChangedDVObjects(ref Object obj_changed_dv_objects, string tablename, System.Data.DataSet ds, string dml)
        {
		    EquipmentSyncForPark.AddChangedDVObjects(ref obj_changed_dv_objects, tablename, ds, dml);
        }

    }
}
