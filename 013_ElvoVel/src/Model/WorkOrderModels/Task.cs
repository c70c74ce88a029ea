/*
 * A task description with a parameter number and integer lower and upper limits, each limit also
 * having its own text form.
 */
using System.ComponentModel.DataAnnotations;
using ElvoVel.Database.CodeHandlers;

namespace ElvoVel.Model.WorkOrderModels
{
    public class Task
    {

        public string Description { get; set; }
        public int ID { get; set; }
        public int ParamNo { get; set; }
        public int LowerLimit { get; set; }
        public int UpperLimit { get; set; }
        public string LowerLimitText { get; set; }
        public string UpperLimitText { get; set; }

    }
}
