/*
 * Entity Framework context over the application's tables, with one DbSet per mapped model and a
 * helper that reads the next value of a database sequence. It is built either from an explicit
 * connection string, as ContextFactory does after swapping the Data Source, or from the
 * DefaultConnection app setting. DatabaseName exposes the data source of the underlying
 * connection, and ContextFactory writes it to its debug log after creating a context.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data.Entity;
using DatabaseManager.Models;
using System.Configuration;

namespace DatabaseManager
{
    /*******************************************************//**
     * \brief Class for handling database connections to the DB.
     * 
     * Inherits from DbContext.
     ***********************************************************/
    public class DravoRiaContext : DbContext
    {
        //Constructor where a connectionstring is given
        /*******************************************************//**
         * \brief Constructor with connectionstring.
         * \param string connectionString The connectionstring.
         ***********************************************************/
        public DravoRiaContext(string connectionString) : base(connectionString) { }

        //Constructor, where the connectionstring is given from the webconfig
        /*******************************************************//**
         * \brief Constructor without connectionstring, where the connectionstring is given from the webconfig.
         ***********************************************************/
        public DravoRiaContext()
            : base(ConfigurationManager.AppSettings["DefaultConnection"])
        {
        }

#region DbSets
        /// <summary>
        /// Entity Framework fills these properties when the context is created, so they are not
        /// null after construction. Because they are virtual, a derived context can override them.
        /// </summary>
        public virtual DbSet<User> Users { get; set; }
        public virtual DbSet<MessageBase> Messages { get; set; }
        public virtual DbSet<ResourceEstimate> ResourceEstimates { get; set; }
        public virtual DbSet<DepartmentResourceEstimate> DepartmentResourceEstimates { get; set; }
        public virtual DbSet<ResourceAllocation> ResourceAllocations { get; set; }
        public virtual DbSet<MessageStatus> MessageStatuses { get; set; }
        public virtual DbSet<MessageType> MessageTypes { get; set; }
        public virtual DbSet<CauseCode> CauseCodes { get; set; }
        public virtual DbSet<JobConditionCode> JobConditionCodes { get; set; }
        public virtual DbSet<Equipment> Equipment { get; set; }
        public virtual DbSet<PriorityCode> PriorityCodes { get; set; }
        public virtual DbSet<PersonelCategoryCode> PersonelCategories { get; set; }
        public virtual DbSet<DepartmentCode> DepartmentCodes { get; set; }
        public virtual DbSet<ActivityCode> ActivityCodes { get; set; }
        public virtual DbSet<TimeUnit> TimeUnits { get; set; }
        public virtual DbSet<MaturityCode> MaturityCodes { get; set; }
        public virtual DbSet<EvaluationCheckListConfig> EvaluationCheckListConfigs { get; set; }
        public virtual DbSet<EvalutationCheckListItem> EvalutationCheckListItems { get; set; }
        public virtual DbSet<ProjectCode> ProjectCodes { get; set; }
        public virtual DbSet<MessageCategory> MessageCategories { get; set; }
        public virtual DbSet<JobStatusName> JobStatusNames { get; set; }
        public virtual DbSet<MessageAttachment> MessageAttachments { get; set; }
        public virtual DbSet<MessageOrder> MessageOrders { get; set; }
        public virtual DbSet<MessageJobSpecification> MessageJobSpecifications { get; set; }
        public virtual DbSet<JobSpecification> JobSpecifications { get; set; }
        public virtual DbSet<MessageDefect> MessageDefects { get; set; }
        public virtual DbSet<Defect> Defects { get; set; }
        public virtual DbSet<DefectStatus> DefectStatuses { get; set; }
        public virtual DbSet<DocumentMetadata> DocumentMetadata { get; set; }
        public virtual DbSet<Order> Orders { get; set; }
        public virtual DbSet<Document> Documents { get; set; }
        public virtual DbSet<Parameter> Parameters { get; set; }
        public virtual DbSet<ThumbnailImage> ThumbnailImages { get; set; }
        public virtual DbSet<OriginalImage> Images { get; set; }
        public virtual DbSet<EquipmentCodeAndName> EquipmentWithCodeAndName { get; set; }
        public virtual DbSet<ObjectHierarchyNode> ObjectHierarchy { get; set; }
        public virtual DbSet<Person> Persons { get; set; }

        #endregion
        //Get next number in sequence
        public int GetNextSequence(string sequenceName)
        {
            // The name must be one identifier, optionally preceded by a single schema identifier
            // and a dot, made of letters, digits, underscore, $ and #, with a letter or underscore
            // first. For example HR.DOC_SEQ passes, while DOC_SEQ; or a name with spaces throws
            // ArgumentException before any SQL is built.
            if (!string.IsNullOrEmpty(sequenceName) && !Regex.IsMatch(sequenceName, @"^[A-Za-z_][A-Za-z0-9_$#]*(\.[A-Za-z_][A-Za-z0-9_$#]*)?$"))
                throw new ArgumentException("Invalid sequence name.", "sequenceName");
            // The name is written into the SQL text rather than passed as a parameter, which is
            // why it is checked above; nextval from dual is Oracle syntax. The value comes back as
            // decimal and is cast to int, so a value above int.MaxValue raises OverflowException,
            // and an empty result gives 0.
            return (int)Database.SqlQuery<decimal>(String.Format("select {0}.nextval from dual", sequenceName)).FirstOrDefault();
        }

        /*******************************************************//**
         * \brief Public property, containing datasource in connection.
         ***********************************************************/
        public String DatabaseName
        {
            get
            {
                // Reads DataSource from the context's DbConnection without opening it. For a
                // string built by ContextFactory, this is the Data Source value taken from the db
                // claim, when such a claim is set.
                return Database.Connection.DataSource;
            }
        }
    }
}
