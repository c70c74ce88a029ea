/*
 * Saves and deletes resource estimates, department resource estimates and resource allocations
 * through the shared EF context, with one pattern per type. Save routes by Id. Zero means insert,
 * which draws the next ID from a named database sequence, stamps creation data from the thread
 * principal's person code and adds the entity. Any other Id updates a detached object by attaching
 * it as modified. Delete builds a key-only stub marked Deleted. Every operation calls SaveChanges
 * at once, so each one is its own database round trip.
 */
using System;
using System.Data.Entity;
using DatabaseManager.Models;

namespace DatabaseManager.Services
{
    public class ResourceService : BaseService
    {
        public ResourceService(DravoRiaContext context)
            : base(context)
        { }

        #region ResourceEstimate

        public ResourceEstimate SaveResourceEstimate(ResourceEstimate resourceEstimate)
        {
            // A non-zero message ID is required, and Id zero means a new row. Example: Id 0 with
            // MessageId 12 inserts and returns the entity with its sequence ID, while Id 7 updates
            // row 7.
            if (resourceEstimate.MessageId == 0) throw new Exception("No message ID for resource estimate");

            if (resourceEstimate.Id == 0)
                return InsertResourceEstimate(resourceEstimate);

            return UpdateResourceEstimate(resourceEstimate);
        }

        private ResourceEstimate InsertResourceEstimate(ResourceEstimate resourceEstimate)
        {
            // The key comes from the sequence before Add, so the row is inserted with its final ID
            // and the returned object carries it.
            resourceEstimate.Id = context.GetNextSequence("RESOURCE_ESTIMATE_SEQ");
            resourceEstimate.SetCreatedDateAndCreatedBy(GetPersonCodeFromThreadPrincipal());

            context.ResourceEstimates.Add(resourceEstimate);
            context.SaveChanges();

            return resourceEstimate;
        }

        private ResourceEstimate UpdateResourceEstimate(ResourceEstimate resourceEstimate)
        {
            resourceEstimate.UpdateModifiedDateAndModifiedBy(GetPersonCodeFromThreadPrincipal());

            // Attaching throws if an entity with the same key is already tracked by this context.
            context.ResourceEstimates.Attach(resourceEstimate);
            var entry = context.Entry(resourceEstimate);
            // Marking the whole entry Modified writes every scalar column, so values missing from
            // the incoming object overwrite stored ones; the created fields are then excluded so
            // the original creator and date survive.
            entry.State = EntityState.Modified;
            entry.Property(r => r.CreatedBy).IsModified = false;
            entry.Property(r => r.CreatedDate).IsModified = false;
            // If no row has this ID, EF6 raises DbUpdateConcurrencyException because the update
            // affects zero rows.
            context.SaveChanges();

            return resourceEstimate;
        }

        public void DeleteResourceEstimate(int id)
        {
            // A stub holding only the key is enough for EF to issue a delete by ID without loading
            // the row; a missing ID fails on SaveChanges.
            var budgetMessageDetail = new ResourceEstimate { Id = id };
            context.Entry(budgetMessageDetail).State = EntityState.Deleted;
            context.SaveChanges();
        }

        #endregion

        #region DepartmentResourceEstimate

        public DepartmentResourceEstimate SaveDepartmentResourceEstimate(DepartmentResourceEstimate departmentResourceEstimate)
        {
            // Same rules as SaveResourceEstimate: a message ID is required, and Id zero inserts
            // using DEP_RES_ESTIMATE_SEQ.
            if (departmentResourceEstimate.MessageId == 0)
                throw new Exception("No message ID for department resource estimate");

            if (departmentResourceEstimate.Id == 0)
                return InsertDepartmentResourceEstimate(departmentResourceEstimate);

            return UpdateDepartmentResourceEstimate(departmentResourceEstimate);
        }

        private DepartmentResourceEstimate InsertDepartmentResourceEstimate(DepartmentResourceEstimate departmentResourceEstimate)
        {
            departmentResourceEstimate.Id = context.GetNextSequence("DEP_RES_ESTIMATE_SEQ");
            departmentResourceEstimate.SetCreatedDateAndCreatedBy(GetPersonCodeFromThreadPrincipal());

            context.DepartmentResourceEstimates.Add(departmentResourceEstimate);
            context.SaveChanges();

            return departmentResourceEstimate;
        }

        private DepartmentResourceEstimate UpdateDepartmentResourceEstimate(DepartmentResourceEstimate departmentResourceEstimate)
        {
            departmentResourceEstimate.UpdateModifiedDateAndModifiedBy(GetPersonCodeFromThreadPrincipal());

            context.DepartmentResourceEstimates.Attach(departmentResourceEstimate);
            var entry = context.Entry(departmentResourceEstimate);
            // Whole-entity update except the creation fields, as for resource estimates.
            entry.State = EntityState.Modified;
            entry.Property(r => r.CreatedBy).IsModified = false; // Do not touch created properties
            entry.Property(r => r.CreatedDate).IsModified = false;
            context.SaveChanges();

            return departmentResourceEstimate;
        }

        public void DeleteDepartmentResourceEstimate(int id)
        {
            var budgetMessageDetail = new DepartmentResourceEstimate { Id = id };
            context.Entry(budgetMessageDetail).State = EntityState.Deleted;
            context.SaveChanges();
        }

        #endregion

        #region ResourceAllocation

        public ResourceAllocation SaveResourceAllocation(ResourceAllocation resourceAllocation)
        {
            // Same routing as the other Save methods; new allocations draw IDs from
            // RESOURCE_ALLOCATION_SEQ.
            if (resourceAllocation.MessageId == 0)
                throw new Exception("No message ID for resource allocation");

            if (resourceAllocation.Id == 0)
                return InsertResourceAllocation(resourceAllocation);

            return UpdateResourceAllocation(resourceAllocation);
        }

        private ResourceAllocation InsertResourceAllocation(ResourceAllocation resourceAllocation)
        {
            resourceAllocation.Id = context.GetNextSequence("RESOURCE_ALLOCATION_SEQ");
            resourceAllocation.SetCreatedDateAndCreatedBy(GetPersonCodeFromThreadPrincipal());

            context.ResourceAllocations.Add(resourceAllocation);
            context.SaveChanges();

            return resourceAllocation;
        }

        private ResourceAllocation UpdateResourceAllocation(ResourceAllocation resourceAllocation)
        {
            resourceAllocation.UpdateModifiedDateAndModifiedBy(GetPersonCodeFromThreadPrincipal());

            context.ResourceAllocations.Attach(resourceAllocation);
            var entry = context.Entry(resourceAllocation);
            entry.State = EntityState.Modified;
            entry.Property(r => r.CreatedBy).IsModified = false; // Do not touch created properties
            entry.Property(r => r.CreatedDate).IsModified = false;
            context.SaveChanges();

            return resourceAllocation;
        }

        public void DeleteResourceAllocation(int id)
        {
            // Key-only stub delete that fails on SaveChanges when no allocation has this ID.
            var resourceAllocation = new ResourceAllocation { Id = id };
            context.Entry(resourceAllocation).State = EntityState.Deleted;
            context.SaveChanges();
        }

        #endregion
    }
}
