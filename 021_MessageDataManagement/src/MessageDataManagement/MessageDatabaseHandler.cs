using DatabaseManager;
using DatabaseManager.Models;
using DatabaseManager.Services;
using MessageDataManagement.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Net.Mail;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading;

namespace MessageDataManagement
{
	/// <summary>
	/// The message screens' single access to the message data. Each call opens its own context on
	/// the database named by the parameters and runs the DatabaseManager services as the desktop
	/// client, with the logged-in user as principal. Code lists are read once and kept until
	/// RefreshConnection. Messages come back as plain objects; budget messages are turned into
	/// BudgetMessageWithResources and back through their JSON form.
	/// </summary>
	public class MessageDatabaseHandler
	{
		private static MessageDatabaseHandler _Instance;

		//Klient-id som tjenestene godtar som skrivebordsklienten
		private const string DesktopClientId = "ISYJTCLI2";

		private static readonly JsonSerializerSettings jsonSettings = new JsonSerializerSettings
		{
			ReferenceLoopHandling = ReferenceLoopHandling.Ignore
		};

		private List<MessageCategory> _MessageCategories;
		private List<ProjectCode> _ProjectCodes;
		private List<DepartmentCode> _DepartmentCodes;
		private List<Person> _ActivePersons;
		private List<PersonelCategoryCode> _PersonelCategoryCodes;
		private List<MaturityCode> _MaturityCodes;
		private List<CauseCode> _CauseCodes;
		private List<TimeUnit> _TimeUnits;
		private List<ActivityCode> _ActivityCodes;
		private List<JobConditionCode> _JobConditionCodes;
		private List<MessageStatus> _BudgetMessageStatuses;

		public static MessageDatabaseHandler Instance
		{
			get
			{
				if (_Instance == null) _Instance = new MessageDatabaseHandler();
				return _Instance;
			}
		}

		#region Tilkobling

		/// <summary>
		/// Connection string of the message database, from the user, password and database
		/// parameters.
		/// </summary>
		private static string ConnectionString
		{
			get
			{
				return "User Id=" + parameters.User + ";Password=" + parameters.Password + ";Data Source=" + parameters.Database;
			}
		}

		private DravoRiaContext CreateContext()
		{
			DravoRiaContext ctx = new DravoRiaContext(ConnectionString);
			//Objektene sendes videre til skjermbildene, så de hentes uten proxyer og lat lasting
			ctx.Configuration.ProxyCreationEnabled = false;
			ctx.Configuration.LazyLoadingEnabled = false;
			return ctx;
		}

