/*
 * Reads and edits lookup code tables through the shared DravoRiaContext from BaseService. The
 * getters return either a list loaded at once or a query that runs only when the caller enumerates
 * it, often filtered to rows whose status is "A". The checklist-config, message-category and
 * maturity-code regions follow one pattern: Save sorts each incoming item by a marker, sends it to
 * a private Insert or Update that commits on its own, then returns the whole table. Deletes build
 * a stub entity holding only the key and mark it Deleted.
 */
using DatabaseManager.Models;
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity;

namespace DatabaseManager.Services
{
    /// <summary>
    /// Every method uses the context passed to the constructor, so all reads and writes share one
    /// change tracker.
    /// </summary>
    public class CodeService : BaseService
    {
        public CodeService(DravoRiaContext context) : base(context)
        {
        }

        public IEnumerable<CauseCode> GetCauseCodes()
        {
            // ToList runs the query here, so the caller gets only active cause codes loaded before
            // the method returns.
            var causes = context.CauseCodes.Where(c => c.StatusCode == "A").ToList();
            return causes;
        }

        public IEnumerable<JobConditionCode> GetJobConditionCodes()
        {
            var jobConditions = context.JobConditionCodes.Where(c => c.StatusCode == "A").ToList();
            return jobConditions;
        }

        public IEnumerable<PriorityCode> GetPriorityForWorkOrders()
        {
            // Category "J" selects the priorities for work orders; GetPriorityForBudget uses
            // "BUDGET" in the same way.
            var priorityCodes = context.PriorityCodes.Where(p => p.Category == "J").ToList();
            return priorityCodes;
        }

        public IEnumerable<PriorityCode> GetPriorityCodes()
        {
            var priorityCodes = context.PriorityCodes.ToList();
            return priorityCodes;
        }

        public IEnumerable<PriorityCode> GetPriorityForCategory(string category)
        {
            // No ToList here, so the filter runs each time the result is enumerated, against
            // whatever the context then holds.
            return context.PriorityCodes.Where(p => p.Category == category);
        }

        public IEnumerable<PriorityCode> GetPriorityForBudget()
        {
            var priorityCodes = context.PriorityCodes.Where(p => p.Category == "BUDGET").ToList();
            return priorityCodes;
        }

        public IEnumerable<DepartmentCode> GetDepartmentCodes()
        {
            var departments = context.DepartmentCodes.Where(d => d.Status == "A").ToList();
            return departments;
        }

        public string GetDepartmentLeader(string departmentCode)
        {
            // A code with no matching row returns null. If the row exists but has no leader code,
            // the caller also gets null. The lookup runs two queries: Any, then FirstOrDefault.
            if (context.DepartmentCodes.Any(d => d.Code == departmentCode))
            {
                return context.DepartmentCodes.FirstOrDefault(d => d.Code == departmentCode).DepartmentLeaderCode;
            }
            else return null;
        }

        public IEnumerable<ActivityCode> GetActivityCodes()
        {
            var activityCodes = context.ActivityCodes.ToList();
            return activityCodes;
        }

        public IEnumerable<JobStatusName> GetJobStatusNames()
        {
            return context.JobStatusNames.ToList();
        }

        public IEnumerable<PersonelCategoryCode> GetPersonelCategories()
        {
            var personelCats = context.PersonelCategories.Where(d => d.Status == "A").ToList();
            return personelCats;
        }

        public IEnumerable<TimeUnit> GetTimeUnits()
        {
            // Returns the DbSet itself, unfiltered; the table is read only when the caller
            // enumerates it.
            return context.TimeUnits;
        }

        public IEnumerable<DefectStatus> GetDefectStatuses()
        {
            var defectStatuses = context.DefectStatuses.ToList();
            return defectStatuses;
        }

        public IEnumerable<EquipmentCodeAndName> GetEquipment()
        {
            // Active equipment only: status "A" and category "U". The query is deferred, like
            // GetObjectHierarchy below.
            var codesAndNames = context.EquipmentWithCodeAndName.Where(e => e.Status == "A" && e.Category == "U");
            return codesAndNames;
        }

        public IEnumerable<ObjectHierarchyNode> GetObjectHierarchy()
        {
            //only equipment
            return context.ObjectHierarchy.Where(o => o.Category == "U");
        }

