using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CommonLibraries.DatabaseManager;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using ElvoVel.WorkOrderReport.Database;
using ElvoVel.WorkOrderReport.Model;
using NordeNia;
using JTReports;
using WELDEBEX;
using JTUserMessage;

namespace SeldaNex.RelatedJobs.Model
{
    using DatabaseManager = CommonLibraries.DatabaseManager;
	/// <summary>
	/// Adds to the base work order a link to a parent, a list of candidate instances, user feedback
	/// and package cost and hour totals; instances are themselves RelatedJob objects whose
	/// ParentObject points back to the job that holds them.
	/// </summary>
	public class RelatedJob : DravoRiaWorkOrder, IComparable
	{
		/// <summary>
		/// Backing field for ChosenInstance; false until a fetch routine or a caller marks this
		/// object as the one to save or summarise.
		/// </summary>
		private bool _ChosenInstance;
		/// <summary>
		/// Built on the first read of Descriptions from WorkDescription and HESText; null means not
		/// built yet.
		/// </summary>
		private List<WorkOrderDescription> _Descriptions;
		/// <summary>
		/// Created empty on first read, so the getter never returns null; assigning null only makes
		/// the next read create a fresh empty list.
		/// </summary>
		private List<RelatedJob> _WorkOrderInstances; 
		/// <summary>
		/// Orders jobs by the text of ToString using string.CompareTo, which is culture-sensitive;
		/// a null argument is compared as the empty string, so any non-empty text sorts after it.
		/// </summary>
		public int CompareTo(object obj) 
		{
			string theValueCompare = ""; 
			if ( obj != null )
			{
				theValueCompare = (obj as RelatedJob).ToString();
			}

			return ( this.ToString().CompareTo( theValueCompare ) ); 
		}

		/// <summary>
		/// Set on instances to the planning or superior job whose WorkOrderInstances list holds
		/// them; stays null on top-level jobs.
		/// </summary>
		public RelatedJob ParentObject { get; set; }


		/// <summary>
		/// Text shown to the user about this job: filled by SetUserMessage from the date checks and
		/// extended by SaveData with " - " plus any message returned while saving.
		/// </summary>
		public string UserMessage { get; set; }


		/// <summary>
		/// Set together with UserMessage to "Error", "Warning" or the empty string by
		/// SetUserMessage.
		/// </summary>
		public string UserMessageType { get; set; }


		/// <summary>
		/// Marks the instance that SaveData saves in place of its parent, and for related jobs
		/// whether they are saved at all; FetchRelatedJobs sets it to true on every related job it
		/// returns.
		/// </summary>
		public bool ChosenInstance
		{
			get { return _ChosenInstance; }
			set { _ChosenInstance = value; }
		}

 
		/// <summary>
		/// String form of the superior job's ID, filled by FetchRelatedJobs when a superior is
		/// given.
		/// </summary>
		public string SuperiorObjectId { get; set; }


		/// <summary>
		/// Estimated amount of the superior's own resources, set by SetTotalResourcesSummary.
		/// </summary>
		public decimal SuperiorCostsPlanned { get; set; }


		/// <summary>
		/// Package total minus the superior's own total, i.e. the amount planned on the related
		/// jobs.
		/// </summary>
		public decimal SubCostsPlanned { get; set; }


		/// <summary>
		/// Sum of EstimatedAmount over the superior's and each related job's resources.
		/// </summary>
		public decimal PackageCostsPlanned { get; set; }


		/// <summary>
		/// Estimated amount on resources whose owning job is not executed; left unchanged when no
		/// such resource exists.
		/// </summary>
		public decimal PackageCostsPlannedButNotSigned { get; set; }


		/// <summary>
		/// Same as PackageCostsPlannedButNotSigned but leaving out the superior's own resources.
		/// </summary>
		public decimal SubCostsPlannedButNotSigned { get; set; }


		/// <summary>
		/// UsedAmount summed over resources of executed jobs only.
		/// </summary>
		public decimal PackageCostsUsed { get; set; }


		/// <summary>
		/// The remaining package cost is taken to be the planned cost not yet signed.
		/// </summary>
		public decimal PackageCostsRemaining { get { return PackageCostsPlannedButNotSigned; } }


		public decimal SubCostsRemaining { get { return SubCostsPlannedButNotSigned; } }


		/// <summary>
		/// What is left of the superior's own planned cost after the related jobs' plan: 1000 for
		/// the superior and 300 on related jobs gives 700, and it turns negative when related jobs
		/// plan more than the superior.
		/// </summary>
		public decimal SubPlannedCostsRemaining { get { return SuperiorCostsPlanned - SubCostsPlanned; } }


		/// <summary>
		/// Hour counterparts of the cost totals, set by SetPersonnellResourcesSummary from
		/// HoursEstimated and HoursUsed of personnel resources.
		/// </summary>
		public decimal PackageHoursPlanned { get; set; }


		public decimal SuperiorHoursPlanned { get; set; }


		public decimal SubHoursPlanned { get; set; }


		public decimal PackageHoursUsed { get; set; }


		public decimal PackageHoursPlannedButNotSigned { get; set; }


		public decimal SubHoursPlannedButNotSigned { get; set; }


		public decimal PackageHoursRemaining { get { return PackageHoursPlannedButNotSigned; } }


		public decimal SubHoursRemaining { get { return SubHoursPlannedButNotSigned; } }


		/// <summary>
		/// Superior's planned hours minus the related jobs' planned hours; 40 and 55 give -15.
		/// </summary>
		public decimal SubPlannedHoursRemaining { get { return SuperiorHoursPlanned - SubHoursPlanned; } }


		/// <summary>
		/// Id produced when SaveOneJob decodes an event on a from-template instance;
		/// SavePersonnellResources prefers it over ID when choosing which row to update.
		/// </summary>
		public string NewObjectId { get; set; }


		/// <summary>
		/// Candidate instances of a planned job, filled by the fetch routines; SaveData and
		/// SetPersonnellResourcesSummary act on the first entry with ChosenInstance set, if there
		/// is one.
		/// </summary>
		public List<RelatedJob> WorkOrderInstances
		{
			get
			{
				if ( _WorkOrderInstances == null )
				{
					_WorkOrderInstances = new List<RelatedJob>();
				}

				return _WorkOrderInstances;
			}
			set { _WorkOrderInstances = value; }
		}

         
		/// <summary>
		/// Built once, on first read, from WorkDescription and then HESText, each becoming an rtf
		/// entry only when non-empty; later changes to those two properties do not show here unless
		/// the list is reset by assigning null.
		/// </summary>
		public List<WorkOrderDescription> Descriptions
		{
			get
			{
				if ( _Descriptions == null )
				{
					_Descriptions = new List<WorkOrderDescription>();
					if ( !string.IsNullOrEmpty( WorkDescription ) )
					{
						WorkOrderDescription theDescription = new WorkOrderDescription();
						theDescription.Description = WorkDescription;
						theDescription.Format = "rtf";
						theDescription.PromptText = "Arbeidsbeskrivelse";
						_Descriptions.Add( theDescription );
					}

					if ( !string.IsNullOrEmpty( HESText ) )
					{
						WorkOrderDescription theDescription = new WorkOrderDescription();
						theDescription.Description = HESText;
						theDescription.Format = "rtf";
						theDescription.PromptText = "HMS-tekst";
						_Descriptions.Add( theDescription );
					}
				}

				return _Descriptions;
			}
			set { _Descriptions = value; }
		}
 


 		/// <summary>
 		/// Creates a new RelatedJob and fills it from any work order through the reflection copy
 		/// below; every database row becomes a RelatedJob this way.
 		/// </summary>
 		public static RelatedJob CopyProperties( DravoRiaWorkOrder source )
		{
			RelatedJob job = new RelatedJob();
			CopyProperties( source, job );
			return job;
		}


		/// <summary>
		/// Copies each public writable property of the destination's runtime type from the
		/// same-named property on the source's runtime type; properties the source lacks, such as
		/// the RelatedJob totals, keep their current values, and read-only ones are skipped. Values
		/// are assigned as they are, so reference-type property values end up shared between source
		/// and destination.
		/// </summary>
		public static void CopyProperties( DravoRiaWorkOrder source, DravoRiaWorkOrder destination )
		{
			PropertyInfo[] theProps = destination.GetType().GetProperties();

			foreach ( PropertyInfo theProp in theProps )
			{
				Type theType = theProp.GetType();

				if ( theType != typeof( List<> ) )
				{
					PropertyInfo theSourceProp = source.GetType().GetProperty( theProp.Name );

					if ( theProp.CanWrite && theSourceProp != null )
					{
						theProp.SetValue( destination, theSourceProp.GetValue( source, null ), null );
					}
				}
			}
		}


