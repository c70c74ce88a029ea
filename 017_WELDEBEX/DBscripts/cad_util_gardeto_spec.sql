-- Package cad_util_gardeto: the CAD import (GaldeVik ImportCad) moves the scanned entities of a
-- drawing from cadscan into cadimport, one object handle at a time, through into_cadimport.
-- Run by cJTDBUpdate.UpdateDortaZaDBFromRes before cad_util_gardeto_body.
create or replace package cad_util_gardeto as
procedure into_cadimport(v_fsdraw_id in number, v_cad_object_handle in varchar2, date_run in date, v_fsuser_code in varchar2);
end cad_util_gardeto;
