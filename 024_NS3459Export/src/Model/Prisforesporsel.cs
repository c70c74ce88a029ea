/*
 * Builds an NS 3459 price request from the tasks loaded by the current ExportDatabaseHandler.
 * Poster turns tasks into Post objects, either one per task or one per run of equal keys with
 * summed quantities. PostNrPlaner wraps the level codes and names. NSPrisChoice then copies the
 * ID, name, currency, post-number plan and posts into the library's Nst objects. Each of these is
 * built once and cached, so CreateOnlySummeries and both level tables must be set before the first
 * read.
 */
using Welralio.ByggOffice.NS3459.v2012Lib.ns3459;
using LiquidTechnologies.Runtime.Net40;
using System;
using System.Collections;
using System.Collections.Generic;
using NS3459Export.Database;

namespace NS3459Export.Model
{
	public class Prisforesporsel
	{
		private Generelt _Oversikt;
		private List<Post> _Poster = null; // posts generated
		private PostNrPlan _PostNrPlaner;
		private NstPrisforesporsel_Choice _NSPrisChoice;

		#region Properties
		public Generelt Oversikt
		{
			get
			{
				if (_Oversikt == null)
				{
					// Built from InfoText on the first read; setting InfoText later does not
					// change it.
					_Oversikt = new Generelt(this.InfoText);
				}
				return _Oversikt;
			}
		}
		public string InfoText { get; set; }
		public string ID { get; set; }
		public string Navn { get; set; }
		public string Beskrivelse { get; set; }
		public string Valuta { get; set; }
		public List<Model.Egenskap> Egenskaper { get; set; }
		public bool CreateOnlySummeries { get; set; }

		/// <summary>
		/// CreateOnlySummeries chooses the generator only on the first read.
		/// </summary>
		public List<Post> Poster
		{
			get
			{
				if (_Poster == null)
				{
					if (this.CreateOnlySummeries)
						_Poster = GenerateSummaryPoster();
					else
						_Poster = GeneratePoster();
				}
				return _Poster;
			}
		}
		public Hashtable PostnrPlanLevelCodes { get; set; }
		public Hashtable PostnrPlanLevelNames { get; set; }
		public PostNrPlan PostNrPlaner
		{
			get
			{
				if (_PostNrPlaner == null)
				{
					_PostNrPlaner = new PostNrPlan(PostnrPlanLevelCodes, PostnrPlanLevelNames);
				}
				return _PostNrPlaner;
			}
		}
		public NstPrisforesporsel_Choice NSPrisChoice
		{
			get
			{
				// Built once. MakeNSObject reads PostNrPlaner and Poster, so it also builds them
				// if they do not exist yet.
				if (this._NSPrisChoice == null)
					MakeNSObject();
				return this._NSPrisChoice;
			}
		}
		#endregion

		#region HelpFunctions
		/// <summary>
		/// Merges consecutive tasks that share the key of code, PostNrPath and MatriseValgKode, so
		/// only neighbours in ParkTasks order are merged. For example, keys X, X, Y with quantities
		/// 2, 3 and 4 give two posts, numbered 1 and 2, with Mengde 5 and 4. The Post built for the
		/// second X is discarded.
		/// </summary>
		public List<Post> GenerateSummaryPoster()
		{
			int i = 1;
			List<Post> posts = new List<Post>();
			string lastChoice = "";
			Post lastPost = null;
			decimal sum = 0;
			Hashtable KategoriSifferKoder = new Hashtable();
			foreach (ParkTask task in ExportDatabaseHandler.CurrentExportDataBaseHandler.ParkTasks)
			{
				// i rises only when a new post is added, so a task in a merged run gets the number
				// of its run. KategoriSifferKoder is shared across all tasks.
				task.CreatePostNrDeler(i, this.PostnrPlanLevelCodes, KategoriSifferKoder);
				// Falls back to JobCode when the task has no complete code.
				string complessCode = string.IsNullOrEmpty(task.TaskCodeComplete) ? task.JobCode : task.TaskCodeComplete;
				Post post = new Post(i, task, complessCode, true);
				string checkString = complessCode + task.PostNrPath + post.MatriseValgKode;
				if (checkString != lastChoice)
				{
					if (lastPost != null)
					{
						// The previous post receives the total of its run before the running sum
						// restarts.
						lastPost.PrisInfoForPost.Mengde = sum;
						sum = 0;
					}
					posts.Add(post);
					i++;
					lastPost = post;
				}
				// Added after the check, so the first task of a new run starts the new sum.
				sum += post.PrisInfoForPost.Mengde;
				lastChoice = checkString;
			}
			// Closes the last run. With no tasks, lastPost stays null and the list is empty.
			if (lastPost != null)
			{
				lastPost.PrisInfoForPost.Mengde = sum;
			}
			
			return posts;
		}