		/// <summary>
		/// Loads the job for objectId, looking first among work orders and, when none is found,
		/// among templates. Returns null when the id does not parse as an integer or no row is
		/// found. A found job gets at most one instance attached: the first from-template instance
		/// in estimated start order, marked chosen.
		/// </summary>
		public static RelatedJob FetchSuperiorJob( string objectId )
		{
			List<DravoRiaWorkOrder> theSuperiorWorkOrders = new List<DravoRiaWorkOrder>();

			string theObjectId;
			// The id is normalised to its integer form before it goes into the where clause, so "
			// 0042 " becomes "42".
			if ( !TryParseObjectId( objectId, out theObjectId ) )
			{
				return null;
			}
			objectId = theObjectId;

			string theWhereClause = " where j.objectid = " + objectId;
			WorkOrderReportDatabaseHandler theDatabaseHandler = new WorkOrderReportDatabaseHandler( DatabaseManager.ActiveDatabase.DatabaseHandler );
			theSuperiorWorkOrders = theDatabaseHandler.GetWorkOrderList( null, theWhereClause );

			// A null or empty work order result falls back to the template list with the same
			// condition.
			if (theSuperiorWorkOrders == null || theSuperiorWorkOrders.Count == 0)
			{
				theWhereClause = " where j.objectid = " + objectId;
				theSuperiorWorkOrders = theDatabaseHandler.GetWorkOrderTemplateList( null, theWhereClause );
			}

			if (theSuperiorWorkOrders.Count > 0)
			{
				// Only the first row is used if several come back.
				RelatedJob theJob = CopyProperties( theSuperiorWorkOrders.First() );
				// Instances are linked to the job through js_objectid and taken in ascending
				// EstimatedStartDate order, so the break below keeps the earliest from-template
				// one.
				foreach ( DravoRiaWorkOrder theSubWorkOrderInstance in theDatabaseHandler.GetWorkOrderInstanceList( null, " where j.js_objectid = " + theJob.ID.ToString() ).OrderBy( w => w.EstimatedStartDate ).ToList() )
				{
					if (theSubWorkOrderInstance.FromTemplate)
					{
						RelatedJob theInstanceJob = CopyProperties( theSubWorkOrderInstance );
						// The chosen instance's estimated start replaces both start dates on the
						// returned job, so later date checks against it use the instance's date.
						theJob.EstimatedStartDate = theSubWorkOrderInstance.EstimatedStartDate;
						theJob.PlannedStartDate = theSubWorkOrderInstance.EstimatedStartDate;
						theInstanceJob.ParentObject = theJob;
						theInstanceJob.ChosenInstance = true;				// Dette er spesifikasjonsjobben, i.e. hele arbeidspakken, som skal knyttes til hoveddelen
						theJob.WorkOrderInstances.Add( theInstanceJob );
						break;
					}
				}

				return theJob;
			}

			return null;
		}


		/// <summary>
		/// Builds the list of jobs related to superiorWorkOrder, or, without a superior, the jobs
		/// matched by whereClause or by the equipment objId. With a superior, specifications linked
		/// to its TemplateID through t73rel_jobbspes are loaded when a template is set; a superior
		/// not from a template returns the work orders linked to its ID through t231jobb_rel, while
		/// a from-template superior returns those specifications. Each result then gets its
		/// instances attached, a chosen instance picked and a date message from SetUserMessage.
		/// </summary>
		public static List<RelatedJob> FetchRelatedJobs( RelatedJob superiorWorkOrder, string objId, DateTime plannedDate, string whereClause, string orgEvent )
		{
			List<DravoRiaWorkOrder> theWorkOrders = new List<DravoRiaWorkOrder>();
			List<DravoRiaWorkOrder> theWorkOrderSpecifications = new List<DravoRiaWorkOrder>();

			WorkOrderReportDatabaseHandler theDatabaseHandler = new WorkOrderReportDatabaseHandler( DatabaseManager.ActiveDatabase.DatabaseHandler );
			if (superiorWorkOrder != null)
			{
				// TemplateID is compared as text, so both an empty value and 0 mean no template.
				if (superiorWorkOrder.TemplateID.ToString().Length > 0 && superiorWorkOrder.TemplateID.ToString() != "0")
				{
					string theWhereClause = " where exists (select 1 from t73rel_jobbspes where objectid_b = j.objectid and objectid_a = " + superiorWorkOrder.TemplateID.ToString() + ")";
					theWorkOrderSpecifications = theDatabaseHandler.GetWorkOrderTemplateList( null, theWhereClause );
				}

				if ( !superiorWorkOrder.FromTemplate )
				{
					string theWhereClause = " where exists (select 1 from t231jobb_rel where b_objectid = j.objectid and a_objectid = " + superiorWorkOrder.ID.ToString() + ")";
					theWorkOrders = theDatabaseHandler.GetWorkOrderList( null, theWhereClause );

					if (theWorkOrderSpecifications != null)
					{
						foreach ( DravoRiaWorkOrder wot in theWorkOrderSpecifications )
						{
							theWorkOrders.Any( wo => wo.TemplateID == wot.TemplateID );
						}
					}
				}
				else
				{
					// I det første tilfellet har brukeren valgt noe under "SUP", men det er en spesifikasjon og dermed ingen eksisterende instanser, legg den til i lista for framstilling
					theWorkOrders = theWorkOrderSpecifications;
				}
			}
			else
			{
				// Without a superior, an explicit whereClause is used as given against work
				// orders; otherwise the condition comes from cJTGetDataLists.GetEquipCode for
				// objId and is run against instances.
				if (whereClause != null)
				{
					theWorkOrders = theDatabaseHandler.GetWorkOrderList( null, whereClause );
				}
				else
				{
					string theEquipmentCondition = "where " + cJTGetDataLists.GetEquipCode(JTDBConn.cActiveConn.ActiveConn, false, objId, "j.", "j.", true, "");
					theWorkOrders = theDatabaseHandler.GetWorkOrderInstanceList( null, theEquipmentCondition );
				}
			}

			List<RelatedJob> theRelatedWorkOrders = new List<RelatedJob>();
			foreach ( DravoRiaWorkOrder theWorkOrder in theWorkOrders )
			{
				// Every row, template or not, becomes a planning job marked chosen that, when
				// there is a superior, carries the superior's ID in SuperiorObjectId.
				RelatedJob thePlanningJob = CopyProperties( theWorkOrder );
				thePlanningJob.ChosenInstance = ( superiorWorkOrder != null && superiorWorkOrder.Status == thePlanningJob.Status );
				thePlanningJob.ChosenInstance = true;
				if (superiorWorkOrder != null)
				{
					thePlanningJob.SuperiorObjectId = superiorWorkOrder.ID.ToString();
				}

				// Only from-template planning jobs get instances attached and a chosen instance
				// picked; other rows are returned as copied.
				if (thePlanningJob.FromTemplate)
				{
					// Instances come in ascending estimated start order, so each variable below
					// records the first matching instance in that order.
					List<DravoRiaWorkOrder> theWorkOrderInstances =
						theDatabaseHandler.GetWorkOrderInstanceList( null, " where j.js_objectid = " + thePlanningJob.ID.ToString() ).OrderBy( w => w.EstimatedStartDate ).ToList();

					// i counts from-template instances so only the first one is added and
					// recorded; later ones are not added. Non-template instances are all added,
					// but only the first one not yet executed is recorded as a candidate. Example
					// in start order: template T1, executed N1, open N2, template T2 gives the
					// list T1, N1, N2, with T1 and N2 recorded and T2 left out.
					int i = 0;
					DateTime? theMostRecentFromTemplateInstance = null;
					DateTime? theMostRecentNotFromTemplateInstance = null;
					RelatedJob theMostRecentFromTemplateInstancesObject = null;
					RelatedJob theMostRecentNotFromTemplateInstancesObject = null;
					foreach ( DravoRiaWorkOrder theSubWorkOrderInstance in theWorkOrderInstances )
					{
						if (theSubWorkOrderInstance.FromTemplate)
						{
							if (i < 1)
							{
								// Each recorded instance is also added to WorkOrderInstances, with
								// ParentObject pointing back at the planning job.
								theMostRecentFromTemplateInstancesObject = CopyProperties( theSubWorkOrderInstance );
								theMostRecentFromTemplateInstancesObject.ParentObject = thePlanningJob;
								thePlanningJob.WorkOrderInstances.Add( theMostRecentFromTemplateInstancesObject );
								theMostRecentFromTemplateInstance = theMostRecentFromTemplateInstancesObject.EstimatedStartDate;
							}
							i++;
						}
						else
						{
							if (theMostRecentNotFromTemplateInstancesObject == null &&
								theSubWorkOrderInstance.IsExecuted == false)				// Utført instans for sjelve skal aldri recommendes
							{
								theMostRecentNotFromTemplateInstancesObject = CopyProperties( theSubWorkOrderInstance );
								theMostRecentNotFromTemplateInstancesObject.ParentObject = thePlanningJob;
								thePlanningJob.WorkOrderInstances.Add( theMostRecentNotFromTemplateInstancesObject );
								theMostRecentNotFromTemplateInstance = theMostRecentNotFromTemplateInstancesObject.EstimatedStartDate;
							}
							else
							{
								// Executed non-template instances, and every non-template one
								// after the first open one, are listed but never chosen here.
								RelatedJob theSubWorkOrderInstanceWorkOrder = CopyProperties( theSubWorkOrderInstance );
								theSubWorkOrderInstanceWorkOrder.ParentObject = thePlanningJob;
								thePlanningJob.WorkOrderInstances.Add( theSubWorkOrderInstanceWorkOrder );
							}
						}
					}

					// Whenever a from-template instance was recorded, it is chosen whichever way
					// its date compares with the recorded non-template one: it is marked chosen
					// and its dates, people, departments, status and ID are copied onto the
					// planning job.
					if (theMostRecentFromTemplateInstance.HasValue && theMostRecentNotFromTemplateInstance.HasValue)
					{
						if ( theMostRecentFromTemplateInstance.Value.Date == theMostRecentNotFromTemplateInstance.Value.Date )			// Er prioritet til satt dato framfor sjabolonen?
						{
							theMostRecentFromTemplateInstancesObject.ChosenInstance = true;
							SetJobValuesFromSelectedInstance( thePlanningJob, theMostRecentFromTemplateInstancesObject );
							thePlanningJob.EstimatedStartDate = theMostRecentFromTemplateInstancesObject.EstimatedStartDate;		// Dette er fordi hoveddelen skal ha datoene fra den aktueldde instansen for knyttede
							thePlanningJob.PlannedStartDate = theMostRecentFromTemplateInstancesObject.PlannedStartDate;
						}
						else if ( theMostRecentFromTemplateInstance.Value.Date < theMostRecentNotFromTemplateInstance.Value.Date )			// Er prioritet til satt dato framfor sjabolonen?
						{
							theMostRecentFromTemplateInstancesObject.ChosenInstance = true;
							SetJobValuesFromSelectedInstance(thePlanningJob, theMostRecentFromTemplateInstancesObject);
							thePlanningJob.EstimatedStartDate = theMostRecentFromTemplateInstancesObject.EstimatedStartDate;		// Dette er fordi hoveddelen skal ha datoene fra den aktueldde instansen for knyttede
							thePlanningJob.PlannedStartDate = theMostRecentFromTemplateInstancesObject.PlannedStartDate;
						}
						else if (theMostRecentFromTemplateInstance.Value.Date > theMostRecentNotFromTemplateInstance.Value.Date)			// Er prioritet til satt dato framfor sjabolonen?
						{
							theMostRecentFromTemplateInstancesObject.ChosenInstance = true;
							SetJobValuesFromSelectedInstance(thePlanningJob, theMostRecentFromTemplateInstancesObject);
							thePlanningJob.EstimatedStartDate = theMostRecentFromTemplateInstancesObject.EstimatedStartDate;		// Dette er fordi hoveddelen skal ha datoene fra den aktueldde instansen for knyttede
							thePlanningJob.PlannedStartDate = theMostRecentFromTemplateInstancesObject.PlannedStartDate;
						}
						else
						{
							theMostRecentFromTemplateInstancesObject.ChosenInstance = true;
							SetJobValuesFromSelectedInstance(thePlanningJob, theMostRecentFromTemplateInstancesObject);
							thePlanningJob.EstimatedStartDate = theMostRecentFromTemplateInstancesObject.EstimatedStartDate;		// Dette er fordi hoveddelen skal ha datoene fra den aktueldde instansen for knyttede
							thePlanningJob.PlannedStartDate = theMostRecentFromTemplateInstancesObject.PlannedStartDate;
						}
					}
					else if ( theMostRecentFromTemplateInstance.HasValue && !theMostRecentNotFromTemplateInstance.HasValue )
					{
						// With no non-template candidate the from-template instance is chosen the
						// same way; when neither was found the planning job keeps its own values
						// and no instance is chosen.
						theMostRecentFromTemplateInstancesObject.ChosenInstance = true;
						SetJobValuesFromSelectedInstance( thePlanningJob, theMostRecentFromTemplateInstancesObject );
						thePlanningJob.EstimatedStartDate = theMostRecentFromTemplateInstancesObject.EstimatedStartDate;		// Dette er fordi hoveddelen skal ha datoene fra den aktueldde instansen for knyttede
						thePlanningJob.PlannedStartDate = theMostRecentFromTemplateInstancesObject.PlannedStartDate;
					}

					// When this start parameter equals "J", a recorded non-template instance takes
					// over: it is marked chosen, the from-template one is unmarked, and its values
					// are copied onto the planning job.
					if ( cStartData.GetJTParameter( "AllowMultiPlannedJobForJS" ) == "J" )
					{
						// Hvis parameter er satt så er det sist opprettede instans som skal ses på, hverken sjabolon eller øvrige som er fra sjabolonen
						if ( theMostRecentNotFromTemplateInstancesObject != null )
						{
							theMostRecentNotFromTemplateInstancesObject.ChosenInstance = true;
							// A from-template instance may not have been found, so that object is
							// only cleared when it exists.
							if ( theMostRecentFromTemplateInstancesObject != null )
							{
								theMostRecentFromTemplateInstancesObject.ChosenInstance = false;
							}
							SetJobValuesFromSelectedInstance( thePlanningJob, theMostRecentNotFromTemplateInstancesObject );
							thePlanningJob.EstimatedStartDate = theMostRecentNotFromTemplateInstancesObject.EstimatedStartDate;		// Dette er fordi hoveddelen skal ha datoene fra den aktueldde instansen for knyttede
							thePlanningJob.PlannedStartDate = theMostRecentNotFromTemplateInstancesObject.PlannedStartDate;
						}
					}
				}
				else
				{
				}

				// Runs for each planning job after its dates may have been replaced by the chosen
				// instance's, so the message reflects the chosen instance.
				SetUserMessage( superiorWorkOrder, thePlanningJob, orgEvent );
				theRelatedWorkOrders.Add( thePlanningJob );
			}

			return theRelatedWorkOrders;
		}


