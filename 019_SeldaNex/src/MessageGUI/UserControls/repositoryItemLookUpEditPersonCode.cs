/*
 * Sets up a grid lookup editor for persons, showing PersonCode and Name columns, displaying the
 * Name and storing the PersonCode. The list holds the active persons sorted by name. The static
 * helpers return active persons filtered by department or by personnel category.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using CommonLibraries.DatabaseManager;
using DatabaseManager.Models;
using DevExpress.XtraEditors.Repository;
using MessageDataManagement;
using DatabaseManager.Models;

namespace SeldaNex.MessageGUI.UserControls
{
	public class repositoryItemLookUpEditPersonCode : RepositoryItemLookUpEdit
	{
		public repositoryItemLookUpEditPersonCode(string thisPerson)
		{
			this.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PersonCode", "", 50, FormatType.None, "", true, HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "", 150, FormatType.None, "", true, HorzAlignment.Near)});


			Person p = null;
			// The database is queried only when a person code is given and that code is not among
			// the active persons, which is the case for an inactive person on an existing record.
			if (thisPerson != null && MessageDataManagement.MessageDatabaseHandler.Instance.ActivePersons.Any(x => x.PersonCode == thisPerson) == false )
			{
				p = MessageDataManagement.MessageDatabaseHandler.Instance.GetPerson(thisPerson);
			}
			// If GetPerson finds nothing, p stays null and the editor falls back to the plain
			// active list.
			if (p != null)
			{
				var list = MessageDataManagement.MessageDatabaseHandler.Instance.ActivePersons.OrderBy(x => x.Name).ToList();
				// The extra person is appended after sorting, so it appears last rather than in
				// name order.
				list.Add(p);
				DataSource = list;
			}
			else
			{
				DataSource = MessageDataManagement.MessageDatabaseHandler.Instance.ActivePersons.OrderBy(x => x.Name);
			}

			DisplayMember = "Name";
			NullText = "";
			ValueMember = "PersonCode";
		}

		/// <summary>
		/// Builds a new list of active persons whose Department equals the given code, ordered by
		/// Name. The list is empty when no person matches.
		/// </summary>
		public static List<Person> GetPersonsByDepartmentCode(string departmentCode)
		{
			var lst = (from n in MessageDataManagement.MessageDatabaseHandler.Instance.ActivePersons
					   where n.Department == departmentCode
					   orderby n.Name
					   select n).ToList();

			return lst;
		}

		/// <summary>
		/// Works like the department helper but filters on PersonelCategoryCode, returning a new
		/// list ordered by Name that is empty when no person matches.
		/// </summary>
		public static List<Person> GetPersonsByPersonelCategoryCode(string personellCategoryCode)
		{
			var lst = (from n in MessageDataManagement.MessageDatabaseHandler.Instance.ActivePersons
					   where n.PersonelCategoryCode == personellCategoryCode
					   orderby n.Name
					   select n).ToList();
			return lst;
		}


	}
}
