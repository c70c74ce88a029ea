/*
 * Builds empty in-memory DataTable schemas for code and lookup tables and appends blank rows to
 * them. Each InsertNewRow_ method looks up its table by name in the caller's DataSet. If the table
 * is missing, it first calls the matching _DataSet builder, then creates a row from that table's
 * schema and adds it. The result is a status string: "OK" on success, otherwise the exception's
 * message. The builders declare fixed column names and types with no keys, constraints or
 * defaults, register the table, and swallow any exception, so a failed build only shows up later
 * as a null lookup in the insert method.
 */
using JTDBConn;
using NordeNia;
using System;
using System.Data;
using System.Windows.Forms;
namespace WELDEBEX
{
	public partial class cCodes : cObject
	{
		/// <summary>
		/// Generic form of the per-table insert methods below, taking the table name as an
		/// argument. The schema comes from codetable_DataSet, which is given the same name. The
		/// added row is blank: columns without a default value start as DBNull, and the row enters
		/// the table in the Added state. Callers have to fill in the key and description values
		/// themselves.
		/// </summary>
		private string InsertNewRow_codetable(ref DataSet ds, string s_tablename)
		{
			// "OK" is the success marker. Any other returned value is an error message, so callers
			// tell success from failure by comparing against this exact string.
			string s_result = "OK";
			try
			{
				// The schema is built lazily, at most once per DataSet. If the table already
				// exists, for example because rows were loaded earlier, its columns are reused as
				// they are and no builder runs.
				if (ds.Tables[s_tablename] == null)
				{
					// If the builder fails to register the table, the lookup on the next line
					// still returns null. NewRow then throws a NullReferenceException, which is
					// caught below and its message is returned instead of "OK".
					this.codetable_DataSet(ref ds, s_tablename);
				}
				// NewRow only creates a detached row carrying the table's columns. Until the next
				// line runs, the row is not part of the table.
				DataRow dataRow = ds.Tables[s_tablename].NewRow();
				// Rows.Add attaches the row, so it counts in Rows.Count and is picked up as an
				// insert by anything that later reads the table's added rows.
				ds.Tables[s_tablename].Rows.Add(dataRow);
			}
			catch (cDBException dbEx)
			{
				// cDBException is caught before the general handler so its JTMessage property
				// supplies the text rather than Message. Neither handler rethrows.
				s_result = dbEx.JTMessage;
			}
			catch (Exception ex)
			{
				// Any other failure, such as a null ds, a missing table or a column error, is
				// reported through its Message text. The exception itself is not returned.
				s_result = ex.Message;
			}
			// A failure before Rows.Add leaves no new row in the table. A failure after it cannot
			// happen here, because Rows.Add is the last step in the try block.
			return s_result;
		}
		/// <summary>
		/// Same lazy build-then-append pattern for t41personell_kategori. Its schema builder is
		/// t41personell_kategori_DataSet, whose column set is defined elsewhere in the class.
		/// </summary>
		private string InsertNewRow_t41personell_kategori(ref DataSet ds)
		{
			string s_result = "OK";
			try
			{
				if (ds.Tables["t41personell_kategori"] == null)
				{
					this.t41personell_kategori_DataSet(ref ds);
				}
				DataRow dataRow = ds.Tables["t41personell_kategori"].NewRow();
				ds.Tables["t41personell_kategori"].Rows.Add(dataRow);
			}
			catch (cDBException dbEx)
			{
				s_result = dbEx.JTMessage;
			}
			catch (Exception ex)
			{
				s_result = ex.Message;
			}
			return s_result;
		}
		/// <summary>
		/// Appends one blank row to t33leverandor, first creating the table through
		/// t33leverandor_DataSet if the DataSet lacks it. The result is "OK" or the caught message.
		/// </summary>
		private string InsertNewRow_t33leverandor(ref DataSet ds)
		{
			string s_result = "OK";
			try
			{
				if (ds.Tables["t33leverandor"] == null)
				{
					this.t33leverandor_DataSet(ref ds);
				}
				DataRow dataRow = ds.Tables["t33leverandor"].NewRow();
				ds.Tables["t33leverandor"].Rows.Add(dataRow);
			}
			catch (cDBException dbEx)
			{
				s_result = dbEx.JTMessage;
			}
			catch (Exception ex)
			{
				s_result = ex.Message;
			}
			return s_result;
		}
		/// <summary>
		/// Appends a blank row to t127klassifisering. When the table is absent,
		/// t127klassifisering_DataSet (below) supplies a string key column viktig_k and six
		/// beskrivelse_ string columns, all starting as DBNull in the new row.
		/// </summary>
		private string InsertNewRow_t127klassifisering(ref DataSet ds)
		{
			string s_result = "OK";
			try
			{
				if (ds.Tables["t127klassifisering"] == null)
				{
					this.t127klassifisering_DataSet(ref ds);
				}
				DataRow dataRow = ds.Tables["t127klassifisering"].NewRow();
				ds.Tables["t127klassifisering"].Rows.Add(dataRow);
			}
			catch (cDBException dbEx)
			{
				s_result = dbEx.JTMessage;
			}
			catch (Exception ex)
			{
				s_result = ex.Message;
			}
			return s_result;
		}
		/// <summary>
		/// Appends a blank row to t268personsikkerhet. The schema comes from
		/// t268personsikkerhet_DataSet if the table is not yet present.
		/// </summary>
		private string InsertNewRow_t268personsikkerhet(ref DataSet ds)
		{
			string s_result = "OK";
			try
			{
				if (ds.Tables["t268personsikkerhet"] == null)
				{
					this.t268personsikkerhet_DataSet(ref ds);
				}
				DataRow dataRow = ds.Tables["t268personsikkerhet"].NewRow();
				ds.Tables["t268personsikkerhet"].Rows.Add(dataRow);
			}
			catch (cDBException dbEx)
			{
				s_result = dbEx.JTMessage;
			}
			catch (Exception ex)
			{
				s_result = ex.Message;
			}
			return s_result;
		}
		/// <summary>
		/// Appends a blank row to t146person. The builder call omits the this qualifier, but it
		/// resolves to the same instance method as in the other insert methods.
		/// </summary>
		private string InsertNewRow_t146person(ref DataSet ds)
		{
			string s_result = "OK";
			try
			{
				if (ds.Tables["t146person"] == null)
				{
					t146person_DataSet(ref ds);
				}
				DataRow dataRow = ds.Tables["t146person"].NewRow();
				ds.Tables["t146person"].Rows.Add(dataRow);
			}
			catch (cDBException dbEx)
			{
				s_result = dbEx.JTMessage;
			}
			catch (Exception ex)
			{
				s_result = ex.Message;
			}
			return s_result;
		}
		/// <summary>
		/// Appends a blank row to t220jobbspes_kode. A freshly built table has the string key kode,
		/// six beskrivelse_ columns and prosj_ref, all string-typed.
		/// </summary>
		private string InsertNewRow_t220jobbspes_kode(ref DataSet ds)
		{
			string s_result = "OK";
			try
			{
				if (ds.Tables["t220jobbspes_kode"] == null)
				{
					this.t220jobbspes_kode_DataSet(ref ds);
				}
				DataRow dataRow = ds.Tables["t220jobbspes_kode"].NewRow();
				ds.Tables["t220jobbspes_kode"].Rows.Add(dataRow);
			}
			catch (cDBException dbEx)
			{
				s_result = dbEx.JTMessage;
			}
			catch (Exception ex)
			{
				s_result = ex.Message;
			}
			return s_result;
		}
		/// <summary>
		/// Appends a blank row to t123omstendighet. A built table has omstendig_k, six beskrivelse_
		/// columns and status_k, all strings with no default, so status_k starts as DBNull.
		/// </summary>
		private string InsertNewRow_t123omstendighet(ref DataSet ds)
		{
			string s_result = "OK";
			try
			{
				if (ds.Tables["t123omstendighet"] == null)
				{
					this.t123omstendighet_DataSet(ref ds);
				}
				DataRow dataRow = ds.Tables["t123omstendighet"].NewRow();
				ds.Tables["t123omstendighet"].Rows.Add(dataRow);
			}
			catch (cDBException dbEx)
			{
				s_result = dbEx.JTMessage;
			}
			catch (Exception ex)
			{
				s_result = ex.Message;
			}
			return s_result;
		}
		/// <summary>
		/// Appends a blank row to t124arsak. Its built schema mirrors t123omstendighet with arsak_k
		/// as the key column: eight string columns, including status_k.
		/// </summary>
		private string InsertNewRow_t124arsak(ref DataSet ds)
		{
			string s_result = "OK";
			try
			{
				if (ds.Tables["t124arsak"] == null)
				{
					this.t124arsak_DataSet(ref ds);
				}
				DataRow dataRow = ds.Tables["t124arsak"].NewRow();
				ds.Tables["t124arsak"].Rows.Add(dataRow);
			}
			catch (cDBException dbEx)
			{
				s_result = dbEx.JTMessage;
			}
			catch (Exception ex)
			{
				s_result = ex.Message;
			}
			return s_result;
		}
		/// <summary>
		/// Public, so callers outside the class can add rows to t23jobb_kategori. In a built table
		/// the indeks column is typed int, so a later assignment of a non-numeric string to it
		/// throws. The blank row holds DBNull there.
		/// </summary>
		public string InsertNewRow_t23jobb_kategori(ref DataSet ds)
		{
			string s_result = "OK";
			try
			{
				if (ds.Tables["t23jobb_kategori"] == null)
				{
					this.t23jobb_kategori_DataSet(ref ds);
				}
				DataRow dataRow = ds.Tables["t23jobb_kategori"].NewRow();
				ds.Tables["t23jobb_kategori"].Rows.Add(dataRow);
			}
			catch (cDBException dbEx)
			{
				s_result = dbEx.JTMessage;
			}
			catch (Exception ex)
			{
				s_result = ex.Message;
			}
			return s_result;
		}
		/// <summary>
		/// Public insert for t239sja_konf. In a built table the first column sjapkt_nr is an int,
		/// unlike the string keys of most other code tables, so the caller must supply a number for
		/// it.
		/// </summary>
		public string InsertNewRow_t239sja_konf(ref DataSet ds)
		{
			string s_result = "OK";
			try
			{
				if (ds.Tables["t239sja_konf"] == null)
				{
					this.t239sja_konf_DataSet(ref ds);
				}
				DataRow dataRow = ds.Tables["t239sja_konf"].NewRow();
				ds.Tables["t239sja_konf"].Rows.Add(dataRow);
			}
			catch (cDBException dbEx)
			{
				s_result = dbEx.JTMessage;
			}
			catch (Exception ex)
			{
				s_result = ex.Message;
			}
			return s_result;
		}
		/// <summary>
		/// Public insert for t148tema. A built table has only two string columns, tema_k and
		/// tema_t.
		/// </summary>
		public string InsertNewRow_t148tema(ref DataSet ds)
		{
			string s_result = "OK";
			try
			{
				if (ds.Tables["t148tema"] == null)
				{
					this.t148tema_DataSet(ref ds);
				}
				DataRow dataRow = ds.Tables["t148tema"].NewRow();
				ds.Tables["t148tema"].Rows.Add(dataRow);
			}
			catch (cDBException dbEx)
			{
				s_result = dbEx.JTMessage;
			}
			catch (Exception ex)
			{
				s_result = ex.Message;
			}
			return s_result;
		}
		/// <summary>
		/// Public insert for t151artskode. A built table has the string columns kode, navn,
		/// skjult_kode and arts_rel.
		/// </summary>
		public string InsertNewRow_t151artskode(ref DataSet ds)
		{
			string s_result = "OK";
			try
			{
				if (ds.Tables["t151artskode"] == null)
				{
					this.t151artskode_DataSet(ref ds);
				}
				DataRow dataRow = ds.Tables["t151artskode"].NewRow();
				ds.Tables["t151artskode"].Rows.Add(dataRow);
			}
			catch (cDBException dbEx)
			{
				s_result = dbEx.JTMessage;
			}
			catch (Exception ex)
			{
				s_result = ex.Message;
			}
			return s_result;
		}
		/// <summary>
		/// Public insert for t152avgiftskode. In a built table sats_belop is typed double, so
		/// values assigned to it must convert to a number; the blank row starts with DBNull there.
		/// </summary>
		public string InsertNewRow_t152avgiftskode(ref DataSet ds)
		{
			string s_result = "OK";
			try
			{
				if (ds.Tables["t152avgiftskode"] == null)
				{
					this.t152avgiftskode_DataSet(ref ds);
				}
				DataRow dataRow = ds.Tables["t152avgiftskode"].NewRow();
				ds.Tables["t152avgiftskode"].Rows.Add(dataRow);
			}
			catch (cDBException dbEx)
			{
				s_result = dbEx.JTMessage;
			}
			catch (Exception ex)
			{
				s_result = ex.Message;
			}
			return s_result;
		}
		/// <summary>
		/// Public insert for t153objektkode. A built table carries three string columns plus aar as
		/// an int.
		/// </summary>
		public string InsertNewRow_t153objektkode(ref DataSet ds)
		{
			string s_result = "OK";
			try
			{
				if (ds.Tables["t153objektkode"] == null)
				{
					this.t153objektkode_DataSet(ref ds);
				}
				DataRow dataRow = ds.Tables["t153objektkode"].NewRow();
				ds.Tables["t153objektkode"].Rows.Add(dataRow);
			}
			catch (cDBException dbEx)
			{
				s_result = dbEx.JTMessage;
			}
			catch (Exception ex)
			{
				s_result = ex.Message;
			}
			return s_result;
		}
		/// <summary>
		/// Public insert for t154aktivitetskode. A built table holds kode, navn, firma_k and
		/// person_k, all as strings.
		/// </summary>
		public string InsertNewRow_t154aktivitetskode(ref DataSet ds)
		{
			string s_result = "OK";
			try
			{
				if (ds.Tables["t154aktivitetskode"] == null)
				{
					this.t154aktivitetskode_DataSet(ref ds);
				}
				DataRow dataRow = ds.Tables["t154aktivitetskode"].NewRow();
				ds.Tables["t154aktivitetskode"].Rows.Add(dataRow);
			}
			catch (cDBException dbEx)
			{
				s_result = dbEx.JTMessage;
			}
			catch (Exception ex)
			{
				s_result = ex.Message;
			}
			return s_result;
		}
		/// <summary>
		/// Unlike the other insert methods, this one presets a column before attaching the row. It
		/// therefore depends on the t77utstyr_type table, whether built by t77utstyr_type_DataSet
		/// or loaded earlier, having a column named kategori.
		/// </summary>
		private string InsertNewRow_t77utstyr_type(ref DataSet ds)
		{
			string s_result = "OK";
			try
			{
				if (ds.Tables["t77utstyr_type"] == null)
				{
					this.t77utstyr_type_DataSet(ref ds);
				}
				DataRow dataRow = ds.Tables["t77utstyr_type"].NewRow();
				// The value is set while the row is still detached, so the row is added already
				// carrying "U". If the table has no kategori column, an ArgumentException is
				// raised here, caught below, and the row is never added.
				dataRow["kategori"] = "U";
				ds.Tables["t77utstyr_type"].Rows.Add(dataRow);
			}
			catch (cDBException dbEx)
			{
				s_result = dbEx.JTMessage;
			}
			catch (Exception ex)
			{
				s_result = ex.Message;
			}
			return s_result;
		}
		/// <summary>
		/// Public builder that registers an empty t149firma table with twelve string columns,
		/// firma_k first. Column order fixes each column's ordinal, so index-based readers depend
		/// on it. No insert method in this file targets this table.
		/// </summary>
		public void t149firma_DataSet(ref DataSet ds_object)
		{
			try
			{
				// The name passed to DataTable becomes the key that Tables[...] lookups use. It
				// must match the literal used by any code that looks the table up.
				DataTable dataTable = new DataTable("t149firma");
				DataColumn column = new DataColumn("firma_k", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("firma_navn", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("firma_t", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("telefon", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("web_adresse", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("telefax", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("postnr", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("poststed", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("land", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("besoksadr", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("kundenr", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("merknad", typeof(string));
				dataTable.Columns.Add(column);
				// Tables.Add throws if the DataSet already holds a table with this name, or if
				// ds_object is null. The empty catch discards either case, so a second call leaves
				// the first table in place and reports nothing.
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Registers an empty t18instans table of twelve string columns: inst_k, name and reference
		/// fields, four adr_t address lines, contact numbers and instinfo_t. Any exception is
		/// swallowed.
		/// </summary>
		private void t18instans_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t18instans");
				DataColumn column = new DataColumn("inst_k", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("instnavn", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("refpers", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("adr_t1", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("adr_t2", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("adr_t3", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("adr_t4", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("telefon", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("telefax", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("telex", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("mobil_tlf", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("instinfo_t", typeof(string));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Builds the t127klassifisering schema used lazily by InsertNewRow_t127klassifisering:
		/// string key viktig_k plus beskrivelse_no, _en, _se, _de, _es and _fr.
		/// </summary>
		private void t127klassifisering_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t127klassifisering");
				DataColumn column = new DataColumn("viktig_k", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_no", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_en", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_se", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_de", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_es", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_fr", typeof(string));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Builds the t220jobbspes_kode schema used by InsertNewRow_t220jobbspes_kode. It has eight
		/// string columns, ending with prosj_ref after the six beskrivelse_ columns.
		/// </summary>
		private void t220jobbspes_kode_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t220jobbspes_kode");
				DataColumn column = new DataColumn("kode", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_no", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_en", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_se", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_de", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_es", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_fr", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("prosj_ref", typeof(string));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Builds the t23jobb_kategori schema. Of its nine columns, only indeks is an int;
		/// jobbkat_k, the six beskrivelse_ columns and status are strings.
		/// </summary>
		private void t23jobb_kategori_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t23jobb_kategori");
				DataColumn column = new DataColumn("jobbkat_k", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_no", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_en", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_se", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_de", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_es", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_fr", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("status", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("indeks", typeof(int));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Builds the t239sja_konf schema: int sjapkt_nr, six beskrivelse_ columns and
		/// sja_beskrivelse as strings. If Tables.Add fails, InsertNewRow_t239sja_konf later reports
		/// a null-reference message instead of the cause.
		/// </summary>
		private void t239sja_konf_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t239sja_konf");
				DataColumn column = new DataColumn("sjapkt_nr", typeof(int));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_no", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_en", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_se", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_de", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_es", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_fr", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("sja_beskrivelse", typeof(string));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Builds the t124arsak schema: arsak_k, the six beskrivelse_ columns and status_k, eight
		/// strings in that order.
		/// </summary>
		private void t124arsak_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t124arsak");
				DataColumn column = new DataColumn("arsak_k", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_no", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_en", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_se", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_de", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_es", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_fr", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("status_k", typeof(string));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Builds the t123omstendighet schema, which has the same shape as t124arsak except that
		/// omstendig_k is the key column.
		/// </summary>
		private void t123omstendighet_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t123omstendighet");
				DataColumn column = new DataColumn("omstendig_k", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_no", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_en", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_se", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_de", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_es", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_fr", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("status_k", typeof(string));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Builds the two-column t148tema schema, tema_k and tema_t, both strings.
		/// </summary>
		private void t148tema_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t148tema");
				DataColumn column = new DataColumn("tema_k", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("tema_t", typeof(string));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Builds the t151artskode schema of four string columns, in the order kode, navn,
		/// skjult_kode, arts_rel.
		/// </summary>
		private void t151artskode_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t151artskode");
				DataColumn column = new DataColumn("kode", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("navn", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("skjult_kode", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("arts_rel", typeof(string));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Registers an empty t186art_avg table with two string columns, art and avgift. No insert
		/// method in this file covers it.
		/// </summary>
		private void t186art_avg_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t186art_avg");
				DataColumn column = new DataColumn("art", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("avgift", typeof(string));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Builds the t152avgiftskode schema. Three string columns are followed by sats_belop as a
		/// double, the only numeric column in this table.
		/// </summary>
		private void t152avgiftskode_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t152avgiftskode");
				DataColumn column = new DataColumn("kode", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("navn", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("avg_type", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("sats_belop", typeof(double));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Builds the t153objektkode schema: kode, navn, omrade_k and gruppe_k as strings, then aar
		/// as an int.
		/// </summary>
		private void t153objektkode_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t153objektkode");
				DataColumn column = new DataColumn("kode", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("navn", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("omrade_k", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("gruppe_k", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("aar", typeof(int));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Builds the t154aktivitetskode schema of four string columns: kode, navn, firma_k and
		/// person_k.
		/// </summary>
		private void t154aktivitetskode_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t154aktivitetskode");
				DataColumn column = new DataColumn("kode", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("navn", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("firma_k", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("person_k", typeof(string));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Registers an empty t245budsjettrevisjon table. Its first three columns, aar, periode and
		/// rev, are ints; navn and laast are strings. The three int columns are not combined into a
		/// key.
		/// </summary>
		private void t245budsjettrevisjon_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t245budsjettrevisjon");
				DataColumn column = new DataColumn("aar", typeof(int));
				dataTable.Columns.Add(column);
				column = new DataColumn("periode", typeof(int));
				dataTable.Columns.Add(column);
				column = new DataColumn("rev", typeof(int));
				dataTable.Columns.Add(column);
				column = new DataColumn("navn", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("laast", typeof(string));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Registers an empty t248avskrivning table with just two string columns, kode and navn.
		/// </summary>
		private void t248avskrivning_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t248avskrivning");
				DataColumn column = new DataColumn("kode", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("navn", typeof(string));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Registers an empty t74relasjonskode table: a string kode followed by the six
		/// beskrivelse_ string columns.
		/// </summary>
		private void t74relasjonskode_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t74relasjonskode");
				DataColumn column = new DataColumn("kode", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_no", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_en", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_se", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_de", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_es", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_fr", typeof(string));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Registers an empty t263kvittpunkter table. It has kategori, int indeks, kvittype, six
		/// ledetekst_ text columns, and godkjenn_utf and godkjenn_lukk as strings. indeks is the
		/// only non-string column.
		/// </summary>
		private void t263kvittpunkter_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t263kvittpunkter");
				DataColumn column = new DataColumn("kategori", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("indeks", typeof(int));
				dataTable.Columns.Add(column);
				column = new DataColumn("kvittype", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("ledetekst_no", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("ledetekst_en", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("ledetekst_se", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("ledetekst_de", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("ledetekst_es", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("ledetekst_fr", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("godkjenn_utf", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("godkjenn_lukk", typeof(string));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Registers an empty t265kvittskjemaer table. It shares kategori, the ledetekst_ columns
		/// and the two godkjenn_ columns with t263kvittpunkter, drops indeks and kvittype, and ends
		/// with skjematype.
		/// </summary>
		private void t265kvittskjemaer_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t265kvittskjemaer");
				DataColumn column = new DataColumn("kategori", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("ledetekst_no", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("ledetekst_en", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("ledetekst_se", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("ledetekst_de", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("ledetekst_es", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("ledetekst_fr", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("godkjenn_utf", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("godkjenn_lukk", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("skjematype", typeof(string));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Registers an empty t113dok_type table: kode, six beskrivelse_ columns, then type_start
		/// and type_ext, all strings.
		/// </summary>
		private void t113dok_type_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t113dok_type");
				DataColumn column = new DataColumn("kode", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_no", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_en", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_se", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_de", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_es", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_fr", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("type_start", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("type_ext", typeof(string));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Registers an empty t172nedetidkost table with twenty-one columns in this order:
		/// kategori, ten string columns k1 through k10, six beskrivelse_ columns, and four double
		/// columns timepris1 through timepris4.
		/// </summary>
		private void t172nedetidkost_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t172nedetidkost");
				DataColumn column = new DataColumn("kategori", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("k1", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("k2", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("k3", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("k4", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("k5", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("k6", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("k7", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("k8", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("k9", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("k10", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_no", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_en", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_se", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_de", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_es", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_fr", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("timepris1", typeof(double));
				dataTable.Columns.Add(column);
				column = new DataColumn("timepris2", typeof(double));
				dataTable.Columns.Add(column);
				column = new DataColumn("timepris3", typeof(double));
				dataTable.Columns.Add(column);
				column = new DataColumn("timepris4", typeof(double));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Registers an empty t32lagrings_kode table. The string type column sits between the key
		/// lagring_k and the six beskrivelse_ columns, which shifts their ordinals by one compared
		/// with most other code tables.
		/// </summary>
		private void t32lagrings_kode_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t32lagrings_kode");
				DataColumn column = new DataColumn("lagring_k", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("type", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_no", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_en", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_se", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_de", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_es", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_fr", typeof(string));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Registers an empty t63vedl_holds_kode table: key vedlhold_k plus the six beskrivelse_
		/// string columns.
		/// </summary>
		private void t63vedl_holds_kode_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t63vedl_holds_kode");
				DataColumn column = new DataColumn("vedlhold_k", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_no", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_en", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_se", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_de", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_es", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_fr", typeof(string));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Registers an empty t228arbeidsordre table: kode and status, then the six beskrivelse_
		/// columns, all strings.
		/// </summary>
		private void t228arbeidsordre_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("t228arbeidsordre");
				DataColumn column = new DataColumn("kode", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("status", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_no", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_en", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_se", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_de", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_es", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("beskrivelse_fr", typeof(string));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Registers an empty kobl_arbordr_omr table pairing a string order-number column with an
		/// int objectid. Like every builder here, it returns nothing and discards any error from
		/// Tables.Add.
		/// </summary>
		private void kobl_arbordr_omr_DataSet(ref DataSet ds_object)
		{
			try
			{
				DataTable dataTable = new DataTable("kobl_arbordr_omr");
				DataColumn column = new DataColumn("agresso_arbordrenr", typeof(string));
				dataTable.Columns.Add(column);
				column = new DataColumn("objectid", typeof(int));
				dataTable.Columns.Add(column);
				ds_object.Tables.Add(dataTable);
			}
			catch (Exception)
			{
			}
		}
	}
}
