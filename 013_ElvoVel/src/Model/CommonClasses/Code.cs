/*
 * Holds a code value together with its description and status as plain settable strings, with no
 * behavior.
 */
using ElvoVel.Database.CodeHandlers;
using ElvoVel.Database.Extensions;
using ElvoVel.Model.InternalModels;

namespace ElvoVel.Model.CommonClasses
{
    public class Code
    {
        public string CodeValue { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
    }
}