        public IEnumerable<MessageStatus> GetMessageStatuses()
        {
            return context.MessageStatuses;
        }

        #region Evaluation check lists
        public IEnumerable<EvaluationCheckListConfig> GetEvaluationCheckListConfig()
        {
            return context.EvaluationCheckListConfigs ;
        }

        /// <summary>
        /// Inserts new evaluationcheckListConfiguration. Updates modified evaluationcheckList Configuration
        /// </summary>
        public IEnumerable<EvaluationCheckListConfig> SaveEvaluationCheckListConfig(IEnumerable<EvaluationCheckListConfig> evaluationcheckListConfigItems)
        {
            // Routing uses Id rather than StateText: Id 0 means new, and any other item is updated
            // only when StateText is "Modified". Other items are skipped. Each call commits on its
            // own, so items handled before a failure stay saved.
            foreach (var evaluationcheckListConfigItem in evaluationcheckListConfigItems)
            {
                if (evaluationcheckListConfigItem.Id == 0)
                    InsertEvaluationCheckListConfig(evaluationcheckListConfigItem);
                else if (evaluationcheckListConfigItem.StateText == "Modified")
                    UpdateEvaluationCheckListConfig(evaluationcheckListConfigItem);
            }

            // Returned as an unrun query, so enumerating it reads the table with the rows just
            // inserted or updated.
            return context.EvaluationCheckListConfigs;
        }

        private EvaluationCheckListConfig InsertEvaluationCheckListConfig(EvaluationCheckListConfig evaluationcheckListConfigItem)
        {
            // The key comes from a database sequence before Add, so the new row and the returned
            // object carry their final Id. For example, if the sequence next yields 57, the item
            // is saved as Id 57.
            evaluationcheckListConfigItem.Id = context.GetNextSequence("EVALUATIONCHECKLIST_CONFIG_SEQ");
            evaluationcheckListConfigItem.SetCreatedDateAndCreatedBy(GetUserIDFromThreadPrincipal());
            context.EvaluationCheckListConfigs.Add(evaluationcheckListConfigItem);
            context.SaveChanges();
            return evaluationcheckListConfigItem;
        }

        private EvaluationCheckListConfig UpdateEvaluationCheckListConfig(EvaluationCheckListConfig evaluationcheckListConfigItem)
        {
            // Audit fields are set before Attach, so the modified date and user go out in the same
            // UPDATE.
            evaluationcheckListConfigItem.UpdateModifiedDateAndModifiedBy(GetUserIDFromThreadPrincipal());
            context.EvaluationCheckListConfigs.Attach(evaluationcheckListConfigItem);
            var entry = context.Entry(evaluationcheckListConfigItem);
            // Marking the whole entry Modified writes every column from the incoming object. The
            // two creation fields are then left out so the stored creator and creation date are
            // kept.
            entry.State = EntityState.Modified;
            entry.Property(r => r.CreatedBy).IsModified = false;
            entry.Property(r => r.CreatedDate).IsModified = false;
            context.SaveChanges();
            return evaluationcheckListConfigItem;
        }

        public void DeleteEvaluationCheckListConfig(int id)
        {
            // Only the key is filled in. The delete is issued by Id without loading the row first.
            var evaluationcheckListConfigItem = new EvaluationCheckListConfig { Id = id };
            context.Entry(evaluationcheckListConfigItem).State = EntityState.Deleted;
            context.SaveChanges();
        }
        #endregion

        #region MessageCategory
        public IEnumerable<MessageCategory> GetMessageCategory()
        {
            return context.MessageCategories;
        }

        /// <summary>
        /// Inserts new MessageCategory. Updates modified MessageCategory
        /// </summary>
        public IEnumerable<MessageCategory> SaveMessageCategory(IEnumerable<MessageCategory> messageCategoryItem)
        {
            foreach (var categeryItem in messageCategoryItem)
            {
                // Unlike the checklist config, new items are detected by StateText "Added",
                // because the key is a code the user types rather than a 0 Id.
                if (categeryItem.StateText == "Added")
                    InsertMessageCategory(categeryItem);
                else if (categeryItem.StateText == "Modified")
                    UpdateMessageCategory(categeryItem);
            }
            return context.MessageCategories;
        }

