/*
 * Narrows a list of planned work orders to those tied to one resource, either through a task
 * assigned to it or through responsibility for the work done. InitializeModel sets the resource
 * first and then runs the filter into WorkOrdersForResource, which is reused and cleared on each
 * call.
 */
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.Mvvm.POCO;
using System.Windows;
using WELDEBEX.Repository;
using System.ComponentModel;
using ResourceManagement.Properties;

namespace ResourceManagement
{
    public class ResourceOverviewViewModel : INotifyPropertyChanged
    {
        public ObservableCollection<cJobWorkOrder> WorkOrdersForResource { get; set; }
        public cJobResource CurrentResource { get; set; }

        public static ResourceOverviewViewModel Create()
        {
            // ViewModelSource builds the DevExpress POCO proxy type rather than a plain instance.
            return ViewModelSource.Create<ResourceOverviewViewModel>(() => new ResourceOverviewViewModel());
        }

        private void FindAllWorkOrdersForResource(ObservableCollection<cJobWorkOrder> allPlannedWorkOrders)
        {
            if (WorkOrdersForResource == null)
                WorkOrdersForResource = new ObservableCollection<cJobWorkOrder>();
            WorkOrdersForResource.Clear();
            foreach (cJobWorkOrder wo in allPlannedWorkOrders)
            {
                // Matches by resource Id; because of the else-if, an order that has both a
                // matching task and matching responsibility is added only once.
                if (wo.Tasks.Any(task => task.Resource.Id == CurrentResource.Id))
                {
                    WorkOrdersForResource.Add(wo);
                }
                else if (wo.ResponsibleForWorkDone != null && wo.ResponsibleForWorkDone.Id == CurrentResource.Id)
                {
                    WorkOrdersForResource.Add(wo);
                }
            }
        }

        public void InitializeModel(cJobResource resource, ObservableCollection<cJobWorkOrder> allPlannedWorkOrders)
        {
            // Must come before the filter, which compares against CurrentResource.Id.
            CurrentResource = resource;
            FindAllWorkOrdersForResource(allPlannedWorkOrders);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void RaisePropertyChanged(string propName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }
    }
}
