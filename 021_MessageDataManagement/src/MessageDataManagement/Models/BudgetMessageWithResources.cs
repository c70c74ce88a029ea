using DatabaseManager.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace MessageDataManagement.Models
{
	/// <summary>
	/// A budget message extended with equipment codes, per-month hour fields and checks of the
	/// allocations against the optimal month window.
	/// </summary>
	public class BudgetMessageWithResources : BudgetMessage
	{

		/// <summary>
		/// Filled once by ValidMonths and then kept; later changes to the optimal start or
		/// completion month are not picked up.
		/// </summary>
		List<int> validMonths = null;

		string projectName = null;

		[JsonIgnore]
		public Equipment BudgetEquipment
		{
			get
			{
				// An EquipmentId of 0 means no equipment, so no lookup is made and the level codes
				// and name fall back to empty text.
				if (this.Equipment == null && EquipmentId != 0)
				{
					this.Equipment = MessageDatabaseHandler.Instance.GetEquipmentWithId( EquipmentId);
				}
				return this.Equipment;
			}
		}

		[JsonIgnore]
		public string Level1Code
		{
			get
			{
				return BudgetEquipment != null ? BudgetEquipment.K1 : "";
			}
		}

		[JsonIgnore]
		public string Level2Code
		{
			get
			{
				return BudgetEquipment != null ? BudgetEquipment.K2 : "";
			}
		}

		[JsonIgnore]
		public string Level3Code
		{
			get
			{
				return BudgetEquipment != null ? BudgetEquipment.K3 : "";
			}
		}

		[JsonIgnore]
		public string Level4Code
		{
			get
			{
				return BudgetEquipment != null ? BudgetEquipment.K4 : "";
			}
		}

		[JsonIgnore]
		public string Level5Code
		{
			get
			{
				return BudgetEquipment != null ? BudgetEquipment.K5 : "";
			}
		}

		[JsonIgnore]
		public string Level6Code
		{
			get
			{
				return BudgetEquipment != null ? BudgetEquipment.K6 : "";
			}
		}

		[JsonIgnore]
		public string Level7Code
		{
			get
			{
				return BudgetEquipment != null ? BudgetEquipment.K7 : "";
			}
		}

		[JsonIgnore]
		public string Level8Code
		{
			get
			{
				return BudgetEquipment != null ? BudgetEquipment.K8 : "";
			}
		}

		[JsonIgnore]
		public string Level9Code
		{
			get
			{
				return BudgetEquipment != null ? BudgetEquipment.K9 : "";
			}
		}

		[JsonIgnore]
		public string Level10Code
		{
			get
			{
				return BudgetEquipment != null ? BudgetEquipment.K10 : "";
			}
		}

		[JsonIgnore]
		public string EquipmentName
		{
			get
			{
				return BudgetEquipment != null ? BudgetEquipment.Name : "";
			}
		}

		/// <summary>
		/// Valid when there are no allocations or they sum to zero. Otherwise the window must have
		/// months, the rounded allocation and estimate totals must match, and every nonzero
		/// allocation must lie inside the window.
		/// </summary>
		[JsonIgnore]
		public bool HoursAllocationValid
		{
			get
			{
				//Sjekker om ressursene i KPFordeling alle er innenfor gyldige måneder og stemmer med estimert innsats.

				if (ResourceAllocations != null && ResourceAllocations.Count > 0)
				{
					if (ResourceAllocations.Sum(a => a.Hours) == 0)
					{
						return true;
					}

					if (this.ValidMonths().Count > 0)
					{
						// Rounding allows small fractions: allocations of 10.4 and 20.3 (30.7)
						// match an estimate of 30.6, since both round to 31.
						if ( Math.Round( ResourceAllocations.Sum(r => r.Hours)) ==  Math.Round(ResourceEstimates.Sum(r => r.EstimatedHours)))
						{
							foreach (ResourceAllocation item in ResourceAllocations)
							{
								if (item.Hours != 0 && !this.ValidMonths().Contains(item.Month))
								{
									return false;
								}
							}
							return true;
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
				else
				{
					return true;
				}



			}
		}

		//Returnerer en liste med heltall slik at bruker vet fra og med hvilke måneder den totale innsatsen skal fordeles på.
		public List<int> ValidMonths()
		{
			//initialiserer validmonths til tom liste

			if (validMonths == null)
			{
				// Both months must be nonzero, otherwise the list stays empty and
				// DisperseHoursToMonths leaves the allocations untouched.
				validMonths = new List<int>();


				//sjekker om timestart og timecompletion har gyldige verdier, hvis ikke returnerers vannlig tom liste.
				if (OptimalStartMonth.GetValueOrDefault() != 0 && OptimalCompletionMonth.GetValueOrDefault() != 0)
				{

					//hvis start > slutt finnes det 2 sett med gyldige månedsverdier
					if (OptimalStartMonth > OptimalCompletionMonth)
					{
						//igjennomgår 1.sett 
						for (int i = OptimalStartMonth.GetValueOrDefault(); i <= OptimalStartMonth.GetValueOrDefault() + (12 - OptimalStartMonth.GetValueOrDefault()) + OptimalCompletionMonth.GetValueOrDefault(); i++)
						{

							//trekk fra 12, hvis i er større enn 12 (antall månder i et år)
							if (i <= 12)
							{
								// The loop bound works out to 12 plus the completion month, so
								// start 10 and completion 2 runs i from 10 to 14 and yields 10,
								// 11, 12, 1, 2.
								validMonths.Add(i);
							}
							else
							{
								validMonths.Add(i - 12);
							}
						}
					}
					//Hvis ikke, finnes det ett sett med gyldige månedsverdier og her sjekkes om det finnes verdier.
					else
					{
						//igjennomgå sett med verdier
						for (int i = OptimalStartMonth.GetValueOrDefault(); i <= (OptimalCompletionMonth ?? 0 - OptimalStartMonth + 1); i++)
						{
							// The ?? binds loosest, so the bound is the completion month itself:
							// start 3 and completion 5 yield 3, 4, 5, and equal months yield one
							// month.
							validMonths.Add(i);
						}
					}
				}
			}

			//returner liste med intvalues eller ingen hvis noe gikk galt i dataverdiene. 
			return validMonths;
		}

		[JsonIgnore]
		public double SumInternalHours
		{
			get
			{
				if (ResourceEstimates != null && ResourceEstimates.Count > 0)
					return (from r in ResourceEstimates
							select r.EstimatedHours).Sum();
				else
					return 0;
			}
		}

		#region skjemafelter

		//Henter ut antall timer for hver måned eller setter verdi for hver måned
		[JsonIgnore]
		public double HoursJanuary { get { return GetHoursForMonth(1); } set { SetHoursForMonth(1, value); } }

		[JsonIgnore]
		public double HoursFebruary { get { return GetHoursForMonth(2); } set { SetHoursForMonth(2, value); } }
		[JsonIgnore]
		public double HoursMarch { get { return GetHoursForMonth(3); } set { SetHoursForMonth(3, value); } }
		[JsonIgnore]
		public double HoursApril { get { return GetHoursForMonth(4); } set { SetHoursForMonth(4, value); } }
		[JsonIgnore]
		public double HoursMay { get { return GetHoursForMonth(5); } set { SetHoursForMonth(5, value); } }
		[JsonIgnore]
		public double HoursJune { get { return GetHoursForMonth(6); } set { SetHoursForMonth(6, value); } }
		[JsonIgnore]
		public double HoursJuly { get { return GetHoursForMonth(7); } set { SetHoursForMonth(7, value); } }
		[JsonIgnore]
		public double HoursAugust { get { return GetHoursForMonth(8); } set { SetHoursForMonth(8, value); } }
		[JsonIgnore]
		public double HoursSeptember { get { return GetHoursForMonth(9); } set { SetHoursForMonth(9, value); } }
		[JsonIgnore]
		public double HoursOctober { get { return GetHoursForMonth(10); } set { SetHoursForMonth(10, value); } }
		[JsonIgnore]
		public double HoursNovember { get { return GetHoursForMonth(11); } set { SetHoursForMonth(11, value); } }
		[JsonIgnore]
		public double HoursDecember { get { return GetHoursForMonth(12); } set { SetHoursForMonth(12, value); } }


		//Henter antall timer for en gitt måned
		private double GetHoursForMonth(int month)
		{
			// Only the first allocation for the month is read, and its year is not compared.
			if (ResourceAllocations != null && ResourceAllocations.Any(a => a.Month == month))
			{
				return ResourceAllocations.Where(a => a.Month == month).ToList().FirstOrDefault().Hours;
			}
			else
			{
				return 0;
			}
		}

		//Setter en verdi gitt en måned
		private void SetHoursForMonth(int month, double value)
		{
			if (ResourceAllocations == null)
			{
				// Any set call on a message without allocations creates the list, so even setting
				// 0 adds an entry.
				ResourceAllocations = new List<ResourceAllocation>();
			}
			if (ResourceAllocations != null)
			{

				if (ResourceAllocations.Any(a => a.Month == month))
				{
					// Only the first matching allocation is updated, and only when the value
					// differs, so re-entering the same hours keeps its state text.
					if (ResourceAllocations.Where(a => a.Month == month).ToList().FirstOrDefault().Hours != value)
					{
						ResourceAllocations.Where(a => a.Month == month).ToList().FirstOrDefault().Hours = value;
						ResourceAllocations.Where(a => a.Month == month).ToList().FirstOrDefault().StateText = "Modified";
					}
				}
				else
				{
					// A new entry takes the optimal completion year, or the current year when none
					// is set.
					ResourceAllocations.Add(new ResourceAllocation() { CreatedBy = "DRAVORIA", CreatedDate = DateTime.Now, MessageId = this.Id, Hours = value, Month = month, Year = this.OptimalCompletionYear == null ? DateTime.Now.Year : OptimalCompletionYear.GetValueOrDefault(), StateText = "Added" });
				}
			}
		}

		//fordeler den totale innsatsen på de gyldige månedene
		public void DisperseHoursToMonths()
		{

			// Without valid months nothing is changed.
			if (ValidMonths().Count > 0)
			{
				var totalHours = SumInternalHours;
				var totalValidMonths = ValidMonths().Count;
				// The total is split in whole hours, and the remainder goes to the first valid
				// month in calendar order: 100 hours over 3 months gives 34, 33, 33. For a window
				// of 10 to 2, January takes the remainder.
				var hoursPerMonth = Math.Truncate(totalHours / ValidMonths().Count);
				var theextrahours = totalHours - (hoursPerMonth * totalValidMonths);
				bool extrahourleftover = true;
				//igjennomgår alle månedene i året
				for (int i = 1; i <= 12; i++)
				{

					//sjekk om månenden er i validmonth
					if (ValidMonths().Contains(i))
					{
						//desperser og legg eventuelle rest timer i første gyldige måned
						if (extrahourleftover)
							SetHoursForMonth(i, hoursPerMonth + theextrahours);
						else
							SetHoursForMonth(i, hoursPerMonth);

						extrahourleftover = false;
					}

					//setter tom verdi på måneder som ikke er gyldige
					else
					{
						// Months outside the window are set to 0, which adds zero entries for
						// months that had none.
						SetHoursForMonth(i, 0);
					}

				}
			}
		}
		#endregion
		public string ProjectName
		{
			get
			{
				// A name is cached only once found; while none is found, the lookups repeat on
				// each read.
				if (projectName == null)
				{
					if (MessageDatabaseHandler.Instance.MessageCategories.Any(m => m.Code == MessageCategoryCode))
					{
						MessageCategory cat = MessageDatabaseHandler.Instance.MessageCategories.Where(m => m.Code == MessageCategoryCode).ToList().First();
						if (!string.IsNullOrEmpty(cat.ProjectCode))
						{
							if (MessageDatabaseHandler.Instance.ProjectCodes.Any(p => p.Code == cat.ProjectCode))
								projectName = MessageDatabaseHandler.Instance.ProjectCodes.Where(p => p.Code == cat.ProjectCode).ToList().First().Name;
						}
					}
				}
				return projectName;
			}
		}
	}
}
