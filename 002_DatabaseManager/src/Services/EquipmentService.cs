/*
 * Read-only lookups of equipment by id, against the equipment set and the code-and-name set.
 */
using System.Linq;
using DatabaseManager.Models;

namespace DatabaseManager.Services
{
    public class EquipmentService : BaseService
    {
        public EquipmentService(DravoRiaContext context) : base(context)
        {
        }

        public Equipment GetEquipmentWithId(int id)
        {
            // Returns null when no row has the id; more than one matching row throws
            // InvalidOperationException.
            return context.Equipment.SingleOrDefault(e => e.Id == id);
        }

        public EquipmentCodeAndName GetEquipmentCodeAndNameWithId(int id)
        {
            return context.EquipmentWithCodeAndName.SingleOrDefault(e => e.EquipmentId == id);
        }
    }
}
