using DatabaseManager.Models;
using NordeNia;
using System;
using System.Linq;
using System.Reflection;

namespace MessageDataManagement.Models
{
	/// <summary>
	/// Uses the Description property whose name ends with the current language suffix, ignoring
	/// case, and falls back to DescriptionNo when none is found or its value is null.
	/// </summary>
	public class DefectStatusWithTranslation : DefectStatus
	{ 
		public string Description
		{
			get
			{
				var suffix = cStartData.LangSuffix;
				//hvis prop "Description" finnes angitt språk, bruk denne som verdi ellers benytt base-klassens verdi
				var property = typeof(DefectStatusWithTranslation).GetProperties().FirstOrDefault(p => p.Name.StartsWith("Description") && p.Name.EndsWith(suffix, StringComparison.InvariantCultureIgnoreCase));
				var value = property?.GetValue(this);
				if (value == null)
					value = DescriptionNo;
				return value.ToString();
			}
		}
	}
}
