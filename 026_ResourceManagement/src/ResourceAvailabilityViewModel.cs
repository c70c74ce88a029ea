/*
 * Holds the resource availabilities a view binds to and fills them from the controller singleton
 * for a time interval. InitializeResourceAvailabilities loads a fresh list and passes it to
 * UpdateResourceAvailabilitiesCollection, which refills the existing collection instead of
 * replacing it. ExtendExistingResourceCollection copies extra days into the entries already held,
 * matched by resource name. UpdateResourceAvailabilitiesWithNewResources appends entries for added
 * resources. The constructor creates the collection, so the null checks in the methods only act as
 * fallbacks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WELDEBEX.Repository;

namespace ResourceManagement
{
    public class ResourceAvailabilityViewModel
    {
        // constructor
        public ResourceAvailabilityViewModel()
        {
            ResourceAvailabilities = new ObservableCollection<cJobResourceAvailability>(); 
        }

        /// <summary>
        /// The setter is private, so only this class can swap the instance; outside code still adds
        /// to and clears the same object.
        /// </summary>
        public ObservableCollection<cJobResourceAvailability> ResourceAvailabilities { get; private set; }

        public void InitializeResourceAvailabilities(string currentUnitId,cJobTimeInterval timeInterval)
        {
            if (ResourceAvailabilities == null)
                ResourceAvailabilities = new ObservableCollection<cJobResourceAvailability>();

            List<cJobResourceAvailability> resourceAvailabilityList = ResourceManagementController.Instance.GetResourceHoursFromDB(timeInterval.StartTime, timeInterval.EndTime);
            UpdateResourceAvailabilitiesCollection(resourceAvailabilityList);

            
        }



        public void InitializeResources(string currentUnitId)
        {
            ResourceManagementController.Instance.GetResourcesForUnit(currentUnitId);
        }

        /// <summary>
        /// Refills in place so that bindings keep pointing at the same collection; entries keep the
        /// order of the given list.
        /// </summary>
        public void UpdateResourceAvailabilitiesCollection(List<cJobResourceAvailability> resourceAvailabilityList)
        {
            if (ResourceAvailabilities == null)
                ResourceAvailabilities = new ObservableCollection<cJobResourceAvailability>(resourceAvailabilityList);
            else
            {
                ResourceAvailabilities.Clear();      // clear will force UI update
                foreach (cJobResourceAvailability rsa in resourceAvailabilityList )
                    ResourceAvailabilities.Add(rsa);
            }
        }
        // Extend the existing availabilities by adding the dates of the given interval to their availability dict
        public void ExtendExistingResourceCollection(string currentUnitId, cJobTimeInterval timeInterval)
        {
            List<cJobResourceAvailability> newResourceAvailabilities = ResourceManagementController.Instance.GetResourceHoursFromDB(timeInterval.StartTime, timeInterval.EndTime);

            foreach (var item in ResourceAvailabilities)
            {
                // Each held entry is matched to the freshly loaded list by resource name, so the
                // name is the join key between the two lists.
                cJobResourceAvailability newAvail = newResourceAvailabilities.Find(x => x.Resource.Name == item.Resource.Name);
                DateTime? it = timeInterval.StartTime;
                // Steps one day at a time up to and including the end. The step keeps the start's
                // time of day, so a start at 08:00 on a Monday with an end at 00:00 on Friday
                // stops after Thursday.
                while (it <= timeInterval.EndTime)
                {
                    // Keys are the date's default string form, so the controller's dictionary must
                    // use the same form for the lookup to find them; existing keys are overwritten
                    // and others are added.
                    item.AvailabilityForDates[it.Value.Date.ToString()] = newAvail.AvailabilityForDates[it.Value.Date.ToString()];
                    it = it.Value.AddDays(1);
                }
            }
        }
        public void UpdateResourceAvailabilitiesWithNewResources(cJobTimeInterval timeInterval, List<string> newResources)
        {
            List<cJobResourceAvailability> newResourceAvailabilities = ResourceManagementController.Instance.UpdateResourceAvailabilitiesWithNewResources(timeInterval, newResources);
            // Entries are appended as returned; the ones already held are not checked or changed.
            foreach (var item in newResourceAvailabilities)
            {
                ResourceAvailabilities.Add(item);
            }

        }

        
    }
}