		/// <summary>
		/// Copies the planning fields of the chosen instance ji onto j, including ID, so afterwards
		/// j carries the instance's ID rather than its own; status, dates, people and departments
		/// follow the instance as well.
		/// </summary>
		public static void SetJobValuesFromSelectedInstance( RelatedJob j, RelatedJob ji )
		{
			j.EstimatedStartDate = ji.EstimatedStartDate;
			j.EstimatedFinishDate = ji.EstimatedFinishDate;
			j.PlannedStartDate = ji.PlannedStartDate;
			j.PlannedFinishDate = ji.PlannedFinishDate;
			j.ResponsiblePerson = ji.ResponsiblePerson;
			j.ExecutingPerson = ji.ExecutingPerson;
			j.PersonResponsibleForExecution = ji.PersonResponsibleForExecution;
			j.SafetyResponsible = ji.SafetyResponsible;
			j.ResponsibleDepartment = ji.ResponsibleDepartment;
			j.ExecutingDepartment = ji.ExecutingDepartment;
			j.Status = ji.Status;
			j.SystemStatus = ji.SystemStatus;
			j.ID = ji.ID;
		}


		/// <summary>
		/// Sets UserMessage and UserMessageType on j by comparing its dates with the superior's.
		/// orgEvent must not be null, since StartsWith is called on it first. For an event starting
		/// with "Execute" only an unexecuted j gets an error; otherwise an ordered superior is
		/// compared on estimated dates and any other superior on planned dates, by day without
		/// time. With no superior nothing is set outside the Execute case, and branches that match
		/// no rule leave an earlier message in place.
		/// </summary>
		public static void SetUserMessage( RelatedJob superiorWorkOrder, RelatedJob j, string orgEvent )
		{
			if ( orgEvent.StartsWith( "Execute" ) )
			{
				if ( !j.IsExecuted )
				{
					j.UserMessage = cJTApplicationText.GetUserMessage( "SUBNOTEXECUTED" );
					j.UserMessageType = "Error";
				}
			}
			else if ( superiorWorkOrder != null && superiorWorkOrder.IsOrdered )
			{
				// Both jobs have a start and a finish: the checks run in order and the first hit
				// wins. With the superior on days 10 to 20, a job on days 5 to 8 ends before the
				// superior starts and gets an error; a job on days 12 to 25 overlaps but ends
				// later and gets a warning; a job on days 12 to 18 clears the message.
				if ( ( superiorWorkOrder != null ) && superiorWorkOrder.EstimatedStartDate.HasValue && superiorWorkOrder.EstimatedFinishDate.HasValue && ( j != null ) && j.EstimatedStartDate.HasValue && j.EstimatedFinishDate.HasValue )
				{
					if ( superiorWorkOrder.EstimatedStartDate.Value.Date > j.EstimatedFinishDate.Value.Date )				// Første dag i supskjema er etter siste dag i knyttet skjema 
					{
						j.UserMessage = cJTApplicationText.GetUserMessage("SUP_USERMESSAGE1");
						j.UserMessageType = "Error";
					}
					else if ( superiorWorkOrder.EstimatedFinishDate.Value.Date < j.EstimatedStartDate.Value.Date )					// Siste dag i supskjema er før første dag i knyttet skjema
					{
						j.UserMessage = cJTApplicationText.GetUserMessage("SUB_USERMESSAGE2");
						j.UserMessageType = "Error";
					}
					else if ( superiorWorkOrder.EstimatedFinishDate.Value.Date < j.EstimatedFinishDate.Value.Date )					// Siste dag i supskjema er før siste dag i knyttet skjema
					{
						j.UserMessage = cJTApplicationText.GetUserMessage("SUB_USERMESSAGE3");
						j.UserMessageType = "Warning";
					}
					else if ( superiorWorkOrder.EstimatedStartDate.Value.Date > j.EstimatedStartDate.Value.Date )					// Første dag i supskjema er etter første dag i knyttet skjema
					{
						j.UserMessage = cJTApplicationText.GetUserMessage("SUB_USERMESSAGE4");
						j.UserMessageType = "Warning";
					}
					else
					{
						j.UserMessage = "";
						j.UserMessageType = "";
					}
				}
				else if ( ( superiorWorkOrder != null ) && superiorWorkOrder.EstimatedStartDate.HasValue && !superiorWorkOrder.EstimatedFinishDate.HasValue && ( j != null ) && j.EstimatedStartDate.HasValue )
				{
					// Reached when the superior has an estimated start but no finish: only a job
					// starting earlier is flagged, and no message is cleared.
					if ( superiorWorkOrder.EstimatedStartDate.Value.Date > j.EstimatedStartDate.Value.Date )					// Første dag i supskjema er etter første dag i knyttet skjema
					{
						j.UserMessage = cJTApplicationText.GetUserMessage("SUB_USERMESSAGE5");
						j.UserMessageType = "Warning";
					}
				}
				else if ( ( superiorWorkOrder != null ) && superiorWorkOrder.EstimatedStartDate.HasValue && superiorWorkOrder.EstimatedFinishDate.HasValue && ( j != null ) && j.EstimatedStartDate.HasValue )
				{
					// Reached when the superior has both estimated dates but j lacks a finish, so
					// only j's start is compared with the superior's range.
					if ( superiorWorkOrder.EstimatedFinishDate.Value.Date < j.EstimatedStartDate.Value.Date )					// Siste dag i supskjema er før første dag i knyttet skjema
					{
						j.UserMessage = cJTApplicationText.GetUserMessage("SUB_USERMESSAGE6");
						j.UserMessageType = "Error";
					}
					else if ( superiorWorkOrder.EstimatedStartDate.Value.Date > j.EstimatedStartDate.Value.Date )					// Første dag i supskjema er etter første dag i knyttet skjema
					{
						j.UserMessage = cJTApplicationText.GetUserMessage("SUB_USERMESSAGE7");
						j.UserMessageType = "Warning";
					}
				}
			}
			else
			{
				// Same rules as the ordered case, applied to planned dates.
				if ( ( superiorWorkOrder != null ) && superiorWorkOrder.PlannedStartDate.HasValue && superiorWorkOrder.PlannedFinishDate.HasValue && ( j != null ) && j.PlannedStartDate.HasValue && j.PlannedFinishDate.HasValue )
				{
					if (superiorWorkOrder.PlannedStartDate.Value.Date > j.PlannedFinishDate.Value.Date)					// Første dag i supskjema er etter siste dag i knyttet skjema 
					{
						j.UserMessage = cJTApplicationText.GetUserMessage("SUB_USERMESSAGE8");
						j.UserMessageType = "Error";
					}
					else if (superiorWorkOrder.PlannedFinishDate.Value.Date < j.PlannedStartDate.Value.Date)            	// Siste dag i supskjema er før første dag i knyttet skjema
					{
						j.UserMessage = cJTApplicationText.GetUserMessage("SUB_USERMESSAGE9");
						j.UserMessageType = "Error";
					}
					else if (superiorWorkOrder.PlannedFinishDate.Value.Date < j.PlannedFinishDate.Value.Date)            	// Siste dag i supskjema er før siste dag i knyttet skjema
					{
						j.UserMessage = cJTApplicationText.GetUserMessage("SUB_USERMESSAGE10");
						j.UserMessageType = "Warning";
					}
					else if (superiorWorkOrder.PlannedStartDate.Value.Date > j.PlannedStartDate.Value.Date)            	// Første dag i supskjema er etter første dag i knyttet skjema
					{
						j.UserMessage = cJTApplicationText.GetUserMessage("SUB_USERMESSAGE11");
						j.UserMessageType = "Warning";
					}
					else
					{
						j.UserMessage = "";
						j.UserMessageType = "";
					}
				}
				else if ( ( superiorWorkOrder != null ) && superiorWorkOrder.PlannedStartDate.HasValue && !superiorWorkOrder.PlannedFinishDate.HasValue && ( j != null ) && j.PlannedStartDate.HasValue )
				{
					// Reached when the superior has a planned start only: a job starting earlier
					// gets a warning and any other clears the message.
					if ( superiorWorkOrder.PlannedStartDate.Value.Date > j.PlannedStartDate.Value.Date )            		// Første dag i supskjema er etter første dag i knyttet skjema
					{
						j.UserMessage = cJTApplicationText.GetUserMessage("SUB_USERMESSAGE12");
						j.UserMessageType = "Warning";
					}
					else
					{
						j.UserMessage = "";
						j.UserMessageType = "";
					}
				}
				else if ( ( superiorWorkOrder != null ) && superiorWorkOrder.PlannedStartDate.HasValue && superiorWorkOrder.PlannedFinishDate.HasValue && ( j != null ) && j.PlannedStartDate.HasValue )
				{
					// Reached when the superior has both planned dates and j only a planned start;
					// a start inside the range leaves the existing message unchanged.
					if (superiorWorkOrder.PlannedFinishDate.Value.Date < j.PlannedStartDate.Value.Date)            			// Siste dag i supskjema er før første dag i knyttet skjema
					{
						j.UserMessage = cJTApplicationText.GetUserMessage("SUB_USERMESSAGE13");
						j.UserMessageType = "Error";
					}
					else if (superiorWorkOrder.PlannedStartDate.Value.Date > j.PlannedStartDate.Value.Date)            		// Første dag i supskjema er etter første dag i knyttet skjema
					{
						j.UserMessage = cJTApplicationText.GetUserMessage("SUB_USERMESSAGE14");
						j.UserMessageType = "Warning";
					}
				}
			}
		}


