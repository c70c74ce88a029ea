/*
 * Links a running GeoMedia application to a NIS database through a read-side source connection and
 * a write-side destination connection, and pairs each with an OLE DB connection built from its
 * connect info. CheckConnection re-attaches to the running GeoMedia.Application and its active map
 * view. When the application instance changes, it rebuilds both connections from their stored
 * Type|Location|ConnectInfo strings. Query methods open geometry recordsets on the chosen
 * connection and derive coordinates, centers, midpoints, lengths and distances from them. Editing
 * methods write through the destination connection, and DeleteObject, TurnDirection and
 * CreatePoint then call UpdateMap so the map redraws. Marking and selection work through the
 * shared map view and an ObjectMarker that is created on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using Intergraph.GeoMedia.PClient;
using Intergraph.GeoMedia.PBasic;
using Intergraph.GeoMedia.PView;
using Intergraph.GeoMedia.MapviewLib;
using System.IO;
using Gardeto.WinMap.Felles;
using Gardeto.WinMap.EnergiTekok.Felles;
using Intergraph.GeoMedia.GeoMathSvc;

namespace Gardeto.Nis.WinMapLink
{
	/// <summary>
	/// Instances hold per-object connection state, but the GeoMedia application reference lives in
	/// the shared modWinMapFelles.gobjGeoApp, so every instance re-reads and overwrites the same
	/// field.
	/// </summary>
	public class WinMapConnection : IDisposable
	{
		/// <summary>
		/// Compared against Connection.Status to tell an attached connection from a detached one.
		/// </summary>
		private const int StatusDisconnected = 0;
		private const int StatusConnected = 1;
		/// <summary>
		/// Compared against and assigned to Connection.Mode; DestinationOpen requires ModeWrite.
		/// </summary>
		private const int ModeReadOnly = 0;
		private const int ModeWrite = 1;

		/// <summary>
		/// Set by CheckConnection from the active map window and cleared to null whenever GeoMedia
		/// cannot be reached, so most public methods check it before doing anything.
		/// </summary>
		protected GMMapView _mapview;
		/// <summary>
		/// Created on demand by SetMarkObjects, MarkAll or MarkGeometries; Close unmarks and drops
		/// it.
		/// </summary>
		protected ObjectMarker _markobjects;

		protected Connection _sourceconnection;
		protected Connection _destinationconnection;
		/// <summary>
		/// Holds the canonical "Type|Location|ConnectInfo" form rebuilt from the live connection,
		/// not the text the caller passed in.
		/// </summary>
		protected string _sourceconnectionstring;
		protected string _destinationconnectionstring;

		/// <summary>
		/// Opened by GetOleDbConnection whenever the matching connection property resolves a
		/// connection; only set to null when the property is cleared.
		/// </summary>
		internal System.Data.OleDb.OleDbConnection _sourceoledbconnection;
		internal System.Data.OleDb.OleDbConnection _destinationoledbconnection;

		/// <summary>
		/// Accepts either a bare GeoMedia connection name or "Type|Location|ConnectInfo"; null or
		/// "" releases the connection. After a successful set the getter returns the expanded
		/// three-part form, so a caller that set the name "Nett" reads back the connection's
		/// Type|Location|ConnectInfo instead.
		/// </summary>
		public string SourceConnection
		{
			get { return _sourceconnectionstring; }
			set
			{
				// Clearing path: releases the COM connection and forgets the string and the OLE DB
				// connection.
				if (value == null || value == "")
				{
					modUtilGM.NOReleaseComObject(_sourceconnection);
					_sourceconnection = null;
					_sourceconnectionstring = "";
					_sourceoledbconnection = null;
				}
				else if (value != _sourceconnectionstring && value != "")
				{
					// Finn connectionen eller lag en ny
					//
					_sourceconnection = FindConnectionTo(value, "Source", false);
					// No open connection matched, so a new read-only connection named "Source" is
					// made; CreateConnection only builds from three-part strings, so an unknown
					// bare name leaves the field null.
					if (_sourceconnection == null)
					{
						try
						{
							_sourceconnection = CreateConnection(value, "Source", false);
						}
						catch (Exception ex)
						{
							// Resets both fields before rethrowing so a failed Connect never
							// leaves a half-set connection behind.
							_sourceconnection = null;
							_sourceconnectionstring = "";
							throw;
						}
					}
				}
				// Also reached when the value equals the stored string: the string is rebuilt from
				// the live connection and a new OLE DB connection is opened again.
				if (_sourceconnection != null)
				{
					_sourceconnectionstring = _sourceconnection.Type + "|" + _sourceconnection.Location + "|" + _sourceconnection.ConnectInfo;
					_sourceoledbconnection = GetOleDbConnection(_sourceconnection);
				}
			}
		}

		/// <summary>
		/// Same contract as SourceConnection, but the connection is looked up and created in write
		/// mode under the name "Destination".
		/// </summary>
		public string DestinationConnection
		{
			get { return _destinationconnectionstring; }
			set
			{
				if (value == null || value == "")
				{
					modUtilGM.NOReleaseComObject(_destinationconnection);
					_destinationconnection = null;
					_destinationconnectionstring = "";
					_destinationoledbconnection = null;
				}
				else if (value != _destinationconnectionstring && value != "")
				{
					// Finn connectionen eller lag en ny
					//
					_destinationconnection = FindConnectionTo(value, "Destination", true);
					if (_destinationconnection == null)
					{
						try
						{
							_destinationconnection = CreateConnection(value, "Destination", true);
						}
						catch (Exception ex)
						{
							// Clears the fields before rethrowing, as in SourceConnection.
							_destinationconnection = null;
							_destinationconnectionstring = "";
							throw;
						}
					}
				}
				// Like the source branch, this runs even when the string is unchanged and then
				// reopens the OLE DB connection.
				if (_destinationconnection != null)
				{
					_destinationconnectionstring = _destinationconnection.Type + "|" + _destinationconnection.Location + "|" + _destinationconnection.ConnectInfo;
					_destinationoledbconnection = GetOleDbConnection(_destinationconnection);
				}
			}
		}

		/// <summary>
		/// Resolves a connection already registered in GeoMedia. One part is treated as a
		/// connection name and rejected with a message box if it is missing, detached or, when
		/// writemode is set, not in write mode. Three parts must match Type, Location and
		/// ConnectInfo exactly and be connected; mode is not checked in that branch. Any other part
		/// count returns null, including a ConnectInfo that itself contains '|'.
		/// </summary>
		protected Connection FindConnectionTo(string connectionstring, string newname, bool writemode)
		{
			string type = "", location = "", connectinfo = "";
			string[] arrParam;

			arrParam = connectionstring.Split(Convert.ToChar("|"));
			Connection con = null;

			// Vi gjør alle kallene på formatet Type|Location|ConnectionInfo.
			// Mulige varianter er at vi har bare ConnectionName som streng
			//
			if (arrParam.Length == 0)
			{
				Interaction.MsgBox("WinMapConnection. Mangler connectionstring", MsgBoxStyle.OkOnly, null);
				return null;
			}

			// Needs the application reference set by CheckConnection; without it nothing can be
			// looked up.
			if (modWinMapFelles.gobjGeoApp == null)
				return null;

			if (arrParam.Length == 1)
			{
				con = GeoMediaExtensionsNIS.GetConnections().Item(arrParam[0]);

				if (con == null)
				{
					Interaction.MsgBox("WinMapConnection. Finner ikke Connection " + arrParam[0], MsgBoxStyle.OkOnly, null);
					return null;
				}
				// A detached connection gets the same "not found" message as a missing one.
				if (con.Status == StatusDisconnected)
				{
					Interaction.MsgBox("WinMapConnection. Finner ikke Connection " + arrParam[0], MsgBoxStyle.OkOnly, null);
					return null;
				}
				if (writemode && con.Mode != ModeWrite)
				{
					Interaction.MsgBox("WinMapConnection. Connection " + arrParam[0] + " er ikke åpen for skriving", MsgBoxStyle.OkOnly, null);
					return null;
				}
				return con;
			}
			else if (arrParam.Length == 3)
			{
				type = arrParam[0];
				location = arrParam[1];
				connectinfo = arrParam[2];

				int count = GeoMediaExtensionsNIS.GetConnections().Count;
				// GeoMedia collections are indexed from 1, so the loop runs 1..Count inclusive.
				for (int i = 1; i <= count; i++)
				{
					con = GeoMediaExtensionsNIS.GetConnections().Item(i);
					if (con != null)
					{
						// Sjekk også connectinfo i tilfelle flere connections som kan ha samme Type og Location
						//
						if (con.Type == type && con.Location == location && con.ConnectInfo == connectinfo && con.Status == StatusConnected)
						{
							return con;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Builds and connects a new GeoMedia Connection from a three-part string, setting Mode
		/// from writemode and defaulting an empty name to "Skriv" or "Les". Errors from Connect
		/// propagate to the caller; a string without exactly three parts, or a failed COM creation,
		/// returns null.
		/// </summary>
		protected Connection CreateConnection(string connectionstring, string newname, bool writemode)
		{
			Connection newconn = (Connection)modUtilGM.NOCreateComObject("GeoMedia.Connection");

			string[] arrParam = connectionstring.Split(Convert.ToChar("|"));
			if (arrParam.Length == 3 && newconn != null)
			{
				// Om newname = "" så hardkoder vi en default
				//
				if (writemode)
				{
					newconn.Mode = ModeWrite;
					if (newname == "")
						newname = "Skriv";
				}
				else
				{
					newconn.Mode = ModeReadOnly;
					if (newname == "")
						newname = "Les";
				}
				newconn.Name = newname;
				newconn.Type = arrParam[0];
				newconn.Location = arrParam[1];
				newconn.ConnectInfo = arrParam[2];
				try
				{
					// Connect failures reach the property setters, which reset their fields and
					// rethrow.
					newconn.Connect();
				}
				catch (Exception ex)
				{
					throw;
				}
				return newconn;
			}

			return null;
		}

		/// <summary>
		/// Any COM error while reading Status, for example on a released object, is reported as not
		/// open.
		/// </summary>
		public bool SourceOpen
		{
			get
			{
				try
				{
					return _sourceconnection != null && _sourceconnection.Status == StatusConnected;
				}
				catch (Exception ex)
				{
					return false;
				}
			}
		}

		public bool DestinationOpen
		{
			get
			{
				try
				{
					// Being connected is not enough: the destination also has to be in write mode.
					return _destinationconnection != null && _destinationconnection.Status == StatusConnected && _destinationconnection.Mode == ModeWrite;
				}
				catch (Exception ex)
				{
					return false;
				}
			}
		}

		public GMMapView MapView
		{
			get { return _mapview; }
		}

		/// <summary>
		/// Reading this property calls CheckConnection, so it can re-attach to GeoMedia and rebuild
		/// both connections as a side effect.
		/// </summary>
		public bool MapIsRunning
		{
			get
			{
				CheckConnection();
				return (modWinMapFelles.gobjGeoApp != null && _mapview != null);
			}
		}

		/// <summary>
		/// Only tests that a connection object exists, not whether it is still open.
		/// </summary>
		internal bool SourceOleDbConnectionOpen()
		{
			return (_sourceoledbconnection != null);
		}

		internal bool DestinationOleDbConnectionOpen()
		{
			return (_destinationoledbconnection != null);
		}

		/// <summary>
		/// Attaches to GeoMedia right away; LogMode starts false, so nothing is logged until a
		/// caller turns it on.
		/// </summary>
		public WinMapConnection()
			: base()
		{
			_mapview = null;
			_markobjects = null;
			_sourceoledbconnection = null;
			_destinationoledbconnection = null;
			LogMode = false;
			CheckConnection();
		}

		/// <summary>
		/// Re-attaches to the running GeoMedia instance and its active map view. Any failure,
		/// including an active window that is not a map window and so fails the cast, clears both
		/// the shared application reference and the map view.
		/// </summary>
		protected void CheckConnection()
		{
			Intergraph.GeoMedia.GeoMedia.Application geoapptemp;
			Intergraph.GeoMedia.GeoMedia.MapWindow windowtemp;

			try
			{
				geoapptemp = modWinMapFelles.gobjGeoApp;
				try
				{
					// GetObject with a null path returns the running instance and throws when none
					// is running; that case is handled here, not by the outer catch.
					modWinMapFelles.gobjGeoApp = Interaction.GetObject(null, "GeoMedia.Application") as Intergraph.GeoMedia.GeoMedia.Application;
				}
				catch (Exception ex)
				{
					modWinMapFelles.gobjGeoApp = null;
					_mapview = null;
				}

				// Reference comparison of the COM wrappers: attaching for the first time, losing
				// GeoMedia, or getting a new instance all trigger a rebuild.
				if (modWinMapFelles.gobjGeoApp != geoapptemp)
					// Source and Destination connections are no longer valid
					//
					RefreshConnections();

				if (modWinMapFelles.gobjGeoApp != null)
				{
					windowtemp = (Intergraph.GeoMedia.GeoMedia.MapWindow)modWinMapFelles.gobjGeoApp.ActiveWindow;
					_mapview = windowtemp.MapView as GMMapView;
					// Only the window wrapper is released; the map view taken from it stays in
					// _mapview.
					modUtilGM.NOReleaseComObject(windowtemp);
				}
				else
				{
					_mapview = null;
				}
			}
			catch (Exception ex)
			{
				modWinMapFelles.gobjGeoApp = null;
				_mapview = null;
			}
		}

		/// <summary>
		/// Clearing each property first is required, because setting the same string again would
		/// skip FindConnectionTo and keep the stale connection. A setter that throws here ends in
		/// CheckConnection's outer catch, which clears the application reference.
		/// </summary>
		protected void RefreshConnections()
		{
			string sourcestring, destinationstring;

			sourcestring = _sourceconnectionstring;
			destinationstring = _destinationconnectionstring;
			SourceConnection = null;
			DestinationConnection = null;
			SourceConnection = sourcestring;
			DestinationConnection = destinationstring;
		}

		/// <summary>
		/// Unmarks, drops the marker and releases both connections; all errors are swallowed, which
		/// is what lets Dispose call it unconditionally.
		/// </summary>
		public void Close()
		{
			try
			{
				if (_markobjects != null)
					_markobjects.UnmarkAll();
				_markobjects = null;
				SourceConnection = "";
				DestinationConnection = "";
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// Derives an OLE DB connection from a GeoMedia connection. ConnectInfo is split on ';'
		/// into key=value pairs with keys lowercased, and only the text between the first and
		/// second '=' is kept as the value. The provider string is then chosen by Conn.Type; types
		/// not listed leave it empty, and the method logs a failure and returns null.
		/// </summary>
		protected System.Data.OleDb.OleDbConnection GetOleDbConnection(Connection Conn)
		{
			// Lag en ADO/OLEDB-connection til basen vi jobber med
			//
			System.Data.OleDb.OleDbConnection ADOConn;
			string cnstr = "";
			string[] arrParam;

			string database = "";
			string catalog = "";
			string username = "";
			string password = "";

			string cnstrorg;
			cnstrorg = Conn.ConnectInfo;
			arrParam = cnstrorg.Split(';');
			foreach (string strParam in arrParam)
			{
				if (strParam.Length > 0)
				{
					string[] arrKeyValue = strParam.Split('=');
					if (arrKeyValue.Length > 1)
					{
						string strParamName = arrKeyValue[0].ToLower();

						// "server" and "data source" both fill database, and "database" and
						// "initial catalog" both fill catalog; a later duplicate key overwrites an
						// earlier one.
						if (strParamName == "server" || strParamName == "data source")
							database = arrKeyValue[1];
						else if (strParamName == "trusted_connection")
						{
							// Oracle er aldri trusted connection. Hvis flaget er satt så er det SQLServer
							//
						}
						else if (strParamName == "database" || strParamName == "initial catalog")
							catalog = arrKeyValue[1];
						else if (strParamName == "uid")
						{
							username = arrKeyValue[1];
						}
						else if (strParamName == "password")
						{
							password = arrKeyValue[1];
						}
					}
				}
			}

			// En Access-base er nummer 1
			//
			if (Conn.Type == "Access.GDatabase")
			{
				cnstr = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=";
				cnstr += Conn.Location;
			}
			else if (Conn.Type == "SQLServerRW.GDatabase")
				cnstr = "Provider=SQLOLEDB;" + Conn.ConnectInfo;
			else if (Conn.Type == "OracleORW.GDatabase" || Conn.Type == "OracleRRW.GDatabase")
			{
				// Kompatibilitet med user/password@database fra f.eks. Telegeo (Pluggem) som bruker annen syntaks
				//
				if (database == "" && cnstrorg.IndexOf("@") >= 0 && cnstrorg.IndexOf("/") >= 0)
				{
					arrParam = cnstrorg.Split('/', '@');
					username = arrParam[0];
					password = arrParam[1];
					database = arrParam[2];
					cnstr = "Provider=msdaora;Data Source=" + database + ";User ID=" + username + ";Password=" + password;
				}
				else if (database != "")
					cnstr = "Provider=msdaora;Data Source=" + database + ";User ID=" + username + ";Password=" + password;
			}

			// The password is masked before the string goes to the log file.
			Log("Connectionstring=\"" + HidePassword(cnstr) + "\"");

			if (cnstr != "")
			{
				ADOConn = new System.Data.OleDb.OleDbConnection();
				ADOConn.ConnectionString = cnstr;
				// An Open failure throws to the property setter that called this method.
				ADOConn.Open();
				Log("GetOleDbConnection Ok");
				return ADOConn;
			}

			Log("GetOleDbConnection Failed");
			return null;
		}

		/// <summary>
		/// Masks the value of every "password" or "pwd" key, compared case-insensitively after
		/// trimming: "User ID=a;Password=b" becomes "User ID=a;Password=***". A part with no '=' or
		/// starting with '=' is left as it is.
		/// </summary>
		private static string HidePassword(string connectionstring)
		{
			if (string.IsNullOrEmpty(connectionstring))
				return connectionstring;

			string[] parts = connectionstring.Split(';');
			for (int i = 0; i < parts.Length; i++)
			{
				int pos = parts[i].IndexOf('=');
				if (pos > 0)
				{
					string key = parts[i].Substring(0, pos).Trim().ToLower();
					if (key == "password" || key == "pwd")
						parts[i] = parts[i].Substring(0, pos + 1) + "***";
				}
			}
			return string.Join(";", parts);
		}

		/// <summary>
		/// Refreshes GeoMedia's view of both databases and redraws the map. The registered
		/// connection is looked up again so the change broadcast goes through the instance GeoMedia
		/// knows; when the lookup fails, the stored connection is used.
		/// </summary>
		public void UpdateMap()
		{
			CheckConnection();
			if (_mapview != null)
			{
				Connection con;
				if (SourceOpen)
				{
					con = FindConnectionTo(_sourceconnectionstring, "", false);
					(con ?? _sourceconnection).BroadcastDatabaseChanges(false);
					modUtilGM.NOReleaseComObject(con);
				}
				if (DestinationOpen)
				{
					con = FindConnectionTo(_destinationconnectionstring, "", true);
					(con ?? _destinationconnection).BroadcastDatabaseChanges(false);
					modUtilGM.NOReleaseComObject(con);
				}
				_mapview.Refresh();
			}
		}

		/// <summary>
		/// Reloads the data of every legend entry, from index 1 through Count.
		/// </summary>
		protected void RefreshLegend()
		{
			if (_mapview != null)
			{
				int natemp;
				LegendEntry entrytemp;

				natemp = _mapview.Legend.LegendEntries.Count;
				for (int i = 1; i <= natemp; i++)
				{
					entrytemp = ((LegendEntry)(_mapview.Legend.LegendEntries[i]));
					LoadEntryData(entrytemp);
					modUtilGM.NOReleaseComObject(entrytemp);
				}
			}
		}

		/// <summary>
		/// Errors from LoadData are swallowed, so one failing entry does not stop RefreshLegend
		/// from reloading the rest.
		/// </summary>
		private void LoadEntryData(LegendEntry entry)
		{
			if (_mapview != null)
			{
				try
				{
					entry.LoadData();
				}
				catch (Exception ex)
				{
				}
			}
		}

		/// <summary>
		/// Deletes every valid record in the destination table whose field equals the value;
		/// DeleteObject("T", "ID", 5) filters on "ID=5". Returns true only if at least one record
		/// was deleted, and only then redraws the map. Returns false when there is no destination
		/// connection.
		/// </summary>
		public bool DeleteObject(string tablename, string fieldname, int fieldvalue)
		{
			bool deleted = false;
			GRecordset rs;
			if (_destinationconnection != null)
			{
				// Delete all objects
				//
				rs = Gardeto.WinMap.EnergiTekok.Felles.OpenNIS.CreateTableRS(_destinationconnection, tablename, fieldname + "=" + Convert.ToString(fieldvalue));
				if (rs.HasData())
				{
					// Delete all records that are found
					//
					rs.MoveFirst();
					while (!rs.EOF)
					{
						if (OpenNIS.IsValidRecord(rs))
						{
							rs.Delete();
							deleted = true;
						}
						rs.MoveNext();
					}
				}
				GeoMediaExtensionsNIS.CloseAndRelease(ref rs);

				if (deleted)
					// The maps will not be updated automaticaly, so we will do that
					//
					UpdateMap();
			}
			return deleted;
		}

		/// <summary>
		/// Feature class name for a recordset: the ExtendedPropertySet "Name" value is tried first,
		/// a missing extension gives "", and an exception falls back to the first field's
		/// SourceTable. The finally block releases the property set on every return path.
		/// </summary>
		internal string GetFeatureClassFromRS(GRecordset rs)
		{
			ExtendedPropertySet eps = null;

			try
			{
				// If the recordset is a geometry recordset then there is no OBJECTS.OBJECT_NAME field and 
				// the SourceTable of the geometry field is used.
				//
				eps = rs.GetExtension("ExtendedPropertySet") as ExtendedPropertySet;
				if (eps == null)
					return "";

				return Convert.ToString(eps.GetValue("Name"));
			}
			catch (Exception ex)
			{
				return rs.GFields[0].SourceTable;
			}
			finally
			{
				modUtilGM.NOReleaseComObject(eps);
			}
		}

		/// <summary>
		/// Tries the opposite order from the other overload, first field's SourceTable and then
		/// ExtendedPropertySet, and strips the user-name prefix from the result. A missing
		/// extension in the fallback returns "" before stripping.
		/// </summary>
		internal string GetFeatureClassFromRS(Intergraph.GeoMedia.GDO.GRecordset rs)
		{
			ExtendedPropertySet eps = null;
			string fcname;

			try
			{
				// If the recordset is a geometry recordset then there is no OBJECTS.OBJECT_NAME field and 
				// the SourceTable of the geometry field is used.
				//
				fcname = rs.GFields[0].SourceTable;
			}
			catch (Exception ex)
			{
				eps = rs.GetExtension("ExtendedPropertySet") as ExtendedPropertySet;
				if (eps == null)
					return "";

				fcname = Convert.ToString(eps.GetValue("Name"));
			}
			finally
			{
				modUtilGM.NOReleaseComObject(eps);
			}
			fcname = modUtilNet.StripUsernameOffFeature(fcname);
			return fcname;
		}

		/// <summary>
		/// Centers the map on the bounding-box center of one object and either marks it or just
		/// redraws. Returns false only when the center cannot be read; with no map view it does
		/// nothing and returns true.
		/// </summary>
		public bool CenterObject(bool source, int ID, string TableName, string idfieldname, bool MarkObject)
		{
			double centerx = 0, centery = 0;
			if (_mapview != null)
			{
				if (!GetCenterPoint(source, ID, TableName, idfieldname, ref centerx, ref centery))
					return false;

				// Center on this point
				//
				_mapview.Center(centerx, centery, 0);

				if (MarkObject)
				{
					// SetMarkObjects removes earlier marks before the new marking is made.
					SetMarkObjects();
					_markobjects.MarkGeometry(MarkObject, true);
				}
				else
				{
					_mapview.Refresh();
				}
			}

			return true;
		}

		/// <summary>
		/// Quotes each text ID for an SQL IN list and doubles any embedded single quote: ["A",
		/// "O'K"] becomes "'A','O''K'".
		/// </summary>
		public void MarkAll(bool source, string tablename, string idfieldname, string[] IDs, bool blinkobjects, bool centerall)
		{
			string idlist = "";
			if (_mapview == null || IDs.Length == 0)
			{
				return;
			}

			foreach (string ID in IDs)
			{
				if (idlist.Length > 0)
					idlist += ",";
				if (ID.Length > 0)
					idlist += "'" + ID.Replace("'", "''") + "'";
			}
			MarkAll(source, tablename, idfieldname, idlist, blinkobjects, centerall);
		}

		/// <summary>
		/// Joins numeric IDs without quotes, so [3, 7] becomes "3,7".
		/// </summary>
		public void MarkAll(bool source, string tablename, string idfieldname, int[] IDs, bool blinkobjects, bool centerall)
		{
			string idlist = "";
			if (_mapview == null || IDs.Length == 0)
			{
				return;
			}

			foreach (int ID in IDs)
			{
				if (idlist.Length > 0)
					idlist += ",";
				if (ID > 0)
					idlist += Convert.ToString(ID);
			}
			MarkAll(source, tablename, idfieldname, idlist, blinkobjects, centerall);
		}

		/// <summary>
		/// Wraps the list as "idfield IN (list)", for example "ID IN (3,7)", and marks every
		/// matching geometry on the map. A marker is created only if none exists, so unlike
		/// SetMarkObjects this path does not clear earlier marks first.
		/// </summary>
		public void MarkAll(bool source, string tablename, string idfieldname, string idlist, bool blinkobjects, bool centerall)
		{
			if (modWinMapFelles.gobjGeoApp == null || _mapview == null)
			{
				return;
			}

			idlist = idfieldname + " IN (" + idlist + ")";

			// Uses the source connection when it is requested and open, and otherwise the
			// destination connection.
			Connection conn = GetConnection(source);
			if (conn == null)
			{
				return;
			}

			// Traverser alle objekter og finn alle objekter som vi skal markere
			//
			GRecordset rs = Gardeto.WinMap.EnergiTekok.Felles.OpenNIS.CreateGeometryRS(GeoMediaExtensions.GetMapView(modWinMapFelles.gobjGeoApp), conn, tablename, idlist);
			if (_markobjects == null)
				SetMarkObjects();
			if (rs.HasData())
				_markobjects.MarkRecordset(rs, 1, blinkobjects, centerall);
			GeoMediaExtensionsNIS.CloseAndRelease(ref rs);
		}

		public void UnmarkAll()
		{
			if (_mapview != null && _markobjects != null)
				_markobjects.UnmarkAll();
		}

		public List<int> GetSelectedObjects(string featureclass, string idfieldname)
		{
			return GetSelectedObjects(new string[] { featureclass }, idfieldname);
		}

		/// <summary>
		/// Returns the distinct IDs of the selected map objects whose feature class, without the
		/// user-name prefix and compared in lowercase, is in the list; an empty list accepts every
		/// class. The caller's array is lowercased in place. Checking MapIsRunning also runs
		/// CheckConnection first.
		/// </summary>
		public List<int> GetSelectedObjects(string[] featureclasses, string idfieldname)
		{
			Intergraph.GeoMedia.GDO.GRecordset rs;
			List<int> ids = new List<int>();

			DisplayedObjects displayedobjects;
			string tablename;
			int i;

			if (!MapIsRunning)
				return ids;

			int featureclassescount = featureclasses.Count();

			// Force all values to lowercase, for faster comparison later on
			for (i = 0; i <= featureclassescount - 1; i++)
				featureclasses[i] = featureclasses[i].ToLower();

			{
				displayedobjects = _mapview.MapViewSelectedObjects;
				if (displayedobjects == null || displayedobjects.Count == 0)
				{
					modUtilGM.NOReleaseComObject(displayedobjects);
					return ids;
				}

				RecordsetObject rsobj;
				GeometryObject geomobj;

				int count = displayedobjects.Count;
				for (i = 1; i <= count; i++)
				{
					// A selected item is either a whole recordset, whose rows are all read, or a
					// single geometry, whose recordset is positioned on that one row.
					rsobj = displayedobjects.Item(i) as RecordsetObject;
					geomobj = displayedobjects.Item(i) as GeometryObject;

					if (rsobj != null)
					{
						rs = rsobj.Recordset;
						if (rs != null)
						{
							tablename = modUtilNet.StripUsernameOffFeature(GetFeatureClassFromRS(rs)).ToLower();
							if (featureclasses.Count() == 0 || Array.IndexOf(featureclasses, tablename) >= 0)
							{
								rs.MoveFirst();
								while (!rs.EOF)
								{
									// Rows without the ID field are skipped instead of raising an
									// error.
									if (GeoMediaExtensionsNIS.HasField((GRecordset)rs, idfieldname))
									{
										AddToList(ids, GeoMediaExtensions.GetInteger(rs, idfieldname));
									}
									rs.MoveNext();
								}
							}
						}
					}
					else if (geomobj != null)
					{
						rs = geomobj.Recordset;
						if (rs != null)
						{
							// Moves zero rows from the item's bookmark, so the current row becomes
							// the selected object.
							rs.Move(0, rs.Bookmark);
							tablename = modUtilNet.StripUsernameOffFeature(GetFeatureClassFromRS(rs)).ToLower();
							if (featureclasses.Count() == 0 || Array.IndexOf(featureclasses, tablename) >= 0)
								// Vi ønsker kun å rapportere tilbake objekter som vi finner i listen.
								if (GeoMediaExtensionsNIS.HasField((GRecordset)rs, idfieldname))
									AddToList(ids, GeoMediaExtensions.GetInteger(rs, idfieldname));
						}
					}
				}
				return ids;
			}
		}

		/// <summary>
		/// Like GetSelectedObjects, but collects geometry objects with no duplicate check and
		/// without calling CheckConnection first. The feature class name is not stripped of a
		/// user-name prefix here, and an empty list again accepts every class.
		/// </summary>
		public List<object> GetSelectedGeometries(string[] featureclasses, string idfieldname)
		{
			GRecordset rs;
			List<object> geometries = new List<object>();

			if (_mapview == null)
				return geometries;

			DisplayedObjects displayedobjects;

			displayedobjects = _mapview.MapViewSelectedObjects;
			if (displayedobjects == null || displayedobjects.Count == 0)
				return geometries;

			int featureclassescount = featureclasses.Count();

			// Force all values to lowercase, for faster comparison later on
			for (int i = 0; i <= featureclassescount - 1; i++)
				featureclasses[i] = featureclasses[i].ToLower();

			RecordsetObject rsobj;
			GeometryObject geomobj;

			int count = displayedobjects.Count;
			for (int i = 1; i <= count; i++)
			{
				rsobj = displayedobjects.Item(i) as RecordsetObject;
				geomobj = displayedobjects.Item(i) as GeometryObject;

				if (rsobj != null)
				{
					rs = (GRecordset)rsobj.Recordset;
					if (rs != null)
					{
						string fcname = GetFeatureClassFromRS(rs).ToLower();
						if (featureclasses.Count() == 0 || Array.IndexOf(featureclasses, fcname) >= 0)
						{
							rs.MoveFirst();
							while (!rs.EOF)
							{
								object geom = null;
								GeoMediaExtensions.GetGeometryObject<object>(rs, ref geom, "");
								if (geom != null)
									geometries.Add(geom);
								rs.MoveNext();
							}
						}
					}
				}
				else if (geomobj != null)
				{
					rs = (GRecordset)geomobj.Recordset;
					if (rs != null)
					{
						rs.Move(0, rs.Bookmark);
						string fcname = GetFeatureClassFromRS(rs).ToLower();
						if (featureclasses.Count() == 0 || Array.IndexOf(featureclasses, fcname) >= 0)
						{
							object geom = null;
							GeoMediaExtensions.GetGeometryObject<object>(rs, ref geom, "");
							if (geom != null)
								geometries.Add(geom);
						}
					}
				}
			}

			return geometries;
		}

		/// <summary>
		/// Marks, or with blink set blinks, the current row of one object found by idfieldname =
		/// ID. The source connection is used only when requested and open; otherwise the
		/// destination is used if open. Returns false when no row is found and true when there is
		/// no map view.
		/// </summary>
		public bool MarkObject(bool source, int ID, string TableName, string idfieldname, bool blink)
		{
			GRecordset rs;

			if (_mapview != null)
			{
				// Markerer objektet
				//
				if (source && SourceOpen)
					rs = OpenNIS.CreateGeometryRS(_mapview, _sourceconnection, TableName, idfieldname + " = " + Convert.ToString(ID));
				else if (DestinationOpen)
					rs = OpenNIS.CreateGeometryRS(_mapview, _destinationconnection, TableName, idfieldname + " = " + Convert.ToString(ID));
				else
					rs = null;

				if (rs.HasData())
				{
					rs.MoveFirst();
					// Resets the marker, removing earlier marks, before this object is marked.
					SetMarkObjects();
					if (blink)
						_markobjects.RS_BlinkCurrent(ref rs);
					else
						_markobjects.RS_MarkCurrent(ref rs);
				}
				else
					return false;

				GeoMediaExtensionsNIS.CloseAndRelease(ref rs);
			}
			return true;
		}

		/// <summary>
		/// Errors from UnmarkAll are swallowed so that SetMarkObjects can always continue to
		/// SetMapView.
		/// </summary>
		public void RemoveMarking()
		{
			if (_markobjects != null)
			{
				try
				{
					_markobjects.UnmarkAll();
				}
				catch (Exception ex)
				{
				}
			}
		}

		/// <summary>
		/// Prepares the marker for a new marking: creates it if missing, otherwise clears the old
		/// marks, and in both cases binds it to the current map view. Does nothing when there is no
		/// map view.
		/// </summary>
		internal void SetMarkObjects()
		{
			if (_mapview == null)
				return;

			if (_markobjects == null)
			{
				// Sett opp nytt markobjekt
				//
				_markobjects = new ObjectMarker();
			}
			else
			{
				// Fjern markeringene etter forrige markering (egentlig skulle ikke dette vært nødvendig, men hvis
				// applikasjonen har stoppet midt i en markering så refererer fortsatt markeringene til objekter (Geometries) som ikke lenger eksisterer
				//
				RemoveMarking();
			}
			_markobjects.SetMapView(_mapview);
		}

		/// <summary>
		/// Creates and binds a marker only if none exists; an existing marker keeps its earlier
		/// marks and its current map view.
		/// </summary>
		public void MarkGeometries(List<object> geometries, int markstyle, bool blink, bool centerall)
		{
			if (_markobjects == null)
			{
				// Sett opp nytt markobjekt
				//
				_markobjects = new ObjectMarker();
				_markobjects.SetMapView(_mapview);
			}

			_markobjects.MarkGeometries(geometries, 1, blink, 2, centerall);
		}

		/// <summary>
		/// Keeps the list free of duplicates with a linear search, so building a list of n items
		/// costs O(n²) comparisons.
		/// </summary>
		protected void AddToList<T>(List<T> thelist, T value)
		{
			int index = thelist.IndexOf(value);
			if (index < 0)
				thelist.Add(value);
		}

		/// <summary>
		/// Sums the 2D segment lengths of the object's vertices and ignores z: (0,0), (3,4), (3,10)
		/// gives 5 + 6 = 11. Returns 0 when the coordinates cannot be read or there is only one
		/// vertex.
		/// </summary>
		public double GetLength(bool source, int gisid, string tablename, string idfieldname)
		{
			List<Coordinate> pts = new List<Coordinate>();
			double length = 0;

			if (GetCoordinates(source, gisid, tablename, idfieldname, ref pts))
			{
				double dist = 0;
				for (int i = 1; i <= pts.Count - 1; i++)
				{
					dist = PointDistance(pts[i], pts[i - 1]);
					length += dist;
				}
			}
			return length;
		}

		/// <summary>
		/// A request for the source falls back to the destination when the source is not open; a
		/// closed destination gives null.
		/// </summary>
		protected Connection GetConnection(bool source)
		{
			if (source && SourceOpen)
				return _sourceconnection;
			else if (DestinationOpen)
				return _destinationconnection;
			else
				return null;
		}

		/// <summary>
		/// Distance between two objects, each read from its own connection by a filter hard-coded
		/// to the field "ID". Returns -1 when either connection or record is missing, or when
		/// projecting a point fails. Two non-point geometries go to geomath_MinPointDistanceGeo,
		/// two points use plain Pythagoras, and a point with a line is measured to its projection
		/// on the line.
		/// </summary>
		public double GetObjectDistance(bool source1, string TableName1, int ID1, bool source2, string TableName2, int ID2)
		{
			Connection con1, con2;
			double functionreturnvalue = -1;
			object geometry1 = null;
			object geometry2 = null;
			GRecordset rs;
			GRecordset rs2 = null;
			double PrevCoordZ;
			PrevCoordZ = 0;
			double MinX;
			double MinY;
			MinX = 0;
			MinY = 0;
			double MinZ;
			MinZ = 0;

			con1 = GetConnection(source1);
			con2 = GetConnection(source2);

			if (con1 == null || con2 == null)
			{
				return functionreturnvalue;
			}

			rs = OpenNIS.CreateGeometryRS(_mapview, con1, TableName1, "ID=" + Convert.ToString(ID1));
			if (OpenNIS.IsValidRecord(rs))
			{
				rs2 = OpenNIS.CreateGeometryRS(_mapview, con2, TableName2, "ID=" + Convert.ToString(ID2));
				if (OpenNIS.IsValidRecord(rs2))
				{
					GeoMediaExtensions.GetGeometryObject<object>(rs, ref geometry1, "");
					GeoMediaExtensions.GetGeometryObject<object>(rs2, ref geometry2, "");

					bool is1point, is2point;
					is1point = (geometry1 is PointGeometry || geometry1 is OrientedPointGeometry);
					is2point = (geometry2 is PointGeometry || geometry2 is OrientedPointGeometry);

					if (!is1point && !is2point)
						// Hvis ingen av de to objektene er punkter (dvs begge er linjer) så anvender vi NIS-funksjonen
						//
						functionreturnvalue = NoGeometryMath.geomath_MinPointDistanceGeo(geometry1, geometry2, false, ref MinX, ref MinY, ref PrevCoordZ, ref MinZ);
					else if (is1point && is2point)
					{
						// Hvis begge objektene er punkter så beregnes avstanden med vanlig pythagoras
						//
						point pt1, pt2;
						pt1 = geometry1 is PointGeometry ? ((PointGeometry)geometry1).Origin : ((OrientedPointGeometry)geometry1).Origin;
						pt2 = geometry2 is PointGeometry ? ((PointGeometry)geometry2).Origin : ((OrientedPointGeometry)geometry2).Origin;

						// For points (0,0) and (3,4): sqrt(9 + 16) = 5, measured in the plane
						// only.
						functionreturnvalue = Math.Sqrt(Math.Pow(pt1.X - pt2.X, 2) + Math.Pow(pt1.Y - pt2.Y, 2));

						modUtilGM.NOReleaseComObject(pt2);
						modUtilGM.NOReleaseComObject(pt1);
					}
					else if (is1point && !is2point)
					{
						// Object ID1 er en punktgeometri, og ikke ID2. Test distanser fra punkt til de overordnedes linjer
						// 
						point pt, pt2;
						pt = geometry1 is PointGeometry ? ((PointGeometry)geometry1).Origin : ((OrientedPointGeometry)geometry1).Origin;
						pt2 = null;
						// A negative result from the projection leaves the return value at -1.
						if (NoGeometryMath.geomath_ProjectPointOnPolyline(geometry2, pt, ref pt2) >= 0)
							functionreturnvalue = Math.Sqrt(Math.Pow((pt.X - pt2.X), 2) + Math.Pow((pt.Y - pt2.Y), 2));
						modUtilGM.NOReleaseComObject(pt2);
						modUtilGM.NOReleaseComObject(pt);
					}
					else if (is2point && !is1point)
					{
						// Object ID2 er en punktgeometri, og ikke ID1. Test distanser fra punkt til de overordnedes linjer
						// 
						point pt2, pt;
						pt2 = geometry2 is PointGeometry ? ((PointGeometry)geometry2).Origin : ((OrientedPointGeometry)geometry2).Origin;
						pt = null;

						if (NoGeometryMath.geomath_ProjectPointOnPolyline(geometry1, pt2, ref pt) >= 0)
							functionreturnvalue = Math.Sqrt(Math.Pow((pt2.X - pt.X), 2) + Math.Pow((pt2.Y - pt.Y), 2));
						modUtilGM.NOReleaseComObject(pt);
						modUtilGM.NOReleaseComObject(pt2);
					}
				}
			}
			modUtilGM.NOReleaseComObject(geometry1);
			modUtilGM.NOReleaseComObject(geometry2);

			GeoMediaExtensionsNIS.CloseAndRelease(ref rs);
			GeoMediaExtensionsNIS.CloseAndRelease(ref rs2);
			return functionreturnvalue;
		}

		/// <summary>
		/// Looks up one object by idfieldname = id and returns the center of its bounding range
		/// through the ref arguments; false when there is no connection or no row.
		/// </summary>
		public bool GetCenterPoint(bool source, int id, string tablename, string idfieldname, ref double centerx, ref double centery)
		{
			Connection conn = GetConnection(source);
			if (conn == null)
				return false;

			bool returnvalue;
			GRecordset rs = OpenNIS.CreateGeometryRS(_mapview, conn, tablename, idfieldname + " = " + Convert.ToString(id));
			returnvalue = rs.HasData() && GetCenterPoint(rs, ref centerx, ref centery);
			GeoMediaExtensionsNIS.CloseAndRelease(ref rs);
			return returnvalue;
		}

		/// <summary>
		/// Averages the corners of the recordset's range: min (0,0) and max (10,4) give (5,2). Any
		/// exception, including a range that is not returned, gives false.
		/// </summary>
		public bool GetCenterPoint(GRecordset rs, ref double centerx, ref double centery)
		{
			try
			{
				point minpt, maxpt;
				minpt = null;
				maxpt = null;
				modRecordset.GetRangeRS((Intergraph.GeoMedia.GDO.GRecordset)rs, ref minpt, ref maxpt);

				centerx = (minpt.X + maxpt.X) / 2;
				centery = (minpt.Y + maxpt.Y) / 2;

				return true;
			}
			catch (Exception ex)
			{
				return false;
			}
		}

		/// <summary>
		/// Finds the point halfway along the object's vertex path. For (0,0), (10,0), (10,10) the
		/// total length is 20 and the half is 10. The first segment has dist 10, so 0 + 10 &lt; 10
		/// fails and fact = (10 - 0) / 10 = 1, giving (10,0). A single vertex is returned as it is;
		/// zero-length segments are skipped, so a path whose points all coincide returns false.
		/// </summary>
		public bool GetMidPoint(bool source, int id, string tablename, string idfieldname, ref double midx, ref double midy)
		{
			List<Coordinate> coordinates;
			double length, length2;

			length = 0;
			length2 = 0;

			coordinates = new List<Coordinate>();
			GetCoordinates(source, id, tablename, idfieldname, ref coordinates);
			if (coordinates.Count == 0)
				return false;

			if (coordinates.Count == 1)
			{
				midx = coordinates[0].x;
				midy = coordinates[0].y;
				return true;
			}

			for (int i = 1; i <= coordinates.Count - 1; i++)
				length += PointDistance(coordinates[i], coordinates[i - 1]);
			int count = coordinates.Count;
			for (int i = 1; i <= count - 1; i++)
			{
				double dist = PointDistance(coordinates[i], coordinates[i - 1]);
				if (dist > 0)
				{
					if (length2 + dist < length / 2)
						length2 += dist;
					else
					{
						// Find out how far the middle point is between length2 and (length2 + dist)
						double fact = (length / 2 - length2) / dist;
						midx = (coordinates[i].x - coordinates[i - 1].x) * fact + coordinates[i - 1].x;
						midy = (coordinates[i].y - coordinates[i - 1].y) * fact + coordinates[i - 1].y;
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Plane distance in x and y only; z does not count.
		/// </summary>
		protected double PointDistance(Coordinate pt1, Coordinate pt2)
		{
			return Math.Sqrt(Math.Pow(pt1.x - pt2.x, 2) + Math.Pow(pt1.y - pt2.y, 2));
		}

		/// <summary>
		/// EOF and BOF both true means the filter matched no row; &amp;&amp; binds tighter than ||,
		/// so the null test comes first.
		/// </summary>
		public bool GetCoordinates(bool source, int id, string tablename, string idfieldname, ref List<Coordinate> Coordinates)
		{
			Connection conn = GetConnection(source);
			if (conn == null)
				return false;

			bool returnvalue;
			GRecordset rs = OpenNIS.CreateGeometryRS(_mapview, conn, tablename, idfieldname + " = " + Convert.ToString(id));
			if (rs == null || rs.EOF && rs.BOF)
				returnvalue = false;
			else
				returnvalue = GetCoordinates(rs, ref Coordinates);
			GeoMediaExtensionsNIS.CloseAndRelease(ref rs);
			return returnvalue;
		}

		/// <summary>
		/// Replaces the geometry of the destination row with "ID = id". A point takes only the
		/// first coordinate, and a polyline needs at least two. Any other combination, and any
		/// other geometry type, returns false without editing. Unlike the other editing methods, it
		/// does not call UpdateMap.
		/// </summary>
		public bool SetCoordinates(int id, string tablename, List<Coordinate> coordinates)
		{
			bool returnvalue = true;
			GRecordset rs = OpenNIS.CreateGeometryRS(_mapview, _destinationconnection, tablename, "ID = " + Convert.ToString(id));

			if (rs == null || rs.EOF && rs.BOF)
				returnvalue = false;
			else
			{
				// Sett start verdier som skal inn i det nye objektet
				//
				object geom = null;
				GeoMediaExtensions.GetGeometryObject<object>(rs, ref geom, "");
				string geomfield = GeoMediaExtensions.PrimaryGeometryFieldName(rs);

				if (geom is PointGeometry && coordinates.Count > 0)
				{
					// Hvis basisobjektet er et punktobjekt så må vi sende over koordinater riktig
					//
					PointGeometry geomout = (PointGeometry)modUtilGM.NOCreateComObject("GeoMedia.PointGeometry");
					geomout.Origin.X = coordinates[0].x;
					geomout.Origin.Y = coordinates[0].y;
					geomout.Origin.Z = coordinates[0].z;
					rs.Edit();
					GeoMediaExtensions.SetGeometry(rs, geomfield, geomout, true);
					rs.Update();
					modUtilGM.NOReleaseComObject(geomout);
				}
				else if (geom is PolylineGeometry && coordinates.Count > 1)
				{
					PolylineGeometry geomout = (PolylineGeometry)modUtilGM.NOCreateComObject("GeoMedia.PolylineGeometry");
					foreach (Coordinate coordinate in coordinates)
					{
						point pt = (point)modUtilGM.NOCreateComObject("GeoMedia.Point");
						pt.X = coordinate.x;
						pt.Y = coordinate.y;
						pt.Z = coordinate.z;
						geomout.Points.Add(pt);
						modUtilGM.NOReleaseComObject(pt);
					}
					rs.Edit();
					GeoMediaExtensions.SetGeometry(rs, geomfield, geomout, true);
					rs.Update();
					modUtilGM.NOReleaseComObject(geomout);
				}
				else
					returnvalue = false;
			}
			modUtilGM.NOReleaseComObject(rs);

			return returnvalue;
		}

		/// <summary>
		/// Reads the vertices of the current row's geometry. It tries a polyline, then a point,
		/// then a composite polyline, and errors from the polyline attempt are ignored so the next
		/// kind is tried. The ref list is always replaced with a new one, so on false it may hold
		/// some of the vertices.
		/// </summary>
		public bool GetCoordinates(GRecordset rs, ref List<Coordinate> Coordinates)
		{
			Coordinate pt = default(Coordinate);
			PolylineGeometry polylineGeom;
			PointGeometry pointGeom;
			CompositePolylineGeometry compGeom;
			Points geoPts;
			Coordinates = new List<Coordinate>();

			try
			{
				polylineGeom = null;
				pointGeom = null;
				compGeom = null;
				geoPts = null;

				try
				{
					GeoMediaExtensions.GetGeometryObject<PolylineGeometry>(rs, ref polylineGeom, "");

					if (polylineGeom != null)
						geoPts = modGeometry.GetPoints(polylineGeom);

				}
				catch (Exception ex)
				{
				}

				if (geoPts == null)
				{
					GeoMediaExtensions.GetGeometryObject<PointGeometry>(rs, ref pointGeom, "");
					geoPts = modGeometry.GetPoints(pointGeom);
				}

				if (geoPts == null)
				{
					GeoMediaExtensions.GetGeometryObject<CompositePolylineGeometry>(rs, ref compGeom, "");
					geoPts = modGeometry.GetPoints(compGeom);
				}

				int count = geoPts.Count;
				for (int i = 1; i <= count; i++)
				{
					// Coordinate is a struct, so Add stores a copy and reusing pt for the next
					// vertex leaves earlier entries unchanged; the points collection is indexed
					// from 1.
					pt.x = geoPts.Item(i).X;
					pt.y = geoPts.Item(i).Y;
					pt.z = geoPts.Item(i).Z;
					Coordinates.Add(pt);
				}

				modUtilGM.NOReleaseComObject(geoPts);
				modUtilGM.NOReleaseComObject(pointGeom);
				modUtilGM.NOReleaseComObject(compGeom);
				modUtilGM.NOReleaseComObject(polylineGeom);

				return true;
			}
			catch (Exception ex)
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the geometry of the first row with idfieldname = id, or null when GeoMedia, the
		/// connection or the row is missing.
		/// </summary>
		internal object GetGeometry(bool source, string featureclass, string idfieldname, int id)
		{
			Connection conn;
			object geometry = null;

			conn = GetConnection(source);
			if (modWinMapFelles.gobjGeoApp == null)
				return null;
			if (conn == null)
				return null;

			GRecordset rs = OpenNIS.CreateGeometryRS(_mapview, conn, featureclass, idfieldname + "=" + Convert.ToString(id));
			if (rs.HasData())
				GeoMediaExtensions.GetGeometryObject<object>(rs, ref geometry, "");
			GeoMediaExtensionsNIS.CloseAndRelease(ref rs);
			return geometry;
		}

		/// <summary>
		/// Returns the geometries of all rows whose ID is in idvalues. The list is built as ",1,2"
		/// and Substring(1) trims the leading comma, giving "ID IN (1,2)". An empty idvalues gives
		/// an empty list without any query, while a missing GeoMedia or connection gives null.
		/// </summary>
		internal List<object> GetGeometries(bool source, string featureclass, string idfieldname, List<int> idvalues)
		{
			Connection conn;
			List<object> geometries = new List<object>();

			conn = GetConnection(source);
			string wherestring = "";
			if (modWinMapFelles.gobjGeoApp == null || conn == null)
				return null;

			GRecordset rs;

			foreach (int id in idvalues)
				wherestring = wherestring + "," + Convert.ToString(id);

			if (wherestring.Length > 0)
			{
				wherestring = idfieldname + " IN (" + wherestring.Substring(1) + ")";
				rs = OpenNIS.CreateGeometryRS(_mapview, conn, featureclass, wherestring);
				if (rs.HasData())
				{
					rs.MoveFirst();
					while (!rs.EOF)
					{
						object geometry = null;
						GeoMediaExtensions.GetGeometryObject<object>(rs, ref geometry, "");
						if (geometry != null)
							geometries.Add(geometry);
						rs.MoveNext();
					}

				}
				GeoMediaExtensionsNIS.CloseAndRelease(ref rs);
			}
			return geometries;
		}

		/// <summary>
		/// Reverses the direction of the geometry of the destination row "ID=id" with
		/// GeoMathService and writes it back; the empty field name is passed on to SetGeometry as
		/// it is. Returns false when there is no row, no geometry or an exception, and redraws the
		/// map only on success.
		/// </summary>
		public bool TurnDirection(int id, string TableName)
		{
			GeoMathService ogms;
			object geom, newgeom;
			bool retval;
			GRecordset rs = null;
			newgeom = null;
			geom = null;
			retval = false;

			if (_destinationconnection != null)
			{
				try
				{
					// The recordset is opened with no map view, as also done in CreatePoint.
					rs = OpenNIS.CreateGeometryRS(null, _destinationconnection, TableName, "ID=" + Convert.ToString(id));
					if (rs == null || rs.EOF && rs.BOF)
						return false;

					GeoMediaExtensions.GetGeometryObject<object>(rs, ref geom, "");
					if (geom == null)
					{
						GeoMediaExtensionsNIS.CloseAndRelease(ref rs);
						return false;
					}

					ogms = (GeoMathService)modUtilGM.NOCreateComObject("GeoMedia.GeoMathService");
					newgeom = ogms.ReverseGeometry(geom);
					rs.Edit();
					GeoMediaExtensions.SetGeometry(rs, "", newgeom, true);
					rs.Update();
					rs.Close();
					retval = true;
				}
				catch (Exception ex)
				{
					retval = false;
				}
				finally
				{
					modUtilGM.NOReleaseComObject(newgeom);
					modUtilGM.NOReleaseComObject(geom);
					GeoMediaExtensionsNIS.CloseAndRelease(ref rs);
				}
			}

			if (retval)
				UpdateMap();
			return retval;
		}

		public bool LogMode { get; set; }

		/// <summary>
		/// The first Log call of each instance overwrites the file and later calls append to it.
		/// </summary>
		bool blnNew = true;
		/// <summary>
		/// The log file lives in the TEMP directory and has a fixed name, so all instances write to
		/// the same file.
		/// </summary>
		string strTXTLogDir = Environment.GetEnvironmentVariable("TEMP") + "\\WinMapConnection.txt";
		public void Log(string logstring)
		{
			if (!LogMode)
				return;

			// The file is opened and closed on each call, so every line is on disk when Log
			// returns.
			StreamWriter logfile = new StreamWriter(strTXTLogDir, !(blnNew));
			blnNew = false;
			logfile.WriteLine(DateAndTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + logstring);
			logfile.Close();
		}

		/// <summary>
		/// Places a point with no external IDs, passing "" and -1 to the full overload.
		/// </summary>
		public int CreatePoint(string featureclass, string idfieldname, double x, double y, double z)
		{
			return CreatePoint(featureclass, idfieldname, x, y, z, "", -1, "", -1);
		}

		/// <summary>
		/// Places a new point in featureclassnew based on an existing object, looked up by its "ID"
		/// field. placement 1 uses the first vertex, 2 the last vertex, 3 the bounding-box center
		/// and 4 the length midpoint; any other value returns -1. The new point gets z = 0 and its
		/// ID is read from "ID".
		/// </summary>
		public int CreatePoint(bool basedonsource, string basedonfeatureclass, int gisid, string featureclassnew, int placement, string extidfieldname, int extid, string extidfieldname2, int extid2)
		{
			bool success = false;
			int functionreturnvalue = -1;
			double x = 0, y = 0;

			success = false;

			switch (placement)
			{
				case 1:
				case 2:
					List<Coordinate> Coordinates;
					Coordinates = new List<Coordinate>();
					success = GetCoordinates(basedonsource, gisid, basedonfeatureclass, "ID", ref Coordinates);
					// A lookup that returns no vertices counts as failure, so indexing the list
					// below never goes out of range.
					if (Coordinates.Count == 0)
						success = false;
					if (success)
					{
						if (placement == 1)
						{
							x = Coordinates[0].x;
							y = Coordinates[0].y;
						}
						else
						{
							x = Coordinates[Coordinates.Count - 1].x;
							y = Coordinates[Coordinates.Count - 1].y;
						}
					}
					break;
				case 3:
					success = GetCenterPoint(basedonsource, gisid, basedonfeatureclass, "ID", ref x, ref y);
					break;
				case 4:
					success = GetMidPoint(basedonsource, gisid, basedonfeatureclass, "ID", ref x, ref y);
					break;
			}
			if (success)
				functionreturnvalue = CreatePoint(featureclassnew, "ID", x, y, 0, extidfieldname, extid, extidfieldname2, extid2);
			return functionreturnvalue;
		}

		/// <summary>
		/// Opens the whole feature class on the destination with an empty filter, adds a row
		/// carrying the point and the external IDs, saves it, and reads idfieldname from the last
		/// row after Update. Returns -1 when there is no destination connection or any step throws.
		/// UpdateMap runs even on failure.
		/// </summary>
		internal int CreatePoint(string featureclass, string idfieldname, double x, double y, double z, string extidfieldname, int extid, string extidfieldname2 = "", int extid2 = -1)
		{
			object geom;
			int newid;
			GRecordset rs = null;
			geom = null;
			newid = -1;

			if (_destinationconnection != null)
			{
				try
				{
					rs = OpenNIS.CreateGeometryRS(null, _destinationconnection, featureclass, "");
					if (rs != null)
					{
						// Sett start verdier som skal inn i det nye objektet
						//
						string geomfield = GeoMediaExtensions.PrimaryGeometryFieldName(rs);
						PointGeometry pt = (PointGeometry)modUtilGM.NOCreateComObject("GeoMedia.PointGeometry");
						pt.Origin.X = x;
						pt.Origin.Y = y;
						pt.Origin.Z = z;
						rs.AddNew();
						GeoMediaExtensions.SetGeometry(rs, geomfield, pt, true);
						GeoMediaExtensions.SetValue(rs, extidfieldname, extid, true);
						// The second external ID is written only when its field name is given.
						if (!string.IsNullOrEmpty(extidfieldname2))
							GeoMediaExtensions.SetValue(rs, extidfieldname2, extid2, true);
						rs.Update();
						rs.MoveLast();
						newid = GeoMediaExtensions.GetInteger(rs, idfieldname);
						rs.Close();
					}
				}
				catch (Exception ex)
				{
					newid = -1;
				}
				finally
				{
					modUtilGM.NOReleaseComObject(geom);
					modUtilGM.NOReleaseComObject(rs);
				}
			}

			UpdateMap();
			return newid;
		}

		/// <summary>
		/// Fills three arrays of equal length with the name, database name and ConnectInfo of each
		/// connected GeoMedia connection, in collection order. The arrays are reset to empty first,
		/// and stay empty when GeoMedia is not running.
		/// </summary>
		public void GetOpenConnections(ref string[] names, ref string[] databases, ref string[] connectionstrings)
		{
			names = new string[] { };
			connectionstrings = new string[] { };
			databases = new string[] { };
			int c = 0;

			if (modWinMapFelles.gobjGeoApp == null)
			{
				return;
			}

			foreach (Connection conn in GeoMediaExtensionsNIS.GetConnections())
			{
				if (conn != null && conn.Status == StatusConnected)
				{
					// The arrays grow by one element for each match, so index c is the same
					// connection in all three.
					Array.Resize(ref names, c + 1);
					Array.Resize(ref connectionstrings, c + 1);
					Array.Resize(ref databases, c + 1);
					names[c] = conn.ConnectionName;
					databases[c] = ((GDatabase)conn.Database).Name;
					connectionstrings[c] = conn.ConnectInfo;
					c++;
				}
			}
		}
		#region IDisposable Support
		private bool disposedValue; // For å oppdage unødvendige kall

		/// <summary>
		/// Close runs only on the first call; later calls do nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!this.disposedValue)
				Close();
			this.disposedValue = true;
		}

		public void Dispose()
		{
			// Ikke legg til kode her. Opprydding gjøres i Dispose(bool disposing).
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
		/// <summary>
		/// Plain vertex with x, y and z; distance helpers in this class use only x and y.
		/// </summary>
		public struct Coordinate
		{
			public double x;
			public double y;
			public double z;
		}
	}
}
