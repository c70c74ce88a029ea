/*
 * Bridges TekOk component ids (Anleggsdeler.ID) and geometries in the GNIS map tables, so that map
 * operations can be called with a TekOk id. Nearly every public method first resolves the TekOk id
 * through GetGISIDFromTekOkID into a GIS id plus the table holding it. It then calls the inherited
 * WinMapConnection overload that takes that id and table. Reverse lookups go from GIS ids back to
 * TekOk ids over the OleDb source connection and yield 0 when that connection is not open. MarkAll
 * and the parameterless GetSelectedObjects walk every table in TekOkLink.GeografiTabeller in
 * order.
 */
using Gardeto.WinMap.EnergiTekok.Felles;
using Gardeto.WinMap.Felles.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace Gardeto.Nis.WinMapLink
{
    /// <summary>
///     Klasse for kobling mellom GeoMedia-prosjekt-analyse-tabeller for TekOk og Geomedia 
///     med assosierte geometrier og geometrielementer
/// </summary>
	public class TekOkWinMapConnection : WinMapConnection
	{

		/// <summary>
		/// Each Query constant pairs a GNIS geometry id with its Anleggsdeler id by joining through
		/// the matching NIS_TekOk*_Link table on OBJEKT_ID and GIS_ID.
		/// </summary>
		protected const string QueryKnutepunkt = "SELECT GNIS_Knutepunkt.ID, Anleggsdeler.ID " +
												 "FROM (Anleggsdeler INNER JOIN NIS_TekOkPunkt_Link ON Anleggsdeler.ID = NIS_TekOkPunkt_Link.OBJEKT_ID)" +
												 "INNER JOIN GNIS_Knutepunkt ON NIS_TekOkPunkt_Link.GIS_ID = GNIS_Knutepunkt.ID ";
		protected const string QuerySkare = "SELECT GNIS_Skare.ID, Anleggsdeler.ID  " +
											"FROM (Anleggsdeler INNER JOIN NIS_TekOkSkare_Link ON Anleggsdeler.ID = NIS_TekOkSkare_Link.Objekt_ID)  " + 
											"INNER JOIN GNIS_Skare ON NIS_TekOkSkare_Link.GIS_ID = GNIS_Skare.ID ";
		protected const string QueryTrase = "SELECT GNIS_Trase.ID, Anleggsdeler.ID " +
											"FROM (Anleggsdeler INNER JOIN NIS_TekOkTrase_Link ON Anleggsdeler.ID = NIS_TekOkTrase_Link.OBJEKT_ID) " +
											"INNER JOIN GNIS_Trase ON NIS_TekOkTrase_Link.GIS_ID = GNIS_Trase.ID ";
		protected const string QuerySnitt = "SELECT GNIS_Snitt.ID, Anleggsdeler.ID " +
											"FROM (Anleggsdeler INNER JOIN NIS_TekOkSnitt_Link ON Anleggsdeler.ID = NIS_TekOkSnitt_Link.OBJEKT_ID)  " +
											"INNER JOIN GNIS_Snitt ON NIS_TekOkSnitt_Link.GIS_ID = GNIS_Snitt.ID ";

		/// <summary>
		/// Template queries set in the constructor; the \G and \L tokens stand where the geometry
		/// table and link table names go in the joins above.
		/// </summary>
		protected string QueryGISID;
		protected string QueryTekOkID;

		/// <summary>
		/// Each Tabeller constant names a GNIS geometry table and its link table, separated by a
		/// backslash, in the same pairs the Query constants join.
		/// </summary>
		protected const string PunktTabeller = "GNIS_Knutepunkt\\NIS_TekOkPunkt_Link";
		protected const string SkareTabeller = "GNIS_Skare\\NIS_TekOkSkare_Link";
		protected const string TraseTabeller = "GNIS_Trase\\NIS_TekOkTrase_Link";
		protected const string SnittTabeller = "GNIS_Snitt\\NIS_TekOkSnitt_Link";


		/// <summary>
		///     Initialiserer parameterverdier
		/// </summary>
		public TekOkWinMapConnection()
		{
			QueryGISID = "SELECT \\G.ID FROM \\L INNER JOIN \\G ON \\L.GIS_ID = \\G.ID ";
			QueryTekOkID = "SELECT Anleggsdeler.ID FROM \\L INNER JOIN Anleggsdeler ON \\L.OBJEKT_ID = Anleggsdeler.ID ";
		}
		/// <summary>
		/// Results come back only through the ref parameters. Callers treat a negative gisid as not
		/// found. This lookup uses _sourceconnection, while the reverse lookups use
		/// _sourceoledbconnection.
		/// </summary>
		public void GetGISIDFromTekOkID(int anleggsdelerid, ref int gisid, ref string tablename)
		{
			Log("GetGISIDFromTekOkID(" + Conversions.ToString(anleggsdelerid) + ")");
			TekOkLink.GISIDFromAnleggsdelerID(this._sourceconnection, anleggsdelerid, ref gisid, ref tablename);
			Log("GetGISIDFromTekOkID retur GISID=" + Conversions.ToString(gisid) + ", Tabell=" + tablename);
		}
		public bool LinjeObjekt(int anleggsdeltyperid)
		{
			return TekOkLink.LinjeObjekt(anleggsdeltyperid);
		}
		public bool PunktObjekt(int anleggsdeltyperid)
		{
			return TekOkLink.PunktObjekt(anleggsdeltyperid);
		}
		/// <summary>
		/// Returns 0 without querying when the OleDb source connection is not open, so 0 also means
		/// no connection.
		/// </summary>
		protected int GetAnleggsdeltyperID(int id)
		{
			if (!this.SourceOleDbConnectionOpen())
			{
				return 0;
			}
			return TekOkLink.GetAnleggsdeltyperID(this._sourceoledbconnection, id);
		}
		/// <summary>
		/// Also yields 0 when the OleDb connection is closed. Callers such as GetSelectedObjects()
		/// treat only positive results as a match.
		/// </summary>
		public int GetTekOkIDFromGISID(int gisid, string gnistablename)
		{
			if (!this.SourceOleDbConnectionOpen())
			{
				return 0;
			}
			return TekOkLink.AnleggsdelerIDFromGISID(this._sourceoledbconnection,gnistablename,  gisid);
		}
		/// <summary>
		/// The output has one entry per input id, in the same order, with 0 where no TekOk id was
		/// found. The explicit enumerator and Dispose behave the same as a foreach loop.
		/// </summary>
		public List<int> GetTekOkIDFromGISID(List<int> gisidlist, string gnistablename)
		{
			List<int> tekokidlist = new List<int>();
			IEnumerator<int> enumeratorOfArrayList = null;
			try
			{
				enumeratorOfArrayList = gisidlist.GetEnumerator();
				while (enumeratorOfArrayList.MoveNext())
				{
					int gisid = enumeratorOfArrayList.Current;
					tekokidlist.Add(this.GetTekOkIDFromGISID(gisid, gnistablename));
				}
			}
			finally
			{
				if (enumeratorOfArrayList != null)
				{
					enumeratorOfArrayList.Dispose();
				}
			}
			return tekokidlist;
		}

		/// <summary>
		/// Reads the ID field of the selected features in one feature class and maps each to a
		/// TekOk id. Unmatched ids keep their slot as 0.
		/// </summary>
		public List<int> GetSelectedObjects(string featureclass)
		{
			List<int> gisidlist = this.GetSelectedObjects(featureclass, "ID");
			List<int> tekokidlist = this.GetTekOkIDFromGISID(gisidlist, featureclass);
			return tekokidlist;
		}
		/// <summary>
		/// A selected GIS id is tried against each geography table in order, and the first positive
		/// TekOk id wins. For example, if gisid 12 gives 0 in the first table and 345 in the
		/// second, 345 is added and no later table is tried. Ids found in no table add nothing, so
		/// the result can be shorter than the selection.
		/// </summary>
		public List<int> GetSelectedObjects()
		{
			IEnumerator<int> enumeratorOfArrayList = null;
			List<int> gisidlist = this.GetSelectedObjects(TekOkLink.GeografiTabeller, "ID");
			List<int> tekokidarraylist = new List<int>();
			try
			{
				enumeratorOfArrayList = gisidlist.GetEnumerator();
				while (enumeratorOfArrayList.MoveNext())
				{
					int gisid = enumeratorOfArrayList.Current;
					//for hver gis-id, finn tekok-idene tilsvarende de mulige tabellene
					string[] gids = TekOkLink.GeografiTabeller;
					int upperBound = gids.GetUpperBound(0);
					int index = 0;
					while (index <= upperBound)
					{
						string gnistablename = gids[index];
						int tekokid = GetTekOkIDFromGISID(gisid, gnistablename);
						if (tekokid > 0)
						{
							tekokidarraylist.Add(tekokid);
							break;
						}

					  index = index + 1;
					}
				}
			}
			finally
			{
				if (enumeratorOfArrayList != null)
				{
					enumeratorOfArrayList.Dispose();
				}
			}
			return tekokidarraylist;
		}
		/// <summary>
		/// Does nothing when no map view is attached. The centering flag passed to the base call is
		/// false.
		/// </summary>
		public void CenterObject(int anleggsdelerid)
		{
			int gisid;
			string gnistablename = "";
			gisid = 0;
			if (_mapview == null)
			{
				return;
			}
            GetGISIDFromTekOkID(anleggsdelerid, ref gisid, ref gnistablename);
            if (gisid >=0) CenterObject(true, gisid, gnistablename, "ID", false);
		}
		/// <summary>
		/// Centering, when asked for, is done before marking, and both use the same resolved id and
		/// table.
		/// </summary>
		public void MarkObject(int anleggsdelerid, bool blink, bool center)
		{
			int gisid;
			string tablename = "";
			gisid = 0;
			if (_mapview == null)
			{
				return;
			}
			GetGISIDFromTekOkID(anleggsdelerid, ref gisid, ref tablename);
            if (gisid >= 0)
            {
                if (center) CenterObject(true, gisid, tablename, "ID", false);
                MarkObject(true, gisid, tablename, "ID", blink);
            }
		}
		//marks all objects that were passed in
		//INPUT
		//int[] anleggsdelerid - the ID attribute of tekok anleggsdel to mark
		//				-1 not to mark = not existing top level id number - that way you can pass fewer objects to mark
		//bool blink - true if objects are to be blinking
		//bool center - if objects are to be centered in view
		public void MarkAll(int[] anleggsdelerids, bool blink, bool center)
		{
			// The single gisid variable is reused for every lookup in every pass.
			List<int> gisids;
			int gisid = 0;
			string layertablename;
			List<object> objectstomark = new List<object>();
			List<object> builtcollection;
			
			string[] gids = TekOkLink.GeografiTabeller;
			int gidsupperBound = gids.GetUpperBound(0);
			int gidsindex = 0;
			// Makes one pass per geography table and collects the ids resolved to that table. A
			// matched input entry is overwritten with -1 in the caller's array, so later passes
			// skip it. For example, with {10, -1, 20}, where 10 resolves to the first table and 20
			// to the second, pass one collects 10 and leaves {-1, -1, 20}, and pass two collects
			// 20. Ids that match no listed table are looked up again in every pass and are never
			// marked.
			while (gidsindex <= gidsupperBound)
			{
                layertablename = gids[gidsindex];
				gisids = new List<int>();
				int anleggsdelerrowupperBound = anleggsdelerids.GetUpperBound(0);
				int anleggsdelerrow;
				for (anleggsdelerrow = 0; anleggsdelerrow <= anleggsdelerrowupperBound; anleggsdelerrow++)
				{
					if (anleggsdelerids[anleggsdelerrow] >= 0)
					{
						// The lookup returns the table it found the id in. The id is gathered only
						// when that is this pass's table, which is the one used for GetGeometries below.
						string foundtablename = "";
						GetGISIDFromTekOkID(anleggsdelerids[anleggsdelerrow], ref gisid, ref foundtablename);
						if (gisid >= 0 && string.Equals(foundtablename, layertablename, StringComparison.OrdinalIgnoreCase))
						{
							gisids.Add(gisid);					
							anleggsdelerids[anleggsdelerrow] = -1;
						}
					}
				}
				if (gisids.Count > 0)
				{
					// Geometries are fetched once per table for all of its collected ids, not once
					// per id.
					builtcollection = GetGeometries(true, layertablename, "ID", gisids);
					if (builtcollection != null && builtcollection.Count > 0)
					{
						objectstomark.AddRange(builtcollection);
					}
					gisids.Clear();
				}

				gidsindex = gidsindex + 1;
			}

			// All collected geometries are marked in one call, so blinking and centering apply to
			// the whole set together.
			if (objectstomark.Count > 0) MarkGeometries(objectstomark, 1, blink, center);
		}
		/// <summary>
		///     Returnerer midtpunktet til anleggsdelen med tekok anleggsdelerid
		/// </summary>
		/// <param name="anleggsdelerid">tekok anleggsdelerid </param>
		/// <param name="centerx">x-koordinat til midtpunktet av anleggsdelen - returnerer </param>
		/// <param name="centery">y-koordinat til midtpunktet av anleggsdelen - returnerer </param>
		/// <returns>boolean </returns>

		public bool GetCenterPoint(int anleggsdelerid, ref double centerx, ref double centery)
		{
			int gisid;
			string tablename = "";
			gisid = 0;
			if (_mapview == null)
			{
				return false;
			}
			GetGISIDFromTekOkID(anleggsdelerid, ref gisid, ref tablename);
            if (gisid >= 0)
            {
                return GetCenterPoint(true, gisid, tablename, "ID", ref centerx, ref centery );
            }
			return false;
		}
		/// <summary>
		///     Returnerer ordnet liste med x- og y-koordinater langs anleggsdelen med anleggsdelerid
		/// </summary>
		/// <param name="anleggsdelerid">tekok-anleggsdelerid </param>
		/// <param name="Coordinates">Liste med WinMapConnection.Coordinate </param>
		/// <returns>boolean ved retur som indikerer True ved OK</returns>
		public bool GetCoordinates(int anleggsdelerid, ref List<Coordinate> Coordinates)
		{
			int gisid;
			string tablename = "";
            gisid = 0;
            GetGISIDFromTekOkID(anleggsdelerid, ref gisid, ref tablename);
			if (gisid >= 0)
			{
				return GetCoordinates(true, gisid, tablename, "ID", ref Coordinates);
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		///     Svinger en anleggsdel i GIS
		///     Første punkt blir siste, og vice versa
		/// </summary>
		/// <param name="anleggsdelerid">Tekok anleggsdelerid </param>
		/// <returns>boolean retur State ved OK </returns>
		public bool TurnDirection(int anleggsdelerid)
		{
			int gisid;
			string tablename = "";
			gisid = 0;
			GetGISIDFromTekOkID(anleggsdelerid, ref gisid, ref tablename);
			if (gisid>=0)
            {
                return TurnDirection(gisid, tablename);
            }
			return false;
		}
		//Deletes an ANleggsdelobjekt          
		public bool DeleteObject(int anleggsdelerid)
		{
			int gisid;
            string tablename = "";

			gisid = 0;
			if (_mapview == null || !this.SourceOleDbConnectionOpen())
			{
				return false;
			}
			GetGISIDFromTekOkID(anleggsdelerid, ref gisid, ref tablename);
			if (gisid >= 0)
			{
				bool rtnval = DeleteObject(tablename, "ID",  gisid);
				if (rtnval)
				{

					string linktable = TekOkLink.LinkTable(tablename);
					if(!string.IsNullOrEmpty(linktable))
					{
						OleDbExtensions.ExecuteNonQuery( this._sourceoledbconnection,"Delete from " + linktable + " Where OBJEKT_ID=" + anleggsdelerid.ToString() + " AND GIS_ID=" + gisid.ToString());
					}
				}

				// True means the id resolved, not that the geometry delete succeeded.
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Yields 0.0 when the id does not resolve.
		/// </summary>
		public double GetLength(int anleggsdelerid)
		{
			int gisid;
			double length;
			string tablename = "";
			gisid = 0;
			length = 0.0;
			GetGISIDFromTekOkID(anleggsdelerid, ref gisid, ref tablename);
			if (gisid >= 0)
				//returns the length of the line
				length = GetLength(true, gisid, tablename, "ID");
			return length;
		}
		/// <summary>
		/// Both ids are resolved, and the pairs go to the base overload without checking either
		/// gisid.
		/// </summary>
		public double GetObjectDistance(int anleggsdelerid1, int anleggsdelerid2)
		{
			double shortestdistance;
            int gisid1;
            int gisid2;
            string tablename1 = "";
			string tablename2 = "";
			gisid1 = 0;
			gisid2 = 0;
			GetGISIDFromTekOkID(anleggsdelerid1, ref gisid1, ref tablename1);
			GetGISIDFromTekOkID(anleggsdelerid2, ref gisid2, ref tablename2);
			shortestdistance =GetObjectDistance(true, tablename1, gisid1, true, tablename2, gisid2);
			return shortestdistance;
		}
		/// <summary>
		/// The resolved gisid is passed on without a sign check, so the base overload receives it
		/// as is.
		/// </summary>
		public bool SetCoordinates(int anleggsdelerid, List<Coordinate> coordinates)
		{

			int gisid;
			string tablename = "";
			gisid = 0;
			GetGISIDFromTekOkID(anleggsdelerid, ref gisid, ref tablename);
			return this.SetCoordinates(gisid, tablename, coordinates);
		}
		/// <summary>
		/// gisid starts at -1, so -1 is returned unchanged when the lookup reports -1. Otherwise
		/// the base overload is given the resolved table and GIS id, the TekOk id under the field
		/// name TEKOKID, and the external id field and value. Its return value becomes the result.
		/// </summary>
		public int CreatePoint(string objekttype, int anleggsdelerid, int plassering, string extidfieldname, int extid)
		{
			string gnistablename;
			int gisid =-1;
			gnistablename = "";
			GetGISIDFromTekOkID(anleggsdelerid, ref gisid, ref gnistablename);
			if (!(gisid==-1))
			{
				gisid = CreatePoint(true, gnistablename, gisid, objekttype, plassering, "TEKOKID", anleggsdelerid, extidfieldname, extid);
			}
			return gisid;
		}
		/// <summary>
		/// Deletes by the TEKOKID attribute in the given object type directly, without the
		/// link-table lookup. An id of -1 is ignored.
		/// </summary>
		public void DeleteObject(string objekttype, int anleggsdelerid)
		{
			if (!(anleggsdelerid == -1))
            {
                DeleteObject(objekttype, "TEKOKID", anleggsdelerid);
            }
		}


	}

}