		/// <summary>
		/// Convenience overload that discards the new superior object id.
		/// </summary>
		public static void SaveData( RelatedJob jobToSave, List<RelatedJob> relatedJobsToSave, string eventCode, RelatedJob superiorWorkOrder )
		{
			string theNewSupObjectId = "";
			SaveData(jobToSave, relatedJobsToSave, eventCode, superiorWorkOrder, out theNewSupObjectId);
		}


		/// <summary>
		/// Saves the superior job and its chosen related jobs in one transaction on the active
		/// database handler. An event code ending in "AndEdit" is handled without that suffix, and
		/// on success NeedsCommit is called and a ShowDialog event raised for the new superior
		/// object instead of committing. Any exception rolls back, is shown to the user and leaves
		/// newSupObjectId empty.
		/// </summary>
		public static void SaveData(RelatedJob jobToSave, List<RelatedJob> relatedJobsToSave, string eventCode, RelatedJob superiorWorkOrder, out string newSupObjectId)
		{
			newSupObjectId = "";
			try
			{
				bool autoEdit = false;
				string eventCodeToHandle = eventCode;
				if (eventCode != null && eventCode.EndsWith("AndEdit"))
				{
					// Example: "ExecuteAndFinishAndEdit" is handled as "ExecuteAndFinish" with
					// autoEdit set.
					eventCodeToHandle = eventCode.Replace("AndEdit", "");
					autoEdit = true;
				}

				DatabaseManager.ActiveDatabase.DatabaseHandler.BeginTransaction();
				bool bError = false;
				string newSuperiorObjectId = "";

				// The superior is saved through its first chosen instance when it has one,
				// otherwise as itself; jobToSave must not be null here.
				RelatedJob selectedJobToSave = jobToSave;
				if (jobToSave.WorkOrderInstances.Any( i => i.ChosenInstance ))
				{
					selectedJobToSave = jobToSave.WorkOrderInstances.Where( i => i.ChosenInstance ).ToList().First();
				}

				if (selectedJobToSave != null)
				{
					// newSuperiorObjectId comes back from this call and is the id the related jobs
					// are linked under, so the superior has to be saved before the loop.
					string eventCodeResult = SaveOneJob(jobToSave, selectedJobToSave, ref bError, superiorWorkOrder != null ? superiorWorkOrder.ID.ToString() : null, eventCodeToHandle, out newSuperiorObjectId);
					// Any message from the save is appended after " - " to the existing user
					// message, with null read as empty.
					jobToSave.UserMessage = (jobToSave.UserMessage != null ? jobToSave.UserMessage : "") + (eventCodeResult.Length == 0 ? "" : (" - " + eventCodeResult));
				}

				if (relatedJobsToSave != null)
				{
					// Only related jobs marked chosen are saved, each through its own first chosen
					// instance when it has one.
					foreach ( RelatedJob relatedJobToSave in relatedJobsToSave.Where( r => r.ChosenInstance ) )
					{
						RelatedJob selectedRelatedJobToSave = relatedJobToSave;
						if (relatedJobToSave.WorkOrderInstances.Any( i => i.ChosenInstance ))
						{
							selectedRelatedJobToSave = relatedJobToSave.WorkOrderInstances.Where( i => i.ChosenInstance ).ToList().First();
						}

						if (selectedRelatedJobToSave != null)
						{
							string newObjectId = "";

							// Empty fields of the related job are filled from the superior before
							// saving: for Execute the signing text, executor and execution date;
							// for other events the planned dates, people and departments, skipped
							// for jobs already executed. These values on the related job, not on
							// its instance, are what SaveOneJob compares with the stored row.
							if ( jobToSave != null )
							{
								if (eventCodeToHandle == "Execute")
								{
									if (string.IsNullOrEmpty( relatedJobToSave.SigningText ))
									{
										relatedJobToSave.SigningText = jobToSave.SigningText;
									}

									if ( string.IsNullOrEmpty( relatedJobToSave.ExecutedBy ) )
									{
										relatedJobToSave.ExecutedBy = jobToSave.ExecutedBy;
									}

									// A missing date and DateTime.MinValue both count as not set.
									if ( !relatedJobToSave.ExecutedDate.HasValue || relatedJobToSave.ExecutedDate == DateTime.MinValue )
									{
										relatedJobToSave.ExecutedDate = jobToSave.ExecutedDate;
									}
								}
								else if ( !relatedJobToSave.IsExecuted )								// Hvis den er alt utført, skal ikke dette være noe alternativ
								{
									if ( !relatedJobToSave.PlannedStartDate.HasValue || relatedJobToSave.PlannedStartDate == DateTime.MinValue )
									{
										relatedJobToSave.PlannedStartDate = jobToSave.PlannedStartDate;		// Hvis dette ikke er satt, men i supserior er det satt, overskriv datoer
									}

									if ( !relatedJobToSave.PlannedFinishDate.HasValue || relatedJobToSave.PlannedFinishDate == DateTime.MinValue )
									{
										relatedJobToSave.PlannedFinishDate = jobToSave.PlannedFinishDate;	// Hvis dette ikke er satt, men i supserior er det satt, overskriv datoer
									}

									if ( string.IsNullOrEmpty( relatedJobToSave.ResponsiblePerson ) )
									{
										relatedJobToSave.ResponsiblePerson = jobToSave.ResponsiblePerson;	// Her er ting som kan planlegges
									}

									if ( string.IsNullOrEmpty( relatedJobToSave.ExecutingPerson ) )
									{
										relatedJobToSave.ExecutingPerson = jobToSave.ExecutingPerson;		// Her er ting som kan planlegges
									}

									if ( string.IsNullOrEmpty( relatedJobToSave.PersonResponsibleForExecution ) )
									{
										relatedJobToSave.PersonResponsibleForExecution = jobToSave.PersonResponsibleForExecution;		// Her er ting som kan planlegges
									}

									if ( string.IsNullOrEmpty( relatedJobToSave.SafetyResponsible ) )
									{
										relatedJobToSave.SafetyResponsible = jobToSave.SafetyResponsible;	// Her er ting som kan planlegges
									}

									if ( string.IsNullOrEmpty( relatedJobToSave.ResponsibleDepartment ) )
									{
										relatedJobToSave.ResponsibleDepartment = jobToSave.ResponsibleDepartment;	// Her er ting som kan planlegges
									}

									if ( string.IsNullOrEmpty( relatedJobToSave.ExecutingDepartment ) )
									{
										relatedJobToSave.ExecutingDepartment = jobToSave.ExecutingDepartment;		// Her er ting som kan planlegges
									}
								}
							}

							// PlanAndRelate only applies when no event code was given.
							// Only this related job is then saved with "Plan", not the later ones
							// in this loop.
							string relatedEventCode = eventCodeToHandle;
							if (eventCodeToHandle == null &&
								relatedJobToSave.NextEventText == "PlanAndRelate")			// Dette er den enkleste måten å fortelle at det er ønske om manuelt å få lagt aktuell instans inn under aktuell overordnet 
							{
								relatedEventCode = "Plan";
								relatedJobToSave.NextEventText = null;
							}

							// bError is passed by reference and only ever set to true, so a
							// failure in any job marks the whole save as failed.
							string eventCodeResult2 = SaveOneJob( relatedJobToSave, selectedRelatedJobToSave, ref bError, newSuperiorObjectId, relatedEventCode, out newObjectId );
							relatedJobToSave.UserMessage = (relatedJobToSave.UserMessage != null ? relatedJobToSave.UserMessage : "") + (eventCodeResult2.Length == 0 ? "" : (" - " + eventCodeResult2));
						}
					}
				}

				// Commit, hand-off or rollback happens once, after the superior and all related
				// jobs have been processed; an error from any job rolls back the whole group and
				// shows one message.
				if ( !bError )
				{
					if ( autoEdit == false )
					{
						DatabaseManager.ActiveDatabase.DatabaseHandler.Commit();
					}
					else
					{
						DatabaseManager.ActiveDatabase.DatabaseHandler.NeedsCommit();
						cJTEvent theEvent = new cJTEvent();
						theEvent.PerformEvent( "ShowDialog", "J", newSuperiorObjectId, "" );
					}
				}
				else
				{
					DatabaseManager.ActiveDatabase.DatabaseHandler.Rollback();
					cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("RELJOBSPLANNEDERROR"));
				}

				// Only reached without an exception, so the out value stays empty when saving
				// throws.
				newSupObjectId = newSuperiorObjectId;
			}
			catch (DatabaseException ex)
			{
				DatabaseManager.ActiveDatabase.DatabaseHandler.Rollback();
				cUserMessage.ShowMessage( ex.DatabaseMessage );
			}
			catch (Exception ex)
			{
				DatabaseManager.ActiveDatabase.DatabaseHandler.Rollback();
				cUserMessage.ShowMessage( ex.Message );
			}
		}
 