		/// <summary>
		/// Runs a call on a fresh context with the logged-in user as the desktop client's principal,
		/// and puts the previous principal back afterwards.
		/// </summary>
		private T Run<T>(Func<DravoRiaContext, T> call)
		{
			IPrincipal oldPrincipal = Thread.CurrentPrincipal;
			Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim("client_id", DesktopClientId), new Claim("name", parameters.User ?? "") }, "DravoRia"));
			try
			{
				using (DravoRiaContext ctx = CreateContext())
				{
					return call(ctx);
				}
			}
			finally
			{
				Thread.CurrentPrincipal = oldPrincipal;
			}
		}

		private void Run(Action<DravoRiaContext> call)
		{
			Run<bool>(ctx => { call(ctx); return true; });
		}

		/// <summary>
		/// True when a user is logged in and the message database answers.
		/// </summary>
		public bool ValidAccess
		{
			get
			{
				if (string.IsNullOrEmpty(parameters.User)) return false;
				try
				{
					return Run(ctx => { ctx.Database.Connection.Open(); return true; });
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Forgets the code lists, so that the next read fetches them anew.
		/// </summary>
		public void RefreshConnection()
		{
			_MessageCategories = null;
			_ProjectCodes = null;
			_DepartmentCodes = null;
			_ActivePersons = null;
			_PersonelCategoryCodes = null;
			_MaturityCodes = null;
			_CauseCodes = null;
			_TimeUnits = null;
			_ActivityCodes = null;
			_JobConditionCodes = null;
			_BudgetMessageStatuses = null;
		}

		#endregion

		#region Konvertering

		/// <summary>
		/// Copies a message into another model type through its JSON form, as the message is sent
		/// between client and service; properties marked JsonIgnore are not carried over.
		/// </summary>
		private static T ConvertMessage<T>(object message)
		{
			if (message == null) return default(T);
			return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(message, jsonSettings), jsonSettings);
		}

		private static BudgetMessage ToBudgetMessage(BudgetMessage message)
		{
			//Bare selve modelltypen kan lagres av Entity Framework
			return message == null || message.GetType() == typeof(BudgetMessage) ? message : ConvertMessage<BudgetMessage>(message);
		}

		private static IQueryable<BudgetMessage> BudgetMessagesWithResources(DravoRiaContext ctx)
		{
			return ctx.Messages.OfType<BudgetMessage>()
				.Include(m => m.Equipment)
				.Include(m => m.MessageStatus)
				.Include(m => m.ResourceEstimates)
				.Include(m => m.ResourceAllocations)
				.Include(m => m.DepartmentResourceEstimates)
				.Include(m => m.EvalutationCheckListItems)
				.Include("Attachments.DocumentMetadata");
		}

		#endregion

		#region Kodelister

		public List<MessageCategory> MessageCategories
		{
			get
			{
				if (_MessageCategories == null) _MessageCategories = Run(ctx => new CodeService(ctx).GetMessageCategory().ToList());
				return _MessageCategories;
			}
		}

		public List<ProjectCode> ProjectCodes
		{
			get
			{
				if (_ProjectCodes == null) _ProjectCodes = Run(ctx => new CodeService(ctx).GetProjectCodes().ToList());
				return _ProjectCodes;
			}
		}

		public List<DepartmentCode> DepartmentCodes
		{
			get
			{
				if (_DepartmentCodes == null) _DepartmentCodes = Run(ctx => new CodeService(ctx).GetDepartmentCodes().ToList());
				return _DepartmentCodes;
			}
		}

		public List<Person> ActivePersons
		{
			get
			{
				if (_ActivePersons == null) _ActivePersons = Run(ctx => new PersonService(ctx).GetActivePersons().ToList());
				return _ActivePersons;
			}
		}

		public List<PersonelCategoryCode> PersonelCategoryCodes
		{
			get
			{
				if (_PersonelCategoryCodes == null) _PersonelCategoryCodes = Run(ctx => new CodeService(ctx).GetPersonelCategories().ToList());
				return _PersonelCategoryCodes;
			}
		}

		public List<MaturityCode> MaturityCodes
		{
			get
			{
				if (_MaturityCodes == null) _MaturityCodes = Run(ctx => new CodeService(ctx).GetMaturityCode().ToList());
				return _MaturityCodes;
			}
		}

		public List<CauseCode> CauseCodes
		{
			get
			{
				if (_CauseCodes == null) _CauseCodes = Run(ctx => new CodeService(ctx).GetCauseCodes().ToList());
				return _CauseCodes;
			}
		}

		public List<TimeUnit> TimeUnits
		{
			get
			{
				if (_TimeUnits == null) _TimeUnits = Run(ctx => new CodeService(ctx).GetTimeUnits().ToList());
				return _TimeUnits;
			}
		}

		public List<ActivityCode> ActivityCodes
		{
			get
			{
				if (_ActivityCodes == null) _ActivityCodes = Run(ctx => new CodeService(ctx).GetActivityCodes().ToList());
				return _ActivityCodes;
			}
		}

		public List<JobConditionCode> JobConditionCodes
		{
			get
			{
				if (_JobConditionCodes == null) _JobConditionCodes = Run(ctx => new CodeService(ctx).GetJobConditionCodes().ToList());
				return _JobConditionCodes;
			}
		}

		/// <summary>
		/// The statuses of the budget message type.
		/// </summary>
		public List<MessageStatus> BudgetMessageStatuses
		{
			get
			{
				if (_BudgetMessageStatuses == null) _BudgetMessageStatuses = Run(ctx => new CodeService(ctx).GetMessageStatuses().Where(s => s.MessageTypeCode == BudgetMessage.MessageType).ToList());
				return _BudgetMessageStatuses;
			}
		}

		public List<PriorityCode> GetPriorityForWorkOrders()
		{
			return Run(ctx => new CodeService(ctx).GetPriorityForWorkOrders().ToList());
		}

		public List<PriorityCode> GetPriorityForCategory(string category)
		{
			return Run(ctx => new CodeService(ctx).GetPriorityForCategory(category).ToList());
		}

		public List<EvaluationCheckListConfig> GetEvaluationCheckListConfigs()
		{
			return Run(ctx => new CodeService(ctx).GetEvaluationCheckListConfig().ToList());
		}

		public List<EvaluationCheckListConfig> UpdateEvaluationCheckListConfigItem(List<EvaluationCheckListConfig> items)
		{
			return Run(ctx => new CodeService(ctx).SaveEvaluationCheckListConfig(items).ToList());
		}

		public void DeleteEvaluationCheckListConfigItem(int id)
		{
			Run(ctx => new CodeService(ctx).DeleteEvaluationCheckListConfig(id));
		}

		/// <summary>
		/// Saves the added and modified message categories (StateText "Added"/"Modified") and
		/// gives all categories back; the cached list is read anew on next use.
		/// </summary>
		public List<MessageCategory> UpdateMessageCategoryItems(List<MessageCategory> items)
		{
			_MessageCategories = null;
			return Run(ctx => new CodeService(ctx).SaveMessageCategory(items).ToList());
		}

		public void DeleteMessageCategoryItem(string code)
		{
			_MessageCategories = null;
			Run(ctx => new CodeService(ctx).DeleteMessageCategory(code));
		}

		/// <summary>
		/// Saves the added and modified maturity codes (StateText "Added"/"Modified") and gives all
		/// codes back; the cached list is read anew on next use.
		/// </summary>
		public List<MaturityCode> UpdateMaturityCodeItems(List<MaturityCode> items)
		{
			_MaturityCodes = null;
			return Run(ctx => new CodeService(ctx).SaveMaturityCode(items).ToList());
		}

		public void DeleteMaturityCodeItem(string code)
		{
			_MaturityCodes = null;
			Run(ctx => new CodeService(ctx).DeleteMaturityCode(code));
		}

		#endregion

		#region Personer og utstyr

		public Person GetPerson(string personCode)
		{
			return Run(ctx => new PersonService(ctx).GetPerson(personCode));
		}

		public string GetLeader(string personCode)
		{
			return Run(ctx => new PersonService(ctx).GetLeader(personCode));
		}

		public string GetDepartmentLeader(string departmentCode)
		{
			return Run(ctx => new CodeService(ctx).GetDepartmentLeader(departmentCode));
		}

		public Equipment GetEquipmentWithId(int id)
		{
			return Run(ctx => new EquipmentService(ctx).GetEquipmentWithId(id));
		}

		#endregion

		#region Meldinger

		public T GetMessage<T>(int id) where T : MessageBase
		{
			return Run(ctx => ctx.Messages.OfType<T>().Include(m => m.Equipment).Include(m => m.MessageStatus).FirstOrDefault(m => m.Id == id));
		}

		public BudgetMessageWithResources GetMessageWithResources(int id)
		{
			return Run(ctx => ConvertMessage<BudgetMessageWithResources>(BudgetMessagesWithResources(ctx).FirstOrDefault(m => m.Id == id)));
		}

		/// <summary>
		/// All budget messages but drafts, with their resources.
		/// </summary>
		public List<BudgetMessageWithResources> GetAllBudgetMessagesWithResources()
		{
			return Run(ctx => BudgetMessagesWithResources(ctx).Where(m => m.StatusCode != "D").ToList()
				.Select(m => ConvertMessage<BudgetMessageWithResources>(m)).ToList());
		}

		public List<BudgetMessageWithResources> GetObjectBudgetMessages(int objid)
		{
			return Run(ctx =>
			{
				var ids = new MessageService(ctx).GetObjectMessages(objid).OfType<BudgetMessage>().Select(m => m.Id).ToList();
				return BudgetMessagesWithResources(ctx).Where(m => ids.Contains(m.Id)).ToList()
					.Select(m => ConvertMessage<BudgetMessageWithResources>(m)).ToList();
			});
		}

		public List<MaintenanceMessage> GetObjectsMaintenanceNotificationMessages(int objid)
		{
			return Run(ctx => new MessageService(ctx).GetObjectMessages(objid).OfType<MaintenanceMessage>().ToList());
		}

		public List<OperationMessage> GetObjectsOperationMessages(int objid)
		{
			return Run(ctx => new MessageService(ctx).GetObjectMessages(objid).OfType<OperationMessage>().ToList());
		}

		public List<MaintenanceMessage> GetAllMaintenanceMessages()
		{
			return Run(ctx => new MessageService(ctx).GetAllMessages().OfType<MaintenanceMessage>().ToList());
		}

		/// <summary>
		/// The operation messages, as the base type the overview lists them under.
		/// </summary>
		public List<MessageBase> GetAllOperationMessages()
		{
			return Run(ctx => new MessageService(ctx).GetAllMessages().OfType<OperationMessage>().ToList<MessageBase>());
		}

		public BudgetMessage UpdateBudgetMessage(BudgetMessage message, bool statusIsModified)
		{
			BudgetMessage stored = ToBudgetMessage(message);
			return Run(ctx => new MessageService(ctx).UpdateBudgetMessage(stored, statusIsModified));
		}

		public BudgetMessageWithResources UpdateBudgetMessageWithResources(BudgetMessageWithResources message)
		{
			return UpdateBudgetMessageWithResources(message, false);
		}

		/// <summary>
		/// Saves the message with its resources and gives it back as stored.
		/// </summary>
		public BudgetMessageWithResources UpdateBudgetMessageWithResources(BudgetMessageWithResources message, bool statusIsModified)
		{
			UpdateBudgetMessage(message, statusIsModified);
			return GetMessageWithResources(message.Id);
		}

		public OperationMessage UpdateOperationMessage(OperationMessage message)
		{
			return Run(ctx => new MessageService(ctx).UpdateOperationMessage(message));
		}

		public MaintenanceMessage UpdateMaintenanceMessage(MaintenanceMessage message)
		{
			return Run(ctx => new MessageService(ctx).UpdateMessage(message));
		}

		public OperationMessage CreateOperationMessage(OperationMessage message)
		{
			return Run(ctx => new MessageService(ctx).CreateOperationMessage(message));
		}

		/// <summary>
		/// Drops unsaved changes: the message is read again as stored.
		/// </summary>
		public BudgetMessageWithResources ResetToOriginalValues(BudgetMessageWithResources message)
		{
			return GetMessageWithResources(message.Id);
		}

		public BudgetMessageWithResources ResetToOriginalValuesWithResources(int id)
		{
			return GetMessageWithResources(id);
		}

		public OperationMessage ResetOperationMessageToOriginalValues(int id)
		{
			return GetMessage<OperationMessage>(id);
		}

		/// <summary>
		/// Creates a new draft budget message with the source's contents for another equipment
		/// object. Resources, attachments, links and history stay with the source.
		/// </summary>
		public BudgetMessage DuplicateBudgetMessage(BudgetMessage source, int equipmentId)
		{
			BudgetMessage copy = ConvertMessage<BudgetMessage>(source);
			return Run(ctx =>
			{
				MessageService service = new MessageService(ctx);
				BudgetMessage created = service.CreateBudgetMessage();
				copy.Id = created.Id;
				copy.StatusCode = created.StatusCode;
				copy.CreatedBy = created.CreatedBy;
				copy.CreatedDate = created.CreatedDate;
				copy.EquipmentId = equipmentId;
				copy.Equipment = null;
				copy.MessageStatus = null;
				copy.ResourceEstimates = null;
				copy.ResourceAllocations = null;
				copy.DepartmentResourceEstimates = null;
				copy.EvalutationCheckListItems = null;
				copy.Attachments = new List<MessageAttachment>();
				copy.AssociatedOrders = null;
				copy.AssociatedJobSpecifications = null;
				copy.StatusHistory = null;
				ctx.Entry(created).State = EntityState.Detached;
				return service.UpdateBudgetMessage(copy, false);
			});
		}

		public MessageStatusLog CreateStatusLogItem(int messageId)
		{
			return Run(ctx => new MessageService(ctx).CreateStatusLogItem(messageId));
		}

		#endregion

		#region Koblinger

		public List<MessageOrder> GetAssociatedOrders(int messageId)
		{
			return Run(ctx => new MessageService(ctx).GetAssociatedOrders(messageId).ToList());
		}

		public List<MessageDefect> GetAssociatedDefects(int messageId)
		{
			return Run(ctx => new MessageService(ctx).GetAssociatedDefects(messageId).ToList());
		}

		public List<MessageJobSpecification> GetAssociatedJobSpecifications(int messageId)
		{
			return Run(ctx => new MessageService(ctx).GetAssociatedJobSpecifications(messageId).ToList());
		}

		public Order UpdateOrderData(Order order)
		{
			return Run(ctx => new MessageService(ctx).UpdateOrderData(order));
		}

		public MessageOrder SaveOrder(string messageId, string orderId)
		{
			return Run(ctx => new MessageService(ctx).SaveOrder(Convert.ToInt32(messageId), Convert.ToInt32(orderId)));
		}

		public MessageJobSpecification SaveJobSpecificationRelation(string messageId, string jobSpecificationId)
		{
			return Run(ctx => new MessageService(ctx).SaveJobSpecification(Convert.ToInt32(messageId), Convert.ToInt32(jobSpecificationId)));
		}

		public MessageDefect SaveDefectRelation(string messageId, string defectId)
		{
			return Run(ctx => new MessageService(ctx).SaveMessageDefect(new MessageDefect { MessageId = Convert.ToInt32(messageId), DefectId = Convert.ToInt32(defectId) }));
		}

		public DocumentMetadata GetDocumentOrImage(int id)
		{
			return Run(ctx => new MessageService(ctx).GetDocumentOrImage(id));
		}

		public MessageAttachment SaveAttachmentForDocumentInDatabase(int messageId, int documentId)
		{
			return Run(ctx => new MessageService(ctx).SaveAttachmentForDocumentInDatabase(messageId, documentId));
		}

		/// <summary>
		/// Deletes the link between a message and a document or image; the document stays.
		/// </summary>
		public void DeleteAttachment(int messageId, int attachmentId)
		{
			Run(ctx => new MessageService(ctx).DeleteAttachment(messageId, attachmentId));
		}

		public void DeleteResourceEstimate(int id)
		{
			Run(ctx => new ResourceService(ctx).DeleteResourceEstimate(id));
		}

		public void DeleteDepartmentResourceEstimate(int id)
		{
			Run(ctx => new ResourceService(ctx).DeleteDepartmentResourceEstimate(id));
		}

		#endregion

		#region E-post

		/// <summary>
		/// Tells the evaluation responsible of the message that the evaluation is theirs.
		/// </summary>
		public void SendEmailEvaluationResponsibleSetForMessage(int messageId)
		{
			BudgetMessage message = GetMessage<BudgetMessage>(messageId);
			if (message == null) return;
			SendEmail(message.EvaluationResponsibleCode, "Budsjettmelding " + message.Id + " til vurdering", message);
		}

		/// <summary>
		/// Tells the leader of the receiving department that the message is recommended.
		/// </summary>
		public void SendEmailRecommendedMessage(int messageId)
		{
			BudgetMessage message = GetMessage<BudgetMessage>(messageId);
			if (message == null) return;
			SendEmail(GetDepartmentLeader(message.ToDepartment), "Budsjettmelding " + message.Id + " er anbefalt", message);
		}

		private void SendEmail(string personCode, string subject, BudgetMessage message)
		{
			Person person = string.IsNullOrEmpty(personCode) ? null : GetPerson(personCode);
			//Uten mottakeradresse sendes ingenting
			if (person == null || string.IsNullOrEmpty(person.Email) || person.Email.IndexOf("@") <= 0) return;

			using (MailMessage mail = new MailMessage())
			using (SmtpClient client = new SmtpClient(NordeNia.cStartData.SMTPHost))
			{
				int port;
				if (int.TryParse(NordeNia.cStartData.SMTPPort, out port)) client.Port = port;
				client.UseDefaultCredentials = NordeNia.cStartData.SMTPUseDefaultCredentials == "true";
				string from = parameters.MyPersonCode == null ? null : GetPerson(parameters.MyPersonCode)?.Email;
				mail.From = new MailAddress(string.IsNullOrEmpty(from) ? person.Email : from);
				mail.To.Add(new MailAddress(person.Email, person.Name));
				mail.Subject = subject;
				mail.Body = subject + ": " + message.Name + Environment.NewLine + message.Description;
				client.Send(mail);
			}
		}

		#endregion
	}
}
