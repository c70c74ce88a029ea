/*
 * Keeps two observable lists of work orders for one unit and time interval, both fetched through
 * ResourceManagementController: planned orders, and the remaining orders that are not planned.
 * Load the planned list first, because the general list skips any order whose UniqueId is already
 * planned at load time. Later, ExtendPlannedWorkOrderCollection appends more planned orders, and
 * RemovePlannedWorkOrdersFromWorkOrderCollection prunes them from the general list.
 */
using DevExpress.Mvvm.POCO;
using WELDEBEX.Repository;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace ResourceManagement
{
    public class WorkOrderViewModel : INotifyPropertyChanged
    {
        public ObservableCollection<cJobWorkOrder> WorkOrders { get; set; }
        public ObservableCollection<cJobWorkOrder> PlannedWorkOrders { get; set; }

        public WorkOrderViewModel()
        {
            WorkOrders = new ObservableCollection<cJobWorkOrder>();
            PlannedWorkOrders = new ObservableCollection<cJobWorkOrder>();
        }

        public static WorkOrderViewModel Create()
        {
            // ViewModelSource builds a DevExpress POCO view model, a generated subclass of this
            // type, instead of a plain instance.
            return ViewModelSource.Create(() => new WorkOrderViewModel());
        }

        public void InitializePlannedWorkOrders(string currentUnitId, cJobTimeInterval timeInterval)
        {
            var listOfPlannedWorkOrders = ResourceManagementController.Instance.GetPlannedWorkOrdersForUnit(currentUnitId, timeInterval);
            AddPlannedWorkOrderToPlannedWorkOrderCollection(listOfPlannedWorkOrders);
        }

        public void GetAllWorkOrdersFromDatabase(string currentUnitId, cJobTimeInterval timeInterval)
        {
            var listOfAllWorkOrders = ResourceManagementController.Instance.GetAllWorkOrdersForUnit(currentUnitId, timeInterval);
            if (WorkOrders == null)
                WorkOrders = new ObservableCollection<cJobWorkOrder>();
            AddWorkOrderToWorkOrderCollection(listOfAllWorkOrders);
        }

        /// <summary>
        /// Replaces the list's contents and keeps orders whose UniqueId is not already planned; for
        /// example, planned {A} and fetched {A, B} leave WorkOrders as {B}.
        /// </summary>
        public void AddWorkOrderToWorkOrderCollection(List<cJobWorkOrder> workOrderList)
        {
            WorkOrders.Clear();
            foreach (var wo in workOrderList)
            {
                if (PlannedWorkOrders.All(x => x.UniqueId != wo.UniqueId))
                    WorkOrders.Add(wo);
            }
        }

        public void AddPlannedWorkOrderToPlannedWorkOrderCollection(List<cJobWorkOrder> workOrderList)
        {
            // The planned list is emptied and refilled in place, so views bound to the same
            // collection instance receive change notifications.
            PlannedWorkOrders.Clear();
            foreach (var wo in workOrderList)
            {
                PlannedWorkOrders.Add(wo);
            }
        }

        public void ExtendPlannedWorkOrderCollection(string currentUnitId, cJobTimeInterval timeInterval)
        {
            List<cJobWorkOrder> listOfNewPlannedWorkOrders = ResourceManagementController.Instance.GetPlannedWorkOrdersForUnit(currentUnitId, timeInterval);
            foreach (var workOrder in listOfNewPlannedWorkOrders)
            {
                // Duplicates are matched on Id here, while the other methods compare UniqueId.
                if (!PlannedWorkOrders.Any(item => item.Id == workOrder.Id))
                {
                    PlannedWorkOrders.Add(workOrder);
                }
            }
        }

        public void RemovePlannedWorkOrdersFromWorkOrderCollection()
        {
            foreach (var plannedWorkOrder in PlannedWorkOrders)
            {
                // For each planned order, at most one matching entry is removed, so a second entry
                // with the same UniqueId stays.
                if (WorkOrders.Any(x => x.UniqueId == plannedWorkOrder.UniqueId))
                {
                    cJobWorkOrder workOrderToRemove = WorkOrders.First(x => x.UniqueId == plannedWorkOrder.UniqueId);
                    WorkOrders.Remove(workOrderToRemove);
                }
            }
        }

        protected virtual void RaisePropertyChanged(string propName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