		/// <summary>
		/// Creates one post per task, numbered from 1 in ParkTasks order.
		/// </summary>
		public List<Post> GeneratePoster()
		{
			int i = 1;
			List<Post> posts = new List<Post>();
			Hashtable KategoriSifferKoder = new Hashtable();
			foreach (ParkTask task in ExportDatabaseHandler.CurrentExportDataBaseHandler.ParkTasks)
			{
				task.CreatePostNrDeler(i, this.PostnrPlanLevelCodes, KategoriSifferKoder);
				string complessCode = string.IsNullOrEmpty(task.TaskCodeComplete) ? task.JobCode : task.TaskCodeComplete;
				Post post = new Post(i, task, complessCode);
				posts.Add(post);
				i++;
			}
			return posts;
		}
		#endregion

		public Prisforesporsel()
		{
			Beskrivelse = "Prisforespørsel for GARDETO Park";
			// Each instance gets a new Guid as its request ID.
			ID = Guid.NewGuid().ToString();
			Navn = "GARDETO Park";
			Valuta = "NOK";
			CreateOnlySummeries = false;
		}

		#region necessary repository functions
		private void MakeNSObject()
		{
			_NSPrisChoice = new NstPrisforesporsel_Choice();

			NstProsjektNSPrisforesporsel prisForesp = new NstProsjektNSPrisforesporsel();
			prisForesp.ID = this.ID;
			prisForesp.Navn = this.Navn;
			prisForesp.Valuta = this.Valuta;

			NstPostnrplan nsPostPlan = new NstPostnrplan();
			// Any Struktur other than "Hierarkisk" is written as Flat.
			nsPostPlan.Struktur = this.PostNrPlaner.Struktur == "Hierarkisk" ? Enumerations.NseStruktur.Hierarkisk : Enumerations.NseStruktur.Flat;

			NstPostnrdelTypeListe nstPostnrdelTypeListe = new NstPostnrdelTypeListe();
			foreach (PostNrDelType ndp in this.PostNrPlaner.PostNrDelTyper)
			{
				NstPostnrdelType nstPostnrdelType = new NstPostnrdelType();
				nstPostnrdelType.MaksLengde = ndp.Makslengde;
				nstPostnrdelType.MinLengde = ndp.MinLengde;
				nstPostnrdelType.Navn = ndp.Navn;
				nstPostnrdelType.Numerisk = ndp.Numerisk;
				nstPostnrdelType.SkilletegnBak = ndp.SkilletegnBak;
				nstPostnrdelType.SkilletegnForan = ndp.SkilletegnForan;
				nstPostnrdelType.Type = HelpFunctions.TranslateType(ndp.Type);
				nstPostnrdelType.UlovligeTegn = ndp.UlovligeTegn;
				nstPostnrdelTypeListe.PostnrdelType.Add(nstPostnrdelType);
			}
			nsPostPlan.PostnrdelTyper = nstPostnrdelTypeListe;

			NstPostnrdelKodeListe nstPostnrdelKodeListe = new NstPostnrdelKodeListe();
			foreach (PostNrDelKode ndpk in this.PostNrPlaner.PostNrDelKoder)
			{
				nstPostnrdelKodeListe.PostnrdelKode.Add(GetPostCodes(ndpk));
			}
			nsPostPlan.PostnrdelKoder = nstPostnrdelKodeListe;

			NstInnholdNSPrisforesporsel nstInnholdNSPrisforesporsel = new NstInnholdNSPrisforesporsel();
			foreach (Post post in this.Poster)
			{
				nstInnholdNSPrisforesporsel.Post.Add(post.NSPost);
			}

			prisForesp.Poster = nstInnholdNSPrisforesporsel;
			prisForesp.Postnrplan = nsPostPlan;

			_NSPrisChoice.ProsjektNS = prisForesp;
		}

		/// <summary>
		/// Copies a code and, recursively, its TilhorendeKoder into nested lists. A null child list
		/// leaves PostnrdelKoder unset, while an empty one gives an empty list.
		/// </summary>
		private static NstPostnrdelKode GetPostCodes(PostNrDelKode pdk)
		{
			NstPostnrdelKode nstPostnrdelKode = new NstPostnrdelKode();
			nstPostnrdelKode.AlminneligDel = pdk.AlminneligDel;
			nstPostnrdelKode.Beskrivelse = pdk.Beskrivelse;
			nstPostnrdelKode.Kode = pdk.Kode;
			nstPostnrdelKode.Navn = pdk.Navn;
			nstPostnrdelKode.Type = HelpFunctions.TranslateType(pdk.Type);
			if (pdk.TilhorendeKoder != null)
			{
				NstPostnrdelKodeListe nstPostnrdelKodeListe = new NstPostnrdelKodeListe();
				foreach (PostNrDelKode ndp in pdk.TilhorendeKoder)
				{
					nstPostnrdelKodeListe.PostnrdelKode.Add(GetPostCodes(ndp));
				}
				nstPostnrdelKode.PostnrdelKoder = nstPostnrdelKodeListe;
			}
			return nstPostnrdelKode;
		}
		#endregion
	}
}
