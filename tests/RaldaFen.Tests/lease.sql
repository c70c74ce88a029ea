-- Tables of the lease and invoicing jobs, only the columns the tests reach (sql_mode=ORACLE).
drop table if exists lealease, leasepro, leacpipro, leacpi, lealog, lealogdet, leaout, leaoutdet, leaexport, fakt_data, fakt_filformat, probldrom, leaseadd, leasesub, leaaddtype, leaserep, leastatus, repcontact, pro, proground, probld, proland, probldfloor, probldflat, prozip, invvat, ecorep, repaddress;
drop sequence if exists leaout__leaout_id;
drop sequence if exists leaoutdet__leaoutdet_id;
drop sequence if exists leaexport__leaexport_id;
create sequence leaout__leaout_id;
create sequence leaoutdet__leaoutdet_id;
create sequence leaexport__leaexport_id;
create table lealease (lealease_id number(10), sch_method varchar2(1), leacpi_type varchar2(10), sch_cost_pct number(10,2), sch_pct number(10,2), rent_start_date date, rent_end_date date, sch_date_from date, sch_cpi_repeat number(3), sch_base_month number(2), sch_cpi_month number(2), sch_master number(2),
  fsmodule varchar2(30), ecocompany_code varchar2(10), lea_type varchar2(20), lea_status varchar2(20), leainv_type varchar2(20), credit_invvat_code varchar2(10), credit_ecoact_code varchar2(20), your_ref varchar2(100), your_orderer varchar2(100), lease_ident varchar2(50), description varchar2(255),
  prev_year_amount number(14,2), current_year_amount number(14,2), current_year_amount_org number(14,2), estimated_date date, expiration_date date, seasoncontract number(2), leafreq_type varchar2(10), day_due number(2), month_due number(2), pay_dates varchar2(100), sch_auto number(2));
create table leasepro (leasepro_id number(10), lealease_id number(10), pro_code varchar2(20), probld_code varchar2(20), proland_code varchar2(20), proground_code varchar2(20), probldfloor_code varchar2(20), probldflat_code varchar2(20), probldzone_code varchar2(20), probldrom_code varchar2(20), cost_sq number(12,2), cost_month number(12,2), cost_year number(12,2), sch_method varchar2(1), sch_pct number(10,2), sch_cost_pct number(10,2), leacpi_type varchar2(10), pay_flag number(2), date_from date, date_to date,
  leaadd_id number(10), article varchar2(10), incl_article varchar2(10), objinf_id number(10), season_start_day number(2), season_start_month number(2), season_end_day number(2), season_end_month number(2), ecocost_code varchar2(20), prosj_ref varchar2(20), credit_ecoact_code varchar2(20), address varchar2(255), area number(12,2));
