-- Package body cad_util_gardeto (spec in cad_util_gardeto_spec).
-- The body goes to the server as one statement with its lines joined, so it holds no line comments.
--
-- into_cadimport does for one object handle of a drawing what ImportCad.InsertIntoCadImportFloor
-- does in code for SQL Server. The scanned rows of the handle (cadscan, block attributes left
-- out, in entity sequence) give one cadimport row: type, layer, text, link and the values of the
-- last row, area and length scaled by the drawing unit (the unit of the scan, else of the drawing
-- fsdraw, else 1 for a map drawing, else 0.001) and rounded to 4 decimals, action_flag 0, the run
-- date and user given, and the geometry: a closed polygon of all points for a POLY entity, the
-- first point for a TEXT entity. A BLOCK entity keeps its text as block name and gets its
-- attributes as cadblock rows, and the attribute the drawing rule names as room code (room_code_blatt
-- of the room block room_block_name) becomes the text of the cadimport row. Rows of the handle
-- from an earlier call are replaced, so a handle listed twice gives one row.
create or replace package body cad_util_gardeto as
procedure into_cadimport(v_fsdraw_id in number, v_cad_object_handle in varchar2, date_run in date, v_fsuser_code in varchar2)
is
v_date_run date := nvl(date_run, sysdate);
v_count number := 0;
v_first_type varchar2(30);
v_type varchar2(30);
v_layer varchar2(255);
v_text varchar2(2000);
v_block_name varchar2(255);
v_area number;
v_length number;
v_scan_unit number;
v_link_dwg_app varchar2(255);
v_link_key varchar2(255);
v_point varchar2(200);
v_first_point varchar2(200);
v_points varchar2(32000);
v_unit number;
v_draw_unit number;
v_map_flag number := 0;
v_room_block_name varchar2(255);
v_room_code_blatt varchar2(255);
v_wkt varchar2(32000);
begin
delete from cadblock where fsdraw_id = v_fsdraw_id and cad_object_handle = v_cad_object_handle;
delete from cadimport where fsdraw_id = v_fsdraw_id and cad_object_handle = v_cad_object_handle;
for rscan in (select cad_entity_type, cad_entity_layer, cad_entity_text, cad_entity_xpos, cad_entity_ypos, cad_entity_area, cad_entity_length, cad_drawing_unit, link_dwg_app, link_key from cadscan where fsdraw_id = v_fsdraw_id and cad_entity_type <> 'BLOCK_ATTRIB' and cad_object_handle = v_cad_object_handle order by cad_entity_sequence) loop
v_count := v_count + 1;
v_point := nvl(rscan.cad_entity_xpos, 0) || ' ' || nvl(rscan.cad_entity_ypos, 0);
if v_count = 1 then
v_first_type := rscan.cad_entity_type;
v_first_point := v_point;
v_points := v_point;
else
v_points := v_points || ', ' || v_point;
end if;
v_type := rscan.cad_entity_type;
v_layer := rscan.cad_entity_layer;
v_text := rscan.cad_entity_text;
v_area := rscan.cad_entity_area;
v_length := rscan.cad_entity_length;
v_scan_unit := rscan.cad_drawing_unit;
v_link_dwg_app := rscan.link_dwg_app;
v_link_key := rscan.link_key;
end loop;
if v_count = 0 then
return;
end if;
for rdraw in (select f.cad_drawing_unit, nvl(f.map_flag, 0) map_flag, c.room_block_name, c.room_code_blatt from fsdraw f left outer join cadrule c on c.cadrule_id = f.cadrule_id where f.fsdraw_id = v_fsdraw_id) loop
v_draw_unit := rdraw.cad_drawing_unit;
v_map_flag := rdraw.map_flag;
v_room_block_name := rdraw.room_block_name;
v_room_code_blatt := rdraw.room_code_blatt;
exit;
end loop;
if nvl(v_scan_unit, 0) <> 0 then
v_unit := v_scan_unit;
elsif nvl(v_draw_unit, 0) <> 0 then
v_unit := v_draw_unit;
elsif v_map_flag <> 0 then
v_unit := 1;
else
v_unit := 0.001;
end if;
if v_first_type = 'BLOCK' then
v_block_name := v_text;
v_text := null;
end if;
if substr(v_first_type, 1, 4) = 'POLY' and v_count >= 3 then
v_wkt := 'POLYGON ((' || v_points || ', ' || v_first_point || '))';
insert into cadimport (fsdraw_id, cad_object_handle, cad_entity_type, cad_entity_layer, blockname, cad_entity_text, cad_entity_area, cad_entity_length, link_dwg_app, link_key, action_flag, date_run, fsuser_code, geometry) values (v_fsdraw_id, v_cad_object_handle, v_type, v_layer, v_block_name, v_text, round(nvl(v_area, 0) * v_unit * v_unit, 4), round(nvl(v_length, 0) * v_unit, 4), v_link_dwg_app, v_link_key, 0, v_date_run, v_fsuser_code, st_polyfromtext(v_wkt, 0));
elsif substr(v_first_type, 1, 4) = 'TEXT' then
v_wkt := 'POINT (' || v_first_point || ')';
insert into cadimport (fsdraw_id, cad_object_handle, cad_entity_type, cad_entity_layer, blockname, cad_entity_text, cad_entity_area, cad_entity_length, link_dwg_app, link_key, action_flag, date_run, fsuser_code, geometry) values (v_fsdraw_id, v_cad_object_handle, v_type, v_layer, v_block_name, v_text, round(nvl(v_area, 0) * v_unit * v_unit, 4), round(nvl(v_length, 0) * v_unit, 4), v_link_dwg_app, v_link_key, 0, v_date_run, v_fsuser_code, st_pointfromtext(v_wkt, 0));
else
insert into cadimport (fsdraw_id, cad_object_handle, cad_entity_type, cad_entity_layer, blockname, cad_entity_text, cad_entity_area, cad_entity_length, link_dwg_app, link_key, action_flag, date_run, fsuser_code) values (v_fsdraw_id, v_cad_object_handle, v_type, v_layer, v_block_name, v_text, round(nvl(v_area, 0) * v_unit * v_unit, 4), round(nvl(v_length, 0) * v_unit, 4), v_link_dwg_app, v_link_key, 0, v_date_run, v_fsuser_code);
end if;
if v_first_type = 'BLOCK' then
for rattr in (select cad_entity_attrib, cad_entity_text from cadscan where fsdraw_id = v_fsdraw_id and cad_entity_type = 'BLOCK_ATTRIB' and cad_object_handle = v_cad_object_handle order by cad_entity_sequence) loop
insert into cadblock (fsdraw_id, cad_object_handle, cad_entity_attrib, cad_entity_text) values (v_fsdraw_id, v_cad_object_handle, rattr.cad_entity_attrib, rattr.cad_entity_text);
if v_block_name = v_room_block_name and rattr.cad_entity_attrib = v_room_code_blatt then
update cadimport set cad_entity_text = rattr.cad_entity_text where fsdraw_id = v_fsdraw_id and cad_object_handle = v_cad_object_handle;
end if;
end loop;
end if;
end into_cadimport;
end cad_util_gardeto;
