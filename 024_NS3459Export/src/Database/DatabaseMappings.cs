/*
 * Supplies the name maps that ExportDatabaseHandler passes to ToList when it turns query result
 * tables into ParkTask, ParkTaskDetail and MatriseValue lists. Each value must equal a column name
 * or alias produced by the matching select. A new dictionary is built on every call, so a caller
 * can change its copy without affecting later calls.
 */
using System;
using System.Collections.Generic;

namespace NS3459Export.Database
{
	public class DatabaseMappings
	{
		public static Dictionary<string, string> ParkTaskMapping()
		{
			// The values follow the task select, where taskproc_name and tasktype_name are the two
			// description_no columns renamed. The objgrp values come back null for tasks loaded by
			// the query without utstyr.
			return new Dictionary<string, string>()
                    {
	                      {"ObjectID", "objectid"},
	                      {"JobCode", "jobbspes_k"},
	                      {"TaskCodeStandard", "taskproc_code"},
	                      {"TaskCodeComplete", "js_taskproc_code"},
	                      {"Name", "ovskrift"},
						  {"TaskProcName", "taskproc_name"},
	                      {"Comment", "kommentar"},
	                      {"TownCode", "protown_code"},
	                      {"PlantTypeCode", "prolandgroup_code"},
	                      {"PlantCode", "proland_code"},
	                      {"ElementGroupCode", "objgrp_code"},
	                      {"ElementTypeCode", "objgrp_type"},
						  {"TaskTypeCode", "tasktype_code"},
						  {"TaskTypeName","tasktype_name"}
                      };
		}

		public static Dictionary<string, string> ParkTaskDetailMapping()
		{
			// Matches the detail select, which also returns tek_nr; no entry here maps that
			// column.
			return new Dictionary<string, string>()
                    {
                          {"ObjectID", "objid"},
						  {"Value","tekn_verdi"},
	                      {"Index", "isyindex"},
						  {"Description","description_no"},
						  {"FieldType","fieldtype"},
						  {"FieldMapping","isyfieldmapping"}
                      };
		}

		public static Dictionary<string, string> MatriseMapping()
		{
			// Matches the select in GetMatriseValues, where std_text is the alias of the computed
			// gardetoNvl expression rather than the raw column.
			return new Dictionary<string, string>()
                    {
	                      {"TaskCodeStandard", "taskproc_code"},
	                      {"Index", "isyindex"},
	                      {"Value", "value_text"},
	                      {"ValueText", "std_text"}
	                      
                      };
		}
	}
}