create table leacpipro (lealease_id number(10), leasepro_id number(10), pro_code varchar2(20), probld_code varchar2(20), proland_code varchar2(20), proground_code varchar2(20), probldfloor_code varchar2(20), probldflat_code varchar2(20), probldzone_code varchar2(20), probldrom_code varchar2(20), old_cost_sq number(12,2), new_cost_sq number(12,2), old_cost_month number(12,2), new_cost_month number(12,2), old_cost_year number(12,2), new_cost_year number(12,2), old_from_year number(4), old_from_month number(2), old_from_date date, old_to_year number(4), old_to_month number(2), old_to_date date, date_run date, user_run varchar2(30), sch_method varchar2(1), sch_pct number(10,2), leacpi_type varchar2(10), cpi_year_from number(4), cpi_month_from number(2), cpi_year_to number(4), cpi_month_to number(2), cpi_pct_used number(10,4));
create table leacpi (leacpi_type varchar2(10), cpi_year number(4), cpi_month number(2), cpi_value number(10,2));
create table lealog (leaout_id number(10), lealease_id number(10), batch_id number(10), ecorep_id number(10), repaddress_id number(10), inv_type varchar2(1), total_amount number(12,2), credit_flag number(2));
create table lealogdet (leaoutdet_id number(10), leaout_id number(10), article varchar2(10), incl_article varchar2(10), description varchar2(255), det_amount number(12,2), det_amount_correction number(12,2));
create table leaout (leaout_id number(10), lealease_id number(10), batch_id number(10), inv_type varchar2(1), total_amount number(12,2), credit_flag number(2), credit_leaout_id number(10));
create table leaoutdet (leaoutdet_id number(10), leaout_id number(10), leasedet_type varchar2(20), leasedet_id number(10), article varchar2(10), det_amount number(12,2), det_amount_correction number(12,2));
create table leaexport (leaexport_id number(10), batch_id number(10), batch_source varchar2(30), data varchar2(4000), filtype varchar2(10), linjetype varchar2(2));
create table fakt_data (filtype varchar2(10), linjetype varchar2(2), "sql" varchar2(2000));
create table fakt_filformat (filtype varchar2(10), linjetype varchar2(2), nr number(3), fra number(4), til number(4), lengde number(4), isyfelt varchar2(100), verdi varchar2(100), justering varchar2(1), justeringskarakter varchar2(1), kunde_lev varchar2(5), header varchar2(1), artdet varchar2(1), tekstdet varchar2(1), internt_navn varchar2(50), gardeto_beskrivelse varchar2(50));
create table probldrom (probld_code varchar2(20), probldrom_code varchar2(20), proov_code varchar2(2), occupied_from_date date, occupied_to_date date, astclstype_code varchar2(20));
create table leaseadd (leaseadd_id number(10), lealease_id number(10), leaadd_id number(10), date_from date, date_to date, article varchar2(10), incl_article varchar2(10), season_start_day number(2), season_start_month number(2), season_end_day number(2), season_end_month number(2), ecocost_code varchar2(20), prosj_ref varchar2(20), credit_ecoact_code varchar2(20), ecoorg_code varchar2(20), credit_invvat_code varchar2(10), description varchar2(255), num_units number(12,2), unit_description varchar2(20), cost_unit number(12,2), cost_month number(12,2), cost_year number(12,2), sch_pct number(10,2), sch_cost_pct number(10,2), leacpi_type varchar2(10));
create table leasesub (leasesub_id number(10), lealease_id number(10), leaadd_id number(10), date_from date, date_to date, article varchar2(10), incl_article varchar2(10), season_start_day number(2), season_start_month number(2), season_end_day number(2), season_end_month number(2), ecocost_code varchar2(20), prosj_ref varchar2(20), credit_ecoact_code varchar2(20), ecoorg_code varchar2(20), credit_invvat_code varchar2(10), description varchar2(255), num_units number(12,2), unit_description varchar2(20), cost_unit number(12,2), cost_month number(12,2), cost_year number(12,2));
create table leaaddtype (leaadd_id number(10), description varchar2(255), article varchar2(10), ecocost_code varchar2(20), ecoact_code varchar2(20), ecoorg_code varchar2(20), invvat_code varchar2(10), ecoserv_code varchar2(20), kostnadssted varchar2(20));
create table leaserep (leaserep_id number(10), lealease_id number(10), ecorep_id number(10), repaddress_id number(10), repcontact_id number(10), lserep_pct number(10,2), pay_flag number(2));
create table leastatus (lea_status varchar2(20), invoice_flag number(2));
create table repcontact (repcontact_id number(10), rep_name varchar2(255));
create table pro (pro_code varchar2(20), name varchar2(255), prozip_code varchar2(10));
create table proground (proground_code varchar2(20), name varchar2(255));
create table probld (probld_code varchar2(20), name varchar2(255));
create table proland (proland_code varchar2(20), description varchar2(255));
create table probldfloor (probld_code varchar2(20), probldfloor_code varchar2(20), description varchar2(255));
create table probldflat (probld_code varchar2(20), probldflat_code varchar2(20), flat_ident varchar2(50));
create table prozip (prozip_code varchar2(10));
create table invvat (invvat_code varchar2(10), invvat_pct number(5,2));
create table ecorep (ecorep_id number(10), rep_ident varchar2(30), name varchar2(255));
create table repaddress (repaddress_id number(10), address_1 varchar2(255), address_2 varchar2(255), prozip_code varchar2(10))