		/// <summary>
		/// Decodes the requested event for instance ji through cJob.DecodeJobEvent and then brings
		/// the resulting row in line with j. When ji has no planned start nothing happens and an
		/// empty message is returned. The returned text is the message from the decode calls;
		/// b_error is only ever set to true, and newObjectId is the node code after decoding or
		/// empty when the save is cancelled.
		/// </summary>
		private static string SaveOneJob( RelatedJob j, RelatedJob ji, ref bool b_error, string newSuperiorObjectId, string eventCode, out string newObjectId )
		{
			newObjectId = "";

			string status = "OK";
			bool cancelSave = false;
			string returnMessage = "";

			DateTime? planDate = ji.PlannedStartDate;
			if ( planDate != null )
			{
				// The node describes ji to DecodeJobEvent; the call takes it by reference and may
				// change NodeCode, and the value after the call is taken as the id of the saved
				// row.
				cNodeType node = new cNodeType();
				bool newExecutionDate = false;
				node.ObjectCategory = "";
				node.ObjectCatType = "";
				node.ObjectCatType2 = "";
				node.SystemStatus = ji.SystemStatus;
				node.NodeCode = ji.ID.ToString();
				node.JSCode = ji.TemplateID.ToString();
				node.JSCounter = ji.InstanceID.ToString();
				node.NodeName = "";
				node.NodeType = "";
				node.NodeLevel = 0;
				node.NodeDate = ji.PlannedStartDate.Value;

				// A from-template instance is decoded as a specification node and any Cancel is an
				// error; on success its new id is also stored on ji.NewObjectId for
				// SavePersonnellResources.
				if ( ji.FromTemplate )
				{
					node.ObjectCategory = "JS";
					node.ObjectCatType = "";
					node.ObjectCatType2 = ji.Status;
					node.NodeType = "JOBBSPES";

					string theState = cJob.DecodeJobEvent( JTDBConn.cActiveConn.ActiveConn, ref node, eventCode, newExecutionDate, true, null, false, false, out returnMessage );
					if ( theState == "Cancel" )
					{
						b_error = true;
						cancelSave = true;
					}
					else
					{
						newObjectId = node.NodeCode;
						ji.NewObjectId = newObjectId;
					}
				}
				else
				{
					node.ObjectCategory = "J";
					node.ObjectCatType = "";
					node.ObjectCatType2 = ji.Status;
					node.NodeType = "WORKORDER";

					// For execute events newExecutionDate is passed as true and the node date
					// becomes j's execution date when one is set.
					if (eventCode != null && eventCode.Contains("Execute"))
					{
						newExecutionDate = true;
						if (j.ExecutedDate.HasValue)
						{
							node.NodeDate = j.ExecutedDate.Value;
						}
					}

					string theState = cJob.DecodeJobEvent( JTDBConn.cActiveConn.ActiveConn, ref node, eventCode, newExecutionDate, true, j.SigningText, false, false, out returnMessage );
					if ( theState == "Cancel" )
					{
						// Cancel is tolerated for "Plan" or no event: the node code is kept as the
						// id and saving carries on; for other events it fails the save.
						if (eventCode == "Plan" || string.IsNullOrEmpty(eventCode))
						{
							newObjectId = node.NodeCode;
						}
						else
						{
							b_error = true;
							cancelSave = true;
						}
					}
					else
					{
						newObjectId = node.NodeCode;
					}
				}

				// The row is read back by its new id, and the field updates below run only when
				// exactly one row is found.
				if ( !cancelSave )
				{
					// Hent jobben på nytt, ettersom den er planlagt eller fra sjabolon
					string theNewJobQry = @" where j.objectid = " + newObjectId;
					WorkOrderReportDatabaseHandler theDatabaseHandler = new WorkOrderReportDatabaseHandler( DatabaseManager.ActiveDatabase.DatabaseHandler );
 					List<DravoRiaWorkOrder> theWorkOrders = theDatabaseHandler.GetWorkOrderList( null, theNewJobQry );
					if (theWorkOrders.Count == 1)
					{
						List<string> updatedFields = new List<string>();
						RelatedJob currentJob = CopyProperties(theWorkOrders[0]);

						string theCommandString = "";
						bool updateDuration = false;
						// Dates are compared by day only, with null read as DateTime.MinValue, so
						// two missing dates count as equal; when j has no date but the stored row
						// does, j takes the stored date before the column is written.
						if (j.PlannedStartDate.GetValueOrDefault(DateTime.MinValue).Date != currentJob.PlannedStartDate.GetValueOrDefault(DateTime.MinValue).Date)
						{
							if (j.PlannedStartDate == null)
							{
								if (currentJob.PlannedStartDate != null)
								{
									j.PlannedStartDate = currentJob.PlannedStartDate.Value;
								}
							}
							
							theCommandString += (theCommandString.Length > 0 ? ", " : "") + "plan_dato = ?";			// Det er kun hvis dette allerede er komplett planlagt at dato må være likt, ellers er det planlagt fra dato og dermed andre greier
							updatedFields.Add("plan_dato");
							updateDuration = true;
						}

						if ( j.PlannedFinishDate.GetValueOrDefault( DateTime.MinValue ).Date != currentJob.PlannedFinishDate.GetValueOrDefault( DateTime.MinValue ).Date )
						{
							if (j.PlannedFinishDate == null)
							{
								if (currentJob.PlannedFinishDate != null)
								{
									j.PlannedFinishDate = currentJob.PlannedFinishDate.Value;
								}
							}

							theCommandString += (theCommandString.Length > 0 ? ", " : "") + "ferdig_dato = ?";			// Det er kun hvis dette allerede er komplett planlagt at dato må være likt, ellers er det planlagt fra dato og dermed andre greier
							updatedFields.Add("ferdig_dato");
							updateDuration = true;
						}

						// A change in either date also rewrites varighet from
						// UpdateDurationForWorkOrder.
						if (updateDuration) 
						{
							j.Duration = j.UpdateDurationForWorkOrder();
							theCommandString += (theCommandString.Length > 0 ? ", " : "") + "varighet = ?";
							updatedFields.Add("varighet");
						}

						// People and department fields compare with null read as empty, so null
						// against empty is not a change.
						if ((j.ResponsiblePerson ?? "") != (currentJob.ResponsiblePerson ?? ""))
						{
							theCommandString += (theCommandString.Length > 0 ? ", " : "") + "ansvarlig = ?";
							updatedFields.Add("ansvarlig");
						}

						if ( ( j.ExecutingPerson ?? "" ) != ( currentJob.ExecutingPerson ?? "" ) )
						{
							theCommandString += (theCommandString.Length > 0 ? ", " : "") + "ansv_utf = ?";
							updatedFields.Add("ansv_utf" );
						}

						if ( ( j.PersonResponsibleForExecution ?? "" ) != ( currentJob.PersonResponsibleForExecution ?? "" ) )
						{
							theCommandString += (theCommandString.Length > 0 ? ", " : "") + "ansv_utforelse = ?";
							updatedFields.Add("ansv_utforelse");
						}

						if ( ( j.SafetyResponsible ?? "" ) != ( currentJob.SafetyResponsible ?? "" ) )
						{
							theCommandString += (theCommandString.Length > 0 ? ", " : "") + "leder_sikk = ?";
							updatedFields.Add("leder_sikk");
						}

						if ( ( j.ResponsibleDepartment ?? "" ) != ( currentJob.ResponsibleDepartment ?? "" ) )
						{
							theCommandString += (theCommandString.Length > 0 ? ", " : "") + "jobbkat_k = ?";
							updatedFields.Add("jobbkat_k");
						}

						if ( ( j.ExecutingDepartment ?? "" ) != ( currentJob.ExecutingDepartment ?? "" ) )
						{
							theCommandString += (theCommandString.Length > 0 ? ", " : "") + "utf_avd = ?";
							updatedFields.Add("utf_avd");
						}

						// The column list uses positional ? placeholders, so parameters are added
						// in the same fixed order the columns were appended, each only if it is in
						// updatedFields. Example: a new planned start and a new responsible person
						// give "plan_dato = ?, varighet = ?, ansvarlig = ?".
						if (theCommandString.Length > 0)
						{
							string theCommand = @"update t24jobb_historikk set " + theCommandString + @" where objectid = " + newObjectId;
							DatabaseManager.ActiveDatabase.DatabaseHandler.NewUpdateCommand(theCommand);

							if (updatedFields.Contains("plan_dato")) DatabaseManager.ActiveDatabase.DatabaseHandler.NewParameterValue("Update", "plan_dato", "date", 70, j.PlannedStartDate);
							if (updatedFields.Contains("ferdig_dato")) DatabaseManager.ActiveDatabase.DatabaseHandler.NewParameterValue("Update", "ferdig_dato", "date", 70, j.PlannedFinishDate);
							if (updatedFields.Contains("varighet")) DatabaseManager.ActiveDatabase.DatabaseHandler.NewParameterValue("Update", "varighet", "number", 0, j.Duration);
							if (updatedFields.Contains("ansvarlig")) DatabaseManager.ActiveDatabase.DatabaseHandler.NewParameterValue("Update", "ansvarlig", "varchar2", 255, j.ResponsiblePerson);
							if (updatedFields.Contains("ansv_utf")) DatabaseManager.ActiveDatabase.DatabaseHandler.NewParameterValue("Update", "ansv_utf", "varchar2", 255, j.ExecutingPerson);
							if (updatedFields.Contains("ansv_utforelse")) DatabaseManager.ActiveDatabase.DatabaseHandler.NewParameterValue("Update", "ansv_utforelse", "varchar2", 255, j.PersonResponsibleForExecution);
							if (updatedFields.Contains("leder_sikk")) DatabaseManager.ActiveDatabase.DatabaseHandler.NewParameterValue("Update", "leder_sikk", "varchar2", 255, j.SafetyResponsible);
							if (updatedFields.Contains("jobbkat_k")) DatabaseManager.ActiveDatabase.DatabaseHandler.NewParameterValue("Update", "jobbkat_k", "varchar2", 10, j.ResponsibleDepartment);
							if (updatedFields.Contains("utf_avd")) DatabaseManager.ActiveDatabase.DatabaseHandler.NewParameterValue("Update", "utf_avd", "varchar2", 10, j.ExecutingDepartment);

							int i = -1;
							// A status other than "OK" becomes a DatabaseException, which SaveData
							// catches and answers with a rollback.
							status = DatabaseManager.ActiveDatabase.DatabaseHandler.ExecuteUpdateSQL( ref i );

							if (status != "OK")
							{
								throw new DatabaseException( status );
							}

							// The job plan is regenerated only when some column was actually
							// updated.
							JobPlanGeneration.Controller.JobPlanGenerationController.GenerateJobPlanJob(JTDBConn.cActiveConn.ActiveConn, newObjectId);
						}

						// For execute events the executor is written to utfor_id whether or not
						// other fields changed.
						if (eventCode != null && eventCode.Contains("Execute"))
						{
							string theCommand = @"update t24jobb_historikk set utfor_id = ? where objectid = " + newObjectId;
							DatabaseManager.ActiveDatabase.DatabaseHandler.NewUpdateCommand(theCommand);
							DatabaseManager.ActiveDatabase.DatabaseHandler.NewParameterValue("Update", "utfor_id", "varchar2", 255, j.ExecutedBy);

							int i = -1;
							status = DatabaseManager.ActiveDatabase.DatabaseHandler.ExecuteUpdateSQL( ref i );

							if (status != "OK")
							{
								throw new DatabaseException( status );
							}
						}

						// Kun nødvendig å knytte ny jobb til sup jobb hvis det er en chosenInstance, og de ikke er like
						if ( !string.IsNullOrEmpty( newSuperiorObjectId ) && newSuperiorObjectId != newObjectId )
						{
							// The insert is guarded by not exists, so saving the same pair twice
							// still leaves a single link row.
							status = HelpClasses.RunInsertCommand("insert into t231jobb_rel (a_objectid, b_objectid) (select " + newSuperiorObjectId + ", " + newObjectId + " from dual where not exists (select 1 from t231jobb_rel where a_objectid = " + newSuperiorObjectId + " and b_objectid = " + newObjectId + "))");
							if (status != "OK")
							{
								throw new DatabaseException( status );
							}
						}
					}
				}

				// "ExecuteAndFinish" also decodes a Finish event on the same node when the
				// PARAM_JOBAPPROV module check passes; its message is appended and a Cancel counts
				// as an error.
				bool autoFinish = false;
				if ( eventCode == "ExecuteAndFinish" )
				{
					autoFinish = true;
				}

				if ( autoFinish )
				{
					if ( cStartData.CheckModule( "PARAM_JOBAPPROV" ) )
					{
						string tmpReturnMessage = "";
						string theState = cJob.DecodeJobEvent( JTDBConn.cActiveConn.ActiveConn, ref node, "Finish", newExecutionDate, true, j.SigningText, true, false, out tmpReturnMessage );
						returnMessage += (tmpReturnMessage.Length == 0 ? "" : (" - " + tmpReturnMessage));
						if ( theState == "Cancel" )
						{
							b_error = true;
							cancelSave = true;
						}
					}
				}
			}

			return returnMessage;
		}


