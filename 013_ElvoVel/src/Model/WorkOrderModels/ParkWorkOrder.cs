/*
 * Work order for a plant whose name and address can be set explicitly, falling back to the
 * PlantNameDirect and PlantAddressDirect values when they are not.
 */
using System.ComponentModel.DataAnnotations;

namespace ElvoVel.Model.WorkOrderModels
{
    public class ParkWorkOrder : WorkOrder
    {
        private string _PlantName;
        private string _PlantAddress;


        [Display(Order=0, Name="Anlegg")]
        public string PlantName
        {
            get
            {
                // An empty string counts as unset, so assigning "" makes PlantName show
                // PlantNameDirect again.
                if (string.IsNullOrEmpty(_PlantName))
                    return PlantNameDirect;
                else
                    return _PlantName;
            }
            set
            {
                _PlantName = value;
            }
        }

        public string PlantAddress
        {
            get
            {
                // The same fallback rule applies here: null or "" returns PlantAddressDirect.
                if (string.IsNullOrEmpty(_PlantAddress))
                    return PlantAddressDirect;
                else
                    return _PlantAddress;
            }
            set
            {
                _PlantAddress = value;
            }
        }

        public string PlantAddressDirect { get; set; }
        public string PlantNameDirect { get; set; }
    }
}
