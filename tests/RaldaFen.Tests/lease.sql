-- Tables of the lease and invoicing jobs, only the columns the tests reach (sql_mode=ORACLE).
drop table if exists lealease, leasepro, leacpipro, leacpi, lealog, lealogdet, leaout, leaoutdet, leaexport, fakt_data, fakt_filformat, probldrom;
drop sequence if exists leaout__leaout_id;
drop sequence if exists leaoutdet__leaoutdet_id;
drop sequence if exists leaexport__leaexport_id;
create sequence leaout__leaout_id;
create sequence leaoutdet__leaoutdet_id;
create sequence leaexport__leaexport_id;
create table lealease (lealease_id number(10), sch_method varchar2(1), leacpi_type varchar2(10), sch_cost_pct number(10,2), sch_pct number(10,2), rent_start_date date, rent_end_date date, sch_date_from date, sch_cpi_repeat number(3), sch_base_month number(2), sch_cpi_month number(2), sch_master number(2));
create table leasepro (leasepro_id number(10), lealease_id number(10), pro_code varchar2(20), probld_code varchar2(20), proland_code varchar2(20), proground_code varchar2(20), probldfloor_code varchar2(20), probldflat_code varchar2(20), probldzone_code varchar2(20), probldrom_code varchar2(20), cost_sq number(12,2), cost_month number(12,2), cost_year number(12,2), sch_method varchar2(1), sch_pct number(10,2), sch_cost_pct number(10,2), leacpi_type varchar2(10), pay_flag number(2), date_from date, date_to date);
create table leacpipro (lealease_id number(10), leasepro_id number(10), pro_code varchar2(20), probld_code varchar2(20), proland_code varchar2(20), proground_code varchar2(20), probldfloor_code varchar2(20), probldflat_code varchar2(20), probldzone_code varchar2(20), probldrom_code varchar2(20), old_cost_sq number(12,2), new_cost_sq number(12,2), old_cost_month number(12,2), new_cost_month number(12,2), old_cost_year number(12,2), new_cost_year number(12,2), old_from_year number(4), old_from_month number(2), old_from_date date, old_to_year number(4), old_to_month number(2), old_to_date date, date_run date, user_run varchar2(30), sch_method varchar2(1), sch_pct number(10,2), leacpi_type varchar2(10), cpi_year_from number(4), cpi_month_from number(2), cpi_year_to number(4), cpi_month_to number(2), cpi_pct_used number(10,4));
create table leacpi (leacpi_type varchar2(10), cpi_year number(4), cpi_month number(2), cpi_value number(10,2));
create table lealog (leaout_id number(10), lealease_id number(10), batch_id number(10), inv_type varchar2(1), total_amount number(12,2), credit_flag number(2));
create table lealogdet (leaoutdet_id number(10), leaout_id number(10), article varchar2(10), det_amount number(12,2), det_amount_correction number(12,2));
create table leaout (leaout_id number(10), lealease_id number(10), batch_id number(10), inv_type varchar2(1), total_amount number(12,2), credit_flag number(2), credit_leaout_id number(10));
create table leaoutdet (leaoutdet_id number(10), leaout_id number(10), article varchar2(10), det_amount number(12,2), det_amount_correction number(12,2));
create table leaexport (leaexport_id number(10), batch_id number(10), batch_source varchar2(30), data varchar2(4000), filtype varchar2(10), linjetype varchar2(2));
create table fakt_data (filtype varchar2(10), linjetype varchar2(2), "sql" varchar2(2000));
create table fakt_filformat (filtype varchar2(10), linjetype varchar2(2), nr number(3), fra number(4), til number(4), lengde number(4), isyfelt varchar2(100), verdi varchar2(100), justering varchar2(1), justeringskarakter varchar2(1), kunde_lev varchar2(5), header varchar2(1), artdet varchar2(1), tekstdet varchar2(1), internt_navn varchar2(50), gardeto_beskrivelse varchar2(50));
create table probldrom (probld_code varchar2(20), probldrom_code varchar2(20), proov_code varchar2(2), occupied_from_date date, occupied_to_date date)