		/// <summary>
		/// Creates a new work order row from the specification objectId, due on forfDato, copies
		/// the specification's documents, resources, conditions and related rows onto it and
		/// generates its job plan. Returns "OK" on success or when no specification row is found,
		/// otherwise the error text, without throwing. No transaction is begun, committed or rolled
		/// back here, so statements run before a failure are not undone by this method.
		/// </summary>
		public static string PlanWorkOrderFromSpecification(string objectId, DateTime forfDato)
		{
			string retrieveResult = "OK";
			try
			{
				string theObjectId;
				// A non-integer id becomes an ArgumentException, whose message the catch below
				// returns.
				if ( !TryParseObjectId( objectId, out theObjectId ) )
				{
					throw new ArgumentException( "Invalid object id", "objectId" );
				}
				objectId = theObjectId;

				// The new order number is one above the highest used for this specification:
				// existing numbers 1 to 3 give 4, none gives 1.
				int jobbordre = HelpClasses.GetDBInt("select nvl(max(jobbordre), 0) from t24jobb_historikk where js_objectid = " + objectId) + 1;
				DataTable i = HelpClasses.GetDataTable("select * from t29jobb_spesifikasjon where objectid = " + objectId);
				if (i.Rows.Count > 0)
				{
					DataRow r = i.Rows[0];
					// An empty frist_ferdig counts as 0 days.
					int fristFerdig = r["frist_ferdig"].ToString().Length > 0 ? Convert.ToInt32(r["frist_ferdig"]) : 0;
					string arbGruppe = r["arbeidsgruppe"].ToString();
					// An empty work group on the specification is looked up from its objid.
					if (arbGruppe.Length == 0)
					{
						arbGruppe = cJob.FindWorkResourceGroup(r["objid"].ToString());
					}

					int newObjectId = HelpClasses.NextSequenceId("OBJID_SEQ");

					// The new row takes most values from the specification row plus fixed status_k
					// and systemstatus values; the work group goes in as a literal with single
					// quotes doubled.
					retrieveResult = HelpClasses.RunInsertCommand("insert into t24jobb_historikk (objectid, jobbspes_k, jobbordre, js_objectid, objid, navn, arsak_k, prosjekt_k, varighet, prioritet, sikkerhet_k, nedetid, ned_enh, ansvarlig, utf_avd, ansv_utforelse, ansv_utf, arbeidsgruppe, huskeliste, omstendig_k, jobbkat_k, altjobb_k, kategori, sja, tilstkontr, oppgliste, ordre_id, ordre_dato, aktivitetstype, konto, kontoansvarlig, firma_kontoansvarlig, kostnadssted, egenskap1, egenskap2, egenskap3, egenskap4, status_k, systemstatus, jobspes_t, hms_tekst, jobspes_t_format, hms_tekst_format, lev_k,  timestamp) (select " + newObjectId.ToString() + ", js.jobbspes_k, " + jobbordre + ", " + "js.objectid, " + "js.objid, " + "js.ovskrift, js.arsak_k, js.prosjekt_k, js.varighet, js.prioritet, js.sikkerhet_k, js.nedetid, js.ned_enh, js.ansvarlig_person, js.utf_avd, js.ansv_utforelse, js.ansv_utf, '" + arbGruppe.Replace( "'", "''" ) + "', js.huskeliste, js.omstendig_k1, js.jobbkat_k, js.altjobb_k, js.kategori, js.sja, js.tilstkontr, js.oppgliste, user, sysdate, js.aktivitetstype, js.konto, js.kontoansvarlig, js.firma_kontoansvarlig, js.kostnadssted, js.egenskap1, js.egenskap2, js.egenskap3, js.egenskap4, 'A', 'P', js.tekst, js.hms_tekst, js.tekst_format, js.hms_tekst_format, js.lev_k, " + "'0' from t29jobb_spesifikasjon js where js.objectid = " + objectId + ")");
					if (retrieveResult != "OK")
					{
						throw new DatabaseException(retrieveResult);
					}									

					// All three dates are set in one parameterised update; the deadline is
					// forfDato plus frist_ferdig days, so 14 gives a date two weeks later.
					string updCommand = "update t24jobb_historikk set forf_dato = ?, plan_dato = ?, frist_ferdig_dato = ? where objectid = " + newObjectId;
					DatabaseManager.ActiveDatabase.DatabaseHandler.NewUpdateCommand(updCommand);
					DatabaseManager.ActiveDatabase.DatabaseHandler.NewParameterValue("Update", "forf_dato", "date", 70, forfDato);
					DatabaseManager.ActiveDatabase.DatabaseHandler.NewParameterValue("Update", "plan_dato", "date", 70, forfDato);
					DatabaseManager.ActiveDatabase.DatabaseHandler.NewParameterValue("Update", "frist_ferdig_dato", "date", 70, forfDato.AddDays( fristFerdig ));
					int j = -1;
					retrieveResult = DatabaseManager.ActiveDatabase.DatabaseHandler.ExecuteUpdateSQL( ref j );
					if (retrieveResult != "OK")
					{
						throw new DatabaseException(retrieveResult);
					}

					retrieveResult = HelpClasses.RunInsertCommand("insert into t132dok_jobb (objectid, dok_ref, rev, dyn_knytning, skriv_ut) (select " + newObjectId.ToString() + ", dok_ref, rev, dyn_knytning, skriv_ut from t132dok_jobb where objectid = " + objectId + ")");
					if (retrieveResult != "OK")
					{
						throw new DatabaseException(retrieveResult);
					}

					// When SynkPersonellRessurser is on, resources of restype 'P' are left out of
					// the copy.
					bool copyPersonnel = true;
					if ( cStartData.GetJTParameterBool( "SynkPersonellRessurser" ) )
					{
						copyPersonnel = false;
					}

					retrieveResult = HelpClasses.RunInsertCommand("insert into t135ressurser (objectid, ressnr, restype, kode, antall_est, timer_est, lager, pris, merknad, valuta_k, konto, kostnadssted, firma_k, person_k, timestamp) (select " + newObjectId.ToString() + ", resnr, restype, kode, antall, timer, lager, pris, merknad, valuta_k, konto, kostnadssted, firma_k, person_k, '0' from t186ant_js_ressurser where objectid = " + objectId + (copyPersonnel ? "" : " and restype <> 'P'") + ")");
					if (retrieveResult != "OK")
					{
						throw new DatabaseException(retrieveResult);
					}								

					// Each condition linked to the specification gets one value row for the new
					// job, numbered with that condition's current highest verdinr, or 0 when it
					// has none.
					DataTable theConditionTable = HelpClasses.GetDataTable( "select tilst_objectid from t246js_tilstander where js_objectid = " + objectId );
					foreach ( DataRow c in theConditionTable.Rows )
					{
						int maxVerdinr = HelpClasses.GetDBInt( "select nvl(max(verdinr), 0) from t161tilstander_verdi where tilst_objectid = " + c["tilst_objectid"].ToString() );
						retrieveResult = HelpClasses.RunInsertCommand( "insert into t161tilstander_verdi (tilst_objectid, verdinr, job_objectid, aksjon_tekst, aksjon_tekst_format, sortering, vis_arbordr) (select tilst_objectid, " + maxVerdinr.ToString() + ", " + newObjectId.ToString() + ", aksjon_tekst, aksjon_tekst_format, sortering, vis_arbordr from t246js_tilstander where js_objectid = " + objectId + " and tilst_objectid = " + c["tilst_objectid"].ToString() + ")" );
						if (retrieveResult != "OK")
						{
							throw new DatabaseException(retrieveResult);
						}								
					}

					// SJA and RCM rows are copied from rows stored under the specification's own
					// objectid in the job tables.
					retrieveResult = HelpClasses.RunInsertCommand("insert into t238sja_jobb (objectid, sja_nr, sjapkt_nr, svar, risiko, tiltak) (select " + newObjectId.ToString() + ", sja_nr, sjapkt_nr, svar, risiko, tiltak from t238sja_jobb where objectid = " + objectId + ")");
					if (retrieveResult != "OK")
					{
						throw new DatabaseException(retrieveResult);
					}

					retrieveResult = HelpClasses.RunInsertCommand("insert into t168rcm_jobb (analyse_id, vedltilt_id, objectid) (select analyse_id, vedltilt_id, " + newObjectId.ToString() + " from t168rcm_jobb where objectid = " + objectId + ")");
					if (retrieveResult != "OK")
					{
						throw new DatabaseException(retrieveResult);
					}								

					// Generer jobbplanmedlemmer
					JobPlanGeneration.Controller.JobPlanGenerationController.GenerateJobPlanJob(JTDBConn.cActiveConn.ActiveConn, newObjectId.ToString());
				}
			}
			catch (DatabaseException ex)
			{
				// Database failures return the database message rather than the exception text.
				retrieveResult = ex.DatabaseMessage;
			}
			catch (Exception ex)
			{
				retrieveResult = ex.Message;
			}

			return retrieveResult;
		}