        // MessageCategory has no sequence table, user enters code manually
        private MessageCategory InsertMessageCategory(MessageCategory messageCategoryItem)
        {
            messageCategoryItem.SetCreatedDateAndCreatedBy(GetUserIDFromThreadPrincipal());
            context.MessageCategories.Add(messageCategoryItem);
            context.SaveChanges();
            // The marker is cleared after a successful commit, so this tracked object no longer
            // reads as pending.
            messageCategoryItem.StateText = null;
            return messageCategoryItem;
        }

        private MessageCategory UpdateMessageCategory(MessageCategory messageCategoryItem)
        {
            // Same pattern as UpdateEvaluationCheckListConfig: every column is written except
            // CreatedBy and CreatedDate, then StateText is cleared.
            messageCategoryItem.UpdateModifiedDateAndModifiedBy(GetUserIDFromThreadPrincipal());
            context.MessageCategories.Attach(messageCategoryItem);
            var entry = context.Entry(messageCategoryItem);
            entry.State = EntityState.Modified;
            entry.Property(r => r.CreatedBy).IsModified = false;
            entry.Property(r => r.CreatedDate).IsModified = false;
            context.SaveChanges();
            messageCategoryItem.StateText = null;
            return messageCategoryItem;
        }
        public void DeleteMessageCategory(string code)
        {
            // The delete targets the row whose Code equals the argument; no other field is needed.
            var messageCategoryItem = new MessageCategory { Code = code };
            context.Entry(messageCategoryItem).State = EntityState.Deleted;
            context.SaveChanges();
        }
        #endregion

        #region ProjectCode
        public IEnumerable<ProjectCode> GetProjectCodes()
        {
            // Read only; project codes have no save or delete here.
            return context.ProjectCodes;
        }
        #endregion ProjectCode

        #region MaturityCode
        public IEnumerable<MaturityCode> GetMaturityCode()
        {
            return context.MaturityCodes;
        }

        /// <summary>
        /// Inserts new MaturityCode. Updates modified MaturityCode
        /// </summary>
        public IEnumerable<MaturityCode> SaveMaturityCode(IEnumerable<MaturityCode> maturityCodeItem)
        {
            // Same routing as SaveMessageCategory: "Added" inserts, "Modified" updates, and any
            // other marker or null is ignored.
            foreach (var categeryItem in maturityCodeItem)
            {
                if (categeryItem.StateText == "Added")
                    InsertMaturityCode(categeryItem);
                else if (categeryItem.StateText == "Modified")
                    UpdateMaturityCode(categeryItem);
            }
            return context.MaturityCodes;
        }

        // MaturityCode has no sequence table, user enters code manually
        private MaturityCode InsertMaturityCode(MaturityCode maturityCodeItem)
        {
            // The audit value here comes from GetPersonCodeFromThreadPrincipal, while the
            // checklist and message-category writers use GetUserIDFromThreadPrincipal.
            maturityCodeItem.SetCreatedDateAndCreatedBy(GetPersonCodeFromThreadPrincipal());
            context.MaturityCodes.Add(maturityCodeItem);
            context.SaveChanges();
            maturityCodeItem.StateText = null;
            return maturityCodeItem;
        }

        private MaturityCode UpdateMaturityCode(MaturityCode maturityCodeItem)
        {
            // Update writes every column except the creation fields, commits, then clears
            // StateText, just as for message categories.
            maturityCodeItem.UpdateModifiedDateAndModifiedBy(GetPersonCodeFromThreadPrincipal());
            context.MaturityCodes.Attach(maturityCodeItem);
            var entry = context.Entry(maturityCodeItem);
            entry.State = EntityState.Modified;
            entry.Property(r => r.CreatedBy).IsModified = false;
            entry.Property(r => r.CreatedDate).IsModified = false;
            context.SaveChanges();
            maturityCodeItem.StateText = null;
            return maturityCodeItem;
        }
        public void DeleteMaturityCode(string code)
        {
            // A stub with only Code set is marked Deleted, and SaveChanges issues the delete by
            // that key.
            var maturityCodeItem = new MaturityCode { Code = code };
            context.Entry(maturityCodeItem).State = EntityState.Deleted;
            context.SaveChanges();
        }
        #endregion MaturityCode
    }
}