		/// <summary>
		/// Accepts surrounding whitespace and a leading sign, parses with the invariant culture
		/// into a long and outputs its plain digits: " 0042 " gives "42" and "-7" gives "-7", while
		/// "4.2", "12a", out-of-range values or null fail and leave the output null.
		/// </summary>
		private static bool TryParseObjectId( string objectId, out string normalizedObjectId )
		{
			long theId;
			normalizedObjectId = null;
			if ( objectId == null || !long.TryParse( objectId.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out theId ) )
			{
				return false;
			}

			normalizedObjectId = theId.ToString( CultureInfo.InvariantCulture );
			return true;
		}


		/// <summary>
		/// Makes a shallow copy of a personnel resource by the same reflection rule as
		/// CopyProperties; SetPersonnellResourcesSummary stores it in ObjectInDb as the baseline
		/// SavePersonnellResources compares against.
		/// </summary>
		private static ResourcePersonnell CopyPersonnellResource(ResourcePersonnell source)
		{
			ResourcePersonnell personnellResource = new ResourcePersonnell();
			PropertyInfo[] theProps = personnellResource.GetType().GetProperties();

			foreach ( PropertyInfo theProp in theProps )
			{
				Type theType = theProp.GetType();

				if ( theType != typeof( List<> ) )
				{
					PropertyInfo theSourceProp = source.GetType().GetProperty( theProp.Name );

					if ( theProp.CanWrite && theSourceProp != null )
					{
						theProp.SetValue( personnellResource, theSourceProp.GetValue( source, null ), null );
					}
				}
			}

			return personnellResource;
		}


		/// <summary>
		/// Collects the resources of the superior and of each related job as given, not their
		/// chosen instances, points each resource at its owning job, and writes the cost totals
		/// onto superiorJob. Superior resources of 200 and related jobs of 300 and 500 give
		/// PackageCostsPlanned 1000, SuperiorCostsPlanned 200 and SubCostsPlanned 800. The used and
		/// not-signed totals are only assigned when some resource matches, otherwise they keep
		/// earlier values. Returns the combined list.
		/// </summary>
		public static List<Resource> SetTotalResourcesSummary(RelatedJob superiorJob, List<RelatedJob> workorders)
		{
			decimal superiorTotal = 0;
			List<Resource> theAllResources = new List<Resource>();

			if (superiorJob != null)
			{
				superiorJob.AllResources.ForEach( p => p.ParentWorkOrder = superiorJob );
				theAllResources.AddRange( superiorJob.AllResources );
				superiorTotal = superiorJob.AllResources.Sum( c => c.EstimatedAmount );
			}

			foreach ( RelatedJob wo in workorders )
			{
				wo.AllResources.ForEach( p => p.ParentWorkOrder = wo );
				theAllResources.AddRange( wo.AllResources );
			}

			superiorJob.PackageCostsPlanned = theAllResources.Sum( c => c.EstimatedAmount );
			superiorJob.SuperiorCostsPlanned = superiorTotal;
			superiorJob.SubCostsPlanned = superiorJob.PackageCostsPlanned - superiorTotal;

			// Executed state is read through each resource's ParentWorkOrder, which is why that
			// field is set first.
			if ( theAllResources.Any( c => c.ParentWorkOrder.IsExecuted ) )
			{
				superiorJob.PackageCostsUsed = theAllResources.Where( c => c.ParentWorkOrder.IsExecuted ).Sum( c => c.UsedAmount );
			}

			if ( theAllResources.Any( c => !c.ParentWorkOrder.IsExecuted ) )
			{
				superiorJob.PackageCostsPlannedButNotSigned = theAllResources.Where( c => !c.ParentWorkOrder.IsExecuted ).Sum( c => c.EstimatedAmount );
			}

			// A resource is told apart from the superior's by reference to its parent, not by ID.
			if ( theAllResources.Any( c => c.ParentWorkOrder != superiorJob && !c.ParentWorkOrder.IsExecuted ) )
			{
				superiorJob.SubCostsPlannedButNotSigned = theAllResources.Where( c => c.ParentWorkOrder != superiorJob && !c.ParentWorkOrder.IsExecuted ).Sum( c => c.EstimatedAmount );
			}

			return theAllResources;
		}


		/// <summary>
		/// Does for personnel hours what SetTotalResourcesSummary does for costs, but each related
		/// job contributes through its first chosen instance when it has one. Only the personnel of
		/// the Resources entry whose ID equals the job's own ID is used; Find returns null when
		/// there is none, so each job passed in needs such an entry. Each personnel entry also gets
		/// its parent, a start date from the job's planned start and an ObjectInDb snapshot taken
		/// at that moment.
		/// </summary>
		public static void SetPersonnellResourcesSummary( RelatedJob superiorJob, List<RelatedJob> relatedJobs )
		{
			decimal superiorTotal = 0;
			List<ResourcePersonnell> theAllPersonnellResources = new List<ResourcePersonnell>();

			if (superiorJob != null)
			{
				// Only the resource entry whose ID equals the superior's own ID is used.
				// superiorJob cannot be null here, because the totals below are set on it.
				superiorJob.Resources.Find( x => x.ID == superiorJob.ID ).Personnell.ForEach( p => {p.ParentWorkOrder = superiorJob; p.DateOfStart = superiorJob.PlannedStartDate; p.ObjectInDb = CopyPersonnellResource( p ); });
				theAllPersonnellResources.AddRange( superiorJob.Resources.Find( x => x.ID == superiorJob.ID ).Personnell );
				superiorTotal = superiorJob.Resources.Find( x => x.ID == superiorJob.ID ).Personnell.Sum( c => c.HoursEstimated );
			}
 
			foreach (RelatedJob wot in relatedJobs)
			{
				// wo is the chosen instance when there is one, so its ID, planned start and
				// executed state drive this job's contribution.
				RelatedJob wo = wot;
				if (wot.WorkOrderInstances.Any( i => i.ChosenInstance ))
				{
					wo = wot.WorkOrderInstances.Where( i => i.ChosenInstance ).ToList().First();
				}

				if ( wo != null )
				{
					wo.Resources.Find( x => x.ID == wo.ID ).Personnell.ForEach( p => { p.ParentWorkOrder = wo; p.DateOfStart = wo.PlannedStartDate; p.ObjectInDb = CopyPersonnellResource( p ); } );
					theAllPersonnellResources.AddRange( wo.Resources.Find( x => x.ID == wo.ID ).Personnell );
				}
			}

			// Example: 40 superior hours and 25 plus 30 on related jobs give 95 planned for the
			// package, 40 for the superior and 55 for related jobs.
			superiorJob.PackageHoursPlanned = theAllPersonnellResources.Sum( c => c.HoursEstimated );
			superiorJob.SuperiorHoursPlanned = superiorTotal;
			superiorJob.SubHoursPlanned = superiorJob.PackageHoursPlanned - superiorTotal;

			if ( theAllPersonnellResources.Any( c => c.ParentWorkOrder.IsExecuted ) )
			{
				superiorJob.PackageHoursUsed = theAllPersonnellResources.Where( c => c.ParentWorkOrder.IsExecuted ).Sum( c => c.HoursUsed );
			}

			if ( theAllPersonnellResources.Any( c => !c.ParentWorkOrder.IsExecuted ) )
			{
				superiorJob.PackageHoursPlannedButNotSigned = theAllPersonnellResources.Where( c => !c.ParentWorkOrder.IsExecuted ).Sum( c => c.HoursEstimated );
			}

			if ( theAllPersonnellResources.Any( c => c.ParentWorkOrder != superiorJob && !c.ParentWorkOrder.IsExecuted ) )
			{
				superiorJob.SubHoursPlannedButNotSigned = theAllPersonnellResources.Where( c => c.ParentWorkOrder != superiorJob && !c.ParentWorkOrder.IsExecuted ).Sum( c => c.HoursEstimated );
			}
		}


		/// <summary>
		/// Writes back personnel estimates and usage that differ from the ObjectInDb snapshot, one
		/// update per changed resource, without beginning or committing a transaction. Each
		/// resource needs ObjectInDb and a ParentWorkOrder that is a RelatedJob, as
		/// SetPersonnellResourcesSummary sets up. Failures roll back the handler's transaction and
		/// are shown to the user; the method returns empty text either way.
		/// </summary>
		public static string SavePersonnellResources(List<ResourcePersonnell> personnellResources)
		{
			DatabaseHandler dbHandler = DatabaseManager.ActiveDatabase.DatabaseHandler;
			string retrieveResult = "OK";
			try
			{
				foreach ( ResourcePersonnell personnellResource in personnellResources )
				{
					List<string> updatedFields = new List<string>();
					string theCommandString = "";
					// Each of the four counts is compared with the snapshot; a resource with no
					// change issues no SQL.
					if ( personnellResource.NoOfPersonsEstimated != personnellResource.ObjectInDb.NoOfPersonsEstimated )
					{
						theCommandString += (theCommandString.Length > 0 ? ", " : "") + "antall_est = ?";
						updatedFields.Add("antall_est");
					}

					if ( personnellResource.NoOfPersonsUsed != personnellResource.ObjectInDb.NoOfPersonsUsed )
					{
						theCommandString += (theCommandString.Length > 0 ? ", " : "") + "antall = ?";
						updatedFields.Add("antall");
					}

					if ( personnellResource.HoursEstimated != personnellResource.ObjectInDb.HoursEstimated )
					{
						theCommandString += (theCommandString.Length > 0 ? ", " : "") + "timer_est = ?";
						updatedFields.Add("timer_est");
					}

					if ( personnellResource.HoursUsed != personnellResource.ObjectInDb.HoursUsed )
					{
						theCommandString += (theCommandString.Length > 0 ? ", " : "") + "timer = ?";
						updatedFields.Add("timer");
					}

					if (theCommandString.Length > 0)
					{
						// The row is found by the job's ID, or by NewObjectId when SaveOneJob
						// produced one for a from-template instance, together with the resource
						// number.
						string objectId = personnellResource.ParentWorkOrder.ID.ToString();
						if (!string.IsNullOrEmpty( ((RelatedJob)personnellResource.ParentWorkOrder).NewObjectId ))
						{
							objectId = ((RelatedJob)personnellResource.ParentWorkOrder).NewObjectId;
						}

						// Placeholders and parameters follow the same fixed order: antall_est,
						// antall, timer_est, timer.
						string theCommand = @"update t135ressurser set " + theCommandString + @" where objectid = " + objectId + @" and ressnr = " + personnellResource.ResourceID.ToString();
						DatabaseManager.ActiveDatabase.DatabaseHandler.NewUpdateCommand(theCommand);

						if (updatedFields.Contains("antall_est")) DatabaseManager.ActiveDatabase.DatabaseHandler.NewParameterValue("Update", "antall_est", "double", 0, personnellResource.NoOfPersonsEstimated);
						if (updatedFields.Contains("antall")) DatabaseManager.ActiveDatabase.DatabaseHandler.NewParameterValue("Update", "antall", "double", 0, personnellResource.NoOfPersonsUsed);
						if (updatedFields.Contains("timer_est")) DatabaseManager.ActiveDatabase.DatabaseHandler.NewParameterValue("Update", "timer_est", "double", 0, personnellResource.HoursEstimated);
						if (updatedFields.Contains("timer")) DatabaseManager.ActiveDatabase.DatabaseHandler.NewParameterValue("Update", "timer", "double", 0, personnellResource.HoursUsed);

						int j2 = -1;
						retrieveResult = DatabaseManager.ActiveDatabase.DatabaseHandler.ExecuteUpdateSQL( ref j2 );

						if (retrieveResult != "OK")
						{
							throw new DatabaseException( retrieveResult );
						}
					}
				}
			}
			catch (DatabaseException ex)
			{
				dbHandler.Rollback();
				cUserMessage.ShowMessage( ex.DatabaseMessage );
			}
			catch (Exception ex)
			{
				dbHandler.Rollback();
				cUserMessage.ShowMessage( ex.Message );
			}

			return "";
		}


		/// <summary>
		/// Defers to the base text, which CompareTo uses for ordering.
		/// </summary>
		public override string ToString()
		{
			return base.ToString();
		}


		/// <summary>
		/// Returns a duration for the planned dates. Without a planned finish, or with
		/// DateTime.MinValue, it returns 1. With a missing planned start the lifted comparison is
		/// false and the current Duration is kept, as it is when the finish lies before the start;
		/// otherwise cFunctions.FindActualJobDuration computes it from the two dates.
		/// </summary>
		public int UpdateDurationForWorkOrder()
		{
			int theDuration = 1;
			if ( this.PlannedFinishDate != null && this.PlannedFinishDate.Value != DateTime.MinValue )
			{
				if ( this.PlannedFinishDate >= this.PlannedStartDate )
				{
					theDuration = cFunctions.FindActualJobDuration( this.PlannedStartDate.Value, this.PlannedFinishDate.Value );
				}
				else
				{
					theDuration = this.Duration;
				}
			}

			return theDuration;
		}
	}
}
