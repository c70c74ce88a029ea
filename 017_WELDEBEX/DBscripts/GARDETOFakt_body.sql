-- Package body gardeto_fakt (spec in GARDETOFakt_spec).
-- The body goes to the server as one statement with its lines joined, so it holds no line comments.
--
-- InvoiceStandardGen, InvoiceStandardInv: the number held by the jtparameters row of the same
-- name (the comment of the caller says the standard can be changed by a parameter given in the
-- database), 1 when there is no such row or it holds no whole number.
--
-- CheckValidLeaseData: OK, or what keeps a lease from being invoiced, joined with semicolons: the
-- lease must exist, have type, status, invoice type, payment term and rent start (the texts of
-- Fakturering.CheckValidLeaseData), a status that may be invoiced (leastatus.invoice_flag) and a
-- payer (leaserep.pay_flag), as Fakturering.FetchLealeaseData reads it.
--
-- CheckValidInvoiceBase: OK, or what is missing in the invoice bases (leaout) of a lease that are
-- not yet invoiced, credit notes left out: one base per year and period, a payer (the invoice
-- files join ecorep), a due date (invoicing selects by it), at least one line and an amount on
-- each line (leaoutdet). CheckValidInvoice: the same for the approved bases (check_flag -1), the
-- ones invoicing moves to the log.
--
-- GenerateInvoice: what Fakturering.Generate does in code, with the same arguments and messages.
-- The period of the payment term that holds in_period (s_periodtype M, a month) or is number
-- in_period (P), cut to the rent start and end (partly_invoiced -1), the due date from pay_dates,
-- else day_due and month_due, else period end or start (parameter INVOICEDUEAFTER), moved to today
-- when in the past and b_adjustduedate is J, at most 45 days ahead. One base per lease, year and
-- period (leaout, inv_type F), with one line per lease detail (paid leasepro rows, leaseadd,
-- leasesub as deductions) whose dates, cut to rent and season, lie in the period: year, month,
-- area or unit cost, prorated by months or days, times the payer share. An M2 addition without
-- units takes the area of the paid leasepro rows with their common share. A period already
-- invoiced (lealog, not credited) gets a base of the changes against the last logged line of each
-- detail (det_amount_correction, changedmessage), new details in full. Price regulation is left to
-- the program. Invoice: moves one base that is due within 45 days with its lines to the log
-- (lealog, lealogdet), stamped with batch id, batch ident and run date, and deletes it.
create or replace package body gardeto_fakt as
function add_msg(p_msg in varchar2, p_text in varchar2) return varchar2
is
begin
if p_text is null then
return p_msg;
elsif p_msg is null then
return p_text;
elsif locate(p_text, p_msg) > 0 then
return p_msg;
end if;
return substr(p_msg || '; ' || p_text, 1, 2000);
end add_msg;
function is_digits(p_text in varchar2) return boolean
is
begin
if p_text is null or length(p_text) = 0 then
return false;
end if;
for i in 1 .. length(p_text) loop
if substr(p_text, i, 1) not in ('0', '1', '2', '3', '4', '5', '6', '7', '8', '9') then
return false;
end if;
end loop;
return true;
end is_digits;
function param_text(p_name in varchar2) return varchar2
is
v_value varchar2(255);
begin
for rpar in (select parametervalue from jtparameters where parametername = p_name) loop
v_value := trim(rpar.parametervalue);
exit;
end loop;
return v_value;
end param_text;
function param_number(p_name in varchar2) return number
is
v_value varchar2(255) := param_text(p_name);
v_number number;
begin
if is_digits(v_value) then
v_number := v_value;
return v_number;
end if;
return 1;
end param_number;
function make_date(p_year in number, p_month in number, p_day in number) return date
is
v_first date;
begin
if p_year is null or p_month is null or p_day is null or p_month < 1 or p_month > 12 or p_day < 1 then
return null;
end if;
v_first := add_months(makedate(p_year, 1), p_month - 1);
if p_day > extract(day from last_day(v_first)) then
return null;
end if;
return date_add(v_first, interval p_day - 1 day);
end make_date;
function differs(p_a in date, p_b in date) return boolean
is
begin
if p_a is null and p_b is null then
return false;
elsif p_a is null or p_b is null then
return true;
end if;
return p_a <> p_b;
end differs;
function months_in_period(p_code in varchar2) return number
is
begin
if p_code in ('M1', 'Månedlig', 'Monthly') then
return 1;
elsif p_code in ('M2', 'Annenhver mnd.', 'Bimonthly') then
return 2;
elsif p_code in ('M3', 'Kvartalsvis', 'Quarterly') then
return 3;
elsif p_code in ('M4', 'Tertial') then
return 4;
elsif p_code in ('M6', 'Halvårlig', 'Semiannually') then
return 6;
elsif p_code in ('M12', 'S12', 'Årlig', 'Samlet Sum', 'Annually', 'Lump Sum') then
return 12;
elsif p_code = 'W1' then
return -1;
end if;
return 0;
end months_in_period;
function period_name(p_freq in varchar2, p_period in number) return varchar2
is
begin
if p_freq = 'M1' then
return case p_period when 1 then 'Januar' when 2 then 'Februar' when 3 then 'Mars' when 4 then 'April' when 5 then 'Mai' when 6 then 'Juni' when 7 then 'Juli' when 8 then 'August' when 9 then 'September' when 10 then 'Oktober' when 11 then 'November' when 12 then 'Desember' else null end;
elsif p_freq = 'M3' then
return case p_period when 1 then 'Første kvartal' when 2 then 'Andre kvartal' when 3 then 'Tredje kvartal' when 4 then 'Fjerde kvartal' else null end;
elsif p_freq = 'M4' then
return case p_period when 1 then 'Første tertial' when 2 then 'Andre tertial' when 3 then 'Tredje tertial' else null end;
elsif p_freq = 'M6' then
return case p_period when 1 then 'Første halvår' when 2 then 'Andre halvår' else null end;
elsif p_freq = 'M12' and p_period = 1 then
return 'Årlig';
end if;
return null;
end period_name;
function pay_date(p_pay_dates in varchar2, p_period in number, p_year in number) return date
is
v_dates varchar2(100) := p_pay_dates;
begin
if v_dates is null or p_period is null or p_period < 1 then
return null;
end if;
for i in 1 .. p_period loop
if i = p_period and length(v_dates) > 4 then
if is_digits(substr(v_dates, 1, 2)) and is_digits(substr(v_dates, 4, 2)) then
return make_date(p_year, substr(v_dates, 4, 2), substr(v_dates, 1, 2));
end if;
return null;
end if;
if length(v_dates) > 6 then
v_dates := substr(v_dates, 7);
end if;
end loop;
return null;
end pay_date;
function period_amount(p_cost in number, p_costtype in varchar2, p_det_from in date, p_det_to in date, p_from in date, p_to in date, p_months in number, p_pct in number) return number
is
v_det_days number;
v_inv_days number;
v_from_month number;
v_to_month number;
v_amount number := 0;
begin
if p_cost is null or p_cost = 0 or p_det_from is null or p_det_to is null then
return 0;
end if;
if p_det_from < p_from or p_det_from > p_to or p_det_to < p_from or p_det_to > p_to then
return 0;
end if;
v_det_days := datediff(p_det_to, p_det_from) + 1;
if v_det_days < 1 then
return 0;
end if;
v_inv_days := datediff(p_to, p_from) + 1;
v_from_month := extract(month from p_det_from);
v_to_month := extract(month from p_det_to);
if v_det_days <> v_inv_days then
if p_costtype = 'M' then
v_amount := p_months * p_cost * (v_det_days / v_inv_days) * (p_pct / 100);
elsif extract(day from p_det_from) = 1 and extract(day from p_det_to) = extract(day from last_day(p_det_to)) then
v_amount := (p_months / 12) * p_cost * ((v_to_month - v_from_month + 1) / p_months) * (p_pct / 100);
else
v_amount := (p_months / 12) * p_cost * (v_det_days / v_inv_days) * (p_pct / 100);
end if;
elsif p_costtype = 'M' then
v_amount := p_months * p_cost * (p_pct / 100);
else
v_amount := (p_months / 12) * p_cost * (p_pct / 100);
end if;
return round(v_amount, 2);
end period_amount;
function check_base(p_leaout_id in number) return varchar2
is
v_msg varchar2(2000);
v_count number;
begin
for rbase in (select o.ecorep_id, o.date_due, (select count(*) from ecorep e where e.ecorep_id = o.ecorep_id) rep_count from leaout o where o.leaout_id = p_leaout_id) loop
if rbase.ecorep_id is null or rbase.rep_count = 0 then
v_msg := add_msg(v_msg, 'Betaler er ikke satt');
end if;
if rbase.date_due is null then
v_msg := add_msg(v_msg, 'Forfallsdato er ikke satt');
end if;
select count(*) into v_count from leaoutdet where leaout_id = p_leaout_id;
if v_count = 0 then
v_msg := add_msg(v_msg, 'Fant ikke noe å fakturere for denne kontrakten');
end if;
select count(*) into v_count from leaoutdet where leaout_id = p_leaout_id and det_amount is null;
if v_count > 0 then
v_msg := add_msg(v_msg, 'Beløp er ikke satt');
end if;
end loop;
return v_msg;
end check_base;
function InvoiceStandardGen return number
is
begin
return param_number('InvoiceStandardGen');
end InvoiceStandardGen;
function InvoiceStandardInv return number
is
begin
return param_number('InvoiceStandardInv');
end InvoiceStandardInv;
function CheckValidLeaseData(p_lealease_id in number) return varchar2
is
v_msg varchar2(2000);
v_found boolean := false;
v_count number;
begin
for rlease in (select lea_type, lea_status, leainv_type, leafreq_type, rent_start_date from lealease where lealease_id = p_lealease_id) loop
v_found := true;
if rlease.lea_type is null then
v_msg := add_msg(v_msg, 'Kontraktstype er ikke satt');
end if;
if rlease.lea_status is null then
v_msg := add_msg(v_msg, 'Kontraktsstatus er ikke satt');
else
select count(*) into v_count from leastatus where lea_status = rlease.lea_status and nvl(invoice_flag, 0) <> 0;
if v_count = 0 then
v_msg := add_msg(v_msg, 'Kontraktsstatus kan ikke faktureres');
end if;
end if;
if rlease.leainv_type is null then
v_msg := add_msg(v_msg, 'Fakturatype er ikke satt');
end if;
if rlease.leafreq_type is null then
v_msg := add_msg(v_msg, 'Betalingstermin er ikke satt');
end if;
if rlease.rent_start_date is null then
v_msg := add_msg(v_msg, 'Startdato for leie er ikke satt');
end if;
exit;
end loop;
if not v_found then
return 'Kontrakten finnes ikke';
end if;
select count(*) into v_count from leaserep where lealease_id = p_lealease_id and nvl(pay_flag, 0) <> 0;
if v_count = 0 then
v_msg := add_msg(v_msg, 'Ingen betaler er angitt');
end if;
return nvl(v_msg, 'OK');
end CheckValidLeaseData;
function CheckValidInvoiceBase(p_lealease_id in number) return varchar2
is
v_msg varchar2(2000);
v_bases number := 0;
begin
for rdup in (select year, period from leaout where lealease_id = p_lealease_id and nvl(credit_flag, 0) = 0 group by year, period having count(*) > 1) loop
v_msg := add_msg(v_msg, 'Det eksisterer mer enn et bilag for denne kontrakten for denne perioden');
end loop;
for rbase in (select leaout_id from leaout where lealease_id = p_lealease_id and nvl(credit_flag, 0) = 0 order by leaout_id) loop
v_bases := v_bases + 1;
v_msg := add_msg(v_msg, check_base(rbase.leaout_id));
end loop;
if v_bases = 0 then
v_msg := add_msg(v_msg, 'Fant ikke noe å fakturere for denne kontrakten');
end if;
return nvl(v_msg, 'OK');
end CheckValidInvoiceBase;
function CheckValidInvoice(p_lealease_id in number) return varchar2
is
v_msg varchar2(2000);
begin
for rbase in (select leaout_id from leaout where lealease_id = p_lealease_id and check_flag = -1 order by leaout_id) loop
v_msg := add_msg(v_msg, check_base(rbase.leaout_id));
end loop;
return nvl(v_msg, 'OK');
end CheckValidInvoice;
procedure GenerateInvoice(in_lealease_id in number, in_year in number, in_period in number, b_adjustduedate in varchar2, s_periodtype in varchar2, sResult out varchar2)
is
cursor c_lease is select l.lealease_id, l.fsmodule, l.ecocompany_code, l.description, l.lease_ident, l.your_ref, l.your_orderer, l.leafreq_type, l.rent_start_date, l.rent_end_date, l.seasoncontract, l.day_due, l.month_due, l.pay_dates, l.contr_fsuser_code, r.ecorep_id, r.repaddress_id, (select c.rep_name from repcontact c where c.repcontact_id = r.repcontact_id) rep_name, nvl(r.lserep_pct, 100) lserep_pct from lealease l, leastatus s, leaserep r where l.lealease_id = in_lealease_id and r.lealease_id = l.lealease_id and s.lea_status = l.lea_status and nvl(s.invoice_flag, 0) <> 0 and nvl(r.pay_flag, 0) <> 0 order by r.leaserep_id;
cursor c_det is
select 1 det_order, 'leasepro' det_type, lp.leasepro_id det_id, nvl(lp.date_from, l.rent_start_date) date_from, nvl(lp.date_to, l.rent_end_date) date_to, nvl(lp.article, t.article) article, lp.incl_article, lp.pro_code, lp.probld_code, lp.proland_code, lp.proground_code, lp.probldflat_code, lp.probldfloor_code, lp.probldzone_code, lp.probldrom_code, lp.objinf_id, lp.season_start_day, lp.season_start_month, lp.season_end_day, lp.season_end_month, nvl(lp.ecocost_code, t.ecocost_code) ecocost_code, lp.prosj_ref, nvl(lp.credit_ecoact_code, nvl(t.ecoact_code, l.credit_ecoact_code)) credit_ecoact_code, t.ecoorg_code, nvl(t.invvat_code, l.credit_invvat_code) credit_invvat_code, t.ecoserv_code, t.kostnadssted, lp.leaadd_id, t.description add_description, lp.address description,
case when lp.probldrom_code is not null then pb.name || ' - ' || lp.probldrom_code || ' ' || (select rm.astclstype_code from probldrom rm where rm.probld_code = lp.probld_code and rm.probldrom_code = lp.probldrom_code) when lp.probldfloor_code is not null then lp.probldfloor_code || ' - ' || pf.description when lp.probldflat_code is not null then (select fl.flat_ident from probldflat fl where fl.probld_code = lp.probld_code and fl.probldflat_code = lp.probldflat_code) when lp.proland_code is not null then nvl(pl.description, pl.proland_code) when lp.probld_code is not null then nvl(pb.name, pb.probld_code) when lp.proground_code is not null then nvl(pg.name, pg.proground_code) when lp.pro_code is not null then nvl(p.name, p.pro_code) end rent_object_name,
lp.area area, null unit_description, lp.cost_sq cost_sq, null cost_unit, lp.cost_month, lp.cost_year
from leasepro lp inner join lealease l on lp.lealease_id = l.lealease_id left outer join leaaddtype t on lp.leaadd_id = t.leaadd_id left outer join pro p on lp.pro_code = p.pro_code left outer join proground pg on lp.proground_code = pg.proground_code left outer join probld pb on lp.probld_code = pb.probld_code left outer join proland pl on lp.proland_code = pl.proland_code left outer join probldfloor pf on lp.probld_code = pf.probld_code and lp.probldfloor_code = pf.probldfloor_code
where lp.lealease_id = in_lealease_id and nvl(lp.pay_flag, 0) <> 0
union all
select 2, 'leaseadd', a.leaseadd_id, nvl(a.date_from, l.rent_start_date), nvl(a.date_to, l.rent_end_date), nvl(a.article, t.article), a.incl_article, null, null, null, null, null, null, null, null, null, a.season_start_day, a.season_start_month, a.season_end_day, a.season_end_month, nvl(a.ecocost_code, t.ecocost_code), a.prosj_ref, nvl(a.credit_ecoact_code, nvl(t.ecoact_code, l.credit_ecoact_code)), nvl(a.ecoorg_code, t.ecoorg_code), nvl(nvl(a.credit_invvat_code, t.invvat_code), l.credit_invvat_code), t.ecoserv_code, t.kostnadssted, a.leaadd_id, t.description, a.description, null, a.num_units, a.unit_description, null, a.cost_unit, a.cost_month, a.cost_year
from leaseadd a inner join lealease l on a.lealease_id = l.lealease_id left outer join leaaddtype t on a.leaadd_id = t.leaadd_id
where a.lealease_id = in_lealease_id
union all
select 3, 'leasesub', b.leasesub_id, nvl(b.date_from, l.rent_start_date), nvl(b.date_to, l.rent_end_date), nvl(b.article, t.article), b.incl_article, null, null, null, null, null, null, null, null, null, b.season_start_day, b.season_start_month, b.season_end_day, b.season_end_month, b.ecocost_code, b.prosj_ref, nvl(b.credit_ecoact_code, nvl(t.ecoact_code, l.credit_ecoact_code)), nvl(b.ecoorg_code, t.ecoorg_code), nvl(nvl(b.credit_invvat_code, t.invvat_code), l.credit_invvat_code), t.ecoserv_code, t.kostnadssted, b.leaadd_id, t.description, b.description, null, b.num_units, b.unit_description, null, b.cost_unit, b.cost_month, b.cost_year
from leasesub b inner join lealease l on b.lealease_id = l.lealease_id left outer join leaaddtype t on b.leaadd_id = t.leaadd_id
where b.lealease_id = in_lealease_id
order by 1, 4, 3;
v_lease c_lease%rowtype;
v_found boolean;
v_msg varchar2(2000);
v_months number;
v_startmonth number;
v_periodno number;
v_from date;
v_to date;
v_rent_start date;
v_rent_end date;
v_partly number := 0;
v_due date;
v_today date := current_date;
v_season boolean;
v_min_season date;
v_max_season date;
v_season_from date;
v_season_to date;
v_already boolean;
v_count number;
v_leaout_id number;
v_leaoutdet_id number;
v_repaddress_id number;
v_our_ref varchar2(100);
v_errormessage varchar2(2000);
v_det_from date;
v_det_to date;
v_cost number;
v_costtype varchar2(1);
v_amount number;
v_area number;
v_grp_from date;
v_grp_to date;
v_grp_amount number;
v_line_from date;
v_line_to date;
v_total number;
v_lines number;
v_changed boolean;
v_correction number;
v_matched number;
v_logged number;
v_log_found boolean;
v_log_amount number;
v_log_from date;
v_log_to date;
v_corr number;
v_change_text varchar2(1000);
begin
v_msg := CheckValidLeaseData(in_lealease_id);
if v_msg <> 'OK' then
sResult := substr('Denne kontrakten kan ikke faktureres - ' || v_msg, 1, 500);
return;
end if;
open c_lease;
fetch c_lease into v_lease;
v_found := c_lease%found;
close c_lease;
if not v_found then
sResult := 'Denne kontrakten kan ikke faktureres (status ikke fakturerbar eller ingen betaler angitt)';
return;
end if;
v_months := months_in_period(v_lease.leafreq_type);
if v_months <= 0 then
sResult := 'Betalingstermin må angis for kontrakten';
return;
end if;
if s_periodtype = 'M' then
v_startmonth := 1;
for i in 1 .. floor(12 / v_months) loop
if i * v_months >= in_period then
v_startmonth := (i - 1) * v_months + 1;
exit;
end if;
end loop;
elsif s_periodtype = 'P' then
v_startmonth := (in_period - 1) * v_months + 1;
else
sResult := 'Periodetype må være M eller P';
return;
end if;
if in_year is null or v_startmonth is null or v_startmonth < 1 or v_startmonth > 12 then
sResult := 'Perioden finnes ikke for kontraktens betalingstermin';
return;
end if;
v_from := make_date(in_year, v_startmonth, 1);
v_to := last_day(add_months(v_from, v_months - 1));
v_periodno := floor((v_startmonth - 1) / v_months) + 1;
v_rent_start := v_from;
if v_lease.rent_start_date > v_from then
v_rent_start := v_lease.rent_start_date;
end if;
v_rent_end := v_to;
if v_lease.rent_end_date < v_to then
v_rent_end := v_lease.rent_end_date;
end if;
if v_from < v_rent_start or v_to > v_rent_end then
v_partly := -1;
end if;
if v_from > v_rent_end then
sResult := 'Denne kontraktens leieforhold er utløpt før angitt periode';
return;
end if;
v_due := pay_date(v_lease.pay_dates, v_periodno, in_year);
if v_due is null and v_lease.day_due between 1 and 31 and v_lease.month_due is not null then
v_due := make_date(in_year, v_lease.month_due, v_lease.day_due);
end if;
if v_due is null then
if lower(param_text('INVOICEDUEAFTER')) in ('j', 'yes', 'true') then
v_due := v_to;
else
v_due := v_from;
end if;
end if;
if b_adjustduedate = 'J' and v_due < v_today then
v_due := v_today;
end if;
if v_due > date_add(v_today, interval 45 day) then
sResult := 'Forfallsdato for denne kontrakten er ikke nådd for denne perioden';
return;
end if;
select count(*) into v_count from lealog where lealease_id = in_lealease_id and year = in_year and period = v_periodno and nvl(credit_flag, 0) = 0;
v_already := v_count > 0;
select count(*) into v_count from leaout where lealease_id = in_lealease_id and year = in_year and period = v_periodno and nvl(credit_flag, 0) = 0;
if v_count > 1 then
sResult := 'Det eksisterer mer enn et bilag for denne kontrakten for denne perioden';
return;
elsif v_count = 1 then
select max(leaout_id) into v_leaout_id from leaout where lealease_id = in_lealease_id and year = in_year and period = v_periodno and nvl(credit_flag, 0) = 0;
end if;
v_season := v_lease.seasoncontract = -1;
if v_season then
for rdet in c_det loop
v_season_from := make_date(in_year, rdet.season_start_month, rdet.season_start_day);
v_season_to := make_date(in_year, rdet.season_end_month, rdet.season_end_day);
if v_season_from is not null and (v_min_season is null or v_season_from < v_min_season) then
v_min_season := v_season_from;
end if;
if v_season_to is not null and (v_max_season is null or v_season_to > v_max_season) then
v_max_season := v_season_to;
end if;
end loop;
if v_min_season is null and v_max_season is null then
v_season := false;
end if;
end if;
select count(*) into v_logged from (select distinct d.leasedet_type, d.leasedet_id from lealogdet d, lealog g where g.leaout_id = d.leaout_id and g.lealease_id = in_lealease_id and g.year = in_year and g.period = v_periodno and nvl(g.credit_flag, 0) = 0) x;
for v_pass in 1 .. 2 loop
v_total := 0;
v_lines := 0;
v_changed := false;
v_correction := 0;
v_matched := 0;
for rdet in c_det loop
v_amount := 0;
v_area := null;
v_line_from := null;
v_line_to := null;
v_season_from := null;
v_season_to := null;
if v_season then
v_season_from := nvl(make_date(in_year, rdet.season_start_month, rdet.season_start_day), v_min_season);
v_season_to := nvl(make_date(in_year, rdet.season_end_month, rdet.season_end_day), v_max_season);
end if;
v_cost := null;
v_costtype := null;
if rdet.cost_year is not null then
v_cost := rdet.cost_year;
v_costtype := 'Y';
elsif rdet.cost_month is not null then
v_cost := rdet.cost_month;
v_costtype := 'M';
elsif rdet.det_type = 'leasepro' and rdet.cost_sq is not null and rdet.area is not null then
v_cost := rdet.cost_sq * rdet.area;
v_costtype := 'A';
elsif rdet.det_type <> 'leasepro' and rdet.cost_unit is not null and rdet.area is not null then
v_cost := rdet.cost_unit * rdet.area;
v_costtype := 'U';
end if;
if v_costtype is not null then
v_det_from := rdet.date_from;
if v_det_from is null or v_det_from < v_rent_start then
v_det_from := v_rent_start;
end if;
v_det_to := rdet.date_to;
if v_det_to is null or v_det_to > v_rent_end then
v_det_to := v_rent_end;
end if;
if v_season_from is not null and v_det_from < v_season_from then
v_det_from := v_season_from;
end if;
if v_season_to is not null and v_det_to > v_season_to then
v_det_to := v_season_to;
end if;
v_amount := period_amount(v_cost, v_costtype, v_det_from, v_det_to, v_from, v_to, v_months, v_lease.lserep_pct);
v_area := rdet.area;
v_line_from := v_det_from;
v_line_to := v_det_to;
elsif rdet.det_type <> 'leasepro' and rdet.unit_description = 'M2' and rdet.area is null then
for rgrp in (select nvl(lp.date_from, l.rent_start_date) date_from, nvl(lp.date_to, l.expiration_date) date_to, nvl(sum(lp.area + (lp.area * (nvl(lp.common_pct, 0) / 100))), 0) area from leasepro lp, lealease l where lp.lealease_id = in_lealease_id and lp.lealease_id = l.lealease_id and nvl(lp.pay_flag, 0) <> 0 group by nvl(lp.date_from, l.rent_start_date), nvl(lp.date_to, l.expiration_date)) loop
v_det_from := rgrp.date_from;
if v_det_from is null or v_det_from < v_rent_start then
v_det_from := v_rent_start;
end if;
v_det_to := rgrp.date_to;
if v_det_to is null or v_det_to > v_rent_end then
v_det_to := v_rent_end;
end if;
if v_season_from is not null and v_det_from < v_season_from then
v_det_from := v_season_from;
end if;
if v_season_to is not null and v_det_to > v_season_to then
v_det_to := v_season_to;
end if;
v_grp_amount := period_amount(nvl(rdet.cost_unit, 0) * rgrp.area, 'A', v_det_from, v_det_to, v_from, v_to, v_months, v_lease.lserep_pct);
if v_grp_amount <> 0 then
v_amount := v_amount + v_grp_amount;
v_area := nvl(v_area, 0) + rgrp.area;
if v_line_from is null or v_det_from < v_line_from then
v_line_from := v_det_from;
end if;
if v_line_to is null or v_det_to > v_line_to then
v_line_to := v_det_to;
end if;
end if;
end loop;
end if;
if rdet.det_type = 'leasesub' then
v_amount := 0 - abs(v_amount);
end if;
if v_amount <> 0 then
v_lines := v_lines + 1;
v_total := v_total + v_amount;
v_corr := null;
v_change_text := null;
if v_already then
v_log_found := false;
for rlog in (select d.det_amount, d.date_from, d.date_to from lealogdet d, lealog g where g.leaout_id = d.leaout_id and g.lealease_id = in_lealease_id and g.year = in_year and g.period = v_periodno and nvl(g.credit_flag, 0) = 0 and d.leasedet_type = rdet.det_type and d.leasedet_id = rdet.det_id order by g.leaout_id desc, d.leaoutdet_id desc) loop
v_log_found := true;
v_log_amount := nvl(rlog.det_amount, 0);
v_log_from := rlog.date_from;
v_log_to := rlog.date_to;
exit;
end loop;
if v_log_found then
v_matched := v_matched + 1;
if round(v_amount - v_log_amount, 2) <> 0 then
v_corr := v_amount - v_log_amount;
v_change_text := ';det_amount:' || cast(round(v_log_amount, 2) as decimal(15,2)) || '->' || cast(round(v_amount, 2) as decimal(15,2));
end if;
if differs(v_line_from, v_log_from) then
v_change_text := v_change_text || ';date_from:' || date_format(v_log_from, '%d.%m.%Y') || '->' || date_format(v_line_from, '%d.%m.%Y');
end if;
if differs(v_line_to, v_log_to) then
v_change_text := v_change_text || ';date_to:' || date_format(v_log_to, '%d.%m.%Y') || '->' || date_format(v_line_to, '%d.%m.%Y');
end if;
else
v_corr := v_amount;
v_change_text := 'Ny fakturadetalj';
end if;
if v_change_text is not null then
v_changed := true;
end if;
v_correction := v_correction + nvl(v_corr, 0);
end if;
if v_pass = 2 then
select leaoutdet__leaoutdet_id.nextval into v_leaoutdet_id from dual;
insert into leaoutdet (leaoutdet_id, leaout_id, leasedet_type, leasedet_id, description, detaildescription, add_description, leaconcept_code, pro_code, probld_code, proland_code, proground_code, probldfloor_code, probldflat_code, probldzone_code, probldrom_code, objinf_id, leaadd_id, date_from, date_to, date_due, area, cost_sq, cost_unit, cost_month, cost_year, det_amount, det_amount_correction, det_corr_description, note, ecocost_code, prosj_ref, kostnadssted, credit_ecoorg_code, credit_ecoact_code, credit_invvat_code, credit_invvat_pct, credit_ecoserv_code, debet_ecoorg_code, debet_ecoact_code, debet_invvat_code, debet_invvat_pct, debet_ecoserv_code, article, incl_article, changedmessage)
values (v_leaoutdet_id, v_leaout_id, rdet.det_type, rdet.det_id, substr(rdet.add_description || ' - ' || date_format(v_line_from, '%d.%m.%Y') || ' - ' || date_format(v_line_to, '%d.%m.%Y'), 1, 500), substr(nvl(rdet.description, nvl(rdet.rent_object_name, rdet.add_description)), 1, 1000), rdet.add_description, null, rdet.pro_code, rdet.probld_code, rdet.proland_code, rdet.proground_code, rdet.probldfloor_code, rdet.probldflat_code, rdet.probldzone_code, rdet.probldrom_code, rdet.objinf_id, rdet.leaadd_id, v_line_from, v_line_to, v_due, round(v_area, 4), rdet.cost_sq, rdet.cost_unit, rdet.cost_month, rdet.cost_year, round(v_amount, 2), round(v_corr, 2), null, null, rdet.ecocost_code, rdet.prosj_ref, rdet.kostnadssted, rdet.ecoorg_code, rdet.credit_ecoact_code, rdet.credit_invvat_code, (select max(v.invvat_pct) from invvat v where v.invvat_code = rdet.credit_invvat_code), rdet.ecoserv_code, null, null, null, null, null, rdet.article, rdet.incl_article, substr(v_change_text, 1, 1000));
end if;
end if;
end loop;
if v_pass = 1 then
if v_already and not v_changed then
delete from leaoutdet where leaout_id in (select leaout_id from leaout where lealease_id = in_lealease_id and year = in_year and period = v_periodno and nvl(credit_flag, 0) = 0);
delete from leaout where lealease_id = in_lealease_id and year = in_year and period = v_periodno and nvl(credit_flag, 0) = 0;
sResult := 'Det eksisterer et fakturert bilag for denne kontrakten for denne perioden';
return;
end if;
if v_lines = 0 then
sResult := 'Fant ikke noe å fakturere for denne kontrakten';
return;
end if;
if v_already and round(v_correction, 2) = 0 then
sResult := 'Kontrakten er allerede fakturert for perioden (Måned ' || in_period || ') - fant ikke noe å tilleggsfakturere';
return;
end if;
v_repaddress_id := v_lease.repaddress_id;
if v_repaddress_id is null then
select count(*) into v_count from repaddress where ecorep_id = v_lease.ecorep_id;
if v_count = 1 then
select max(repaddress_id) into v_repaddress_id from repaddress where ecorep_id = v_lease.ecorep_id;
elsif v_count > 1 then
for radr in (select repaddress_id from repaddress where ecorep_id = v_lease.ecorep_id order by case when repaddress_type = 'Fakturaadresse' then 0 else 1 end, repaddress_id) loop
v_repaddress_id := radr.repaddress_id;
exit;
end loop;
end if;
v_repaddress_id := nvl(v_repaddress_id, 0);
end if;
for rusr in (select first_name || ' ' || last_name name from fsuser where fsuser_code = v_lease.contr_fsuser_code) loop
v_our_ref := substr(rusr.name, 1, 100);
exit;
end loop;
v_errormessage := null;
if v_already and v_matched < v_logged then
v_errormessage := 'Fakturadetalj er slettet';
end if;
if v_leaout_id is null then
select leaout__leaout_id.nextval into v_leaout_id from dual;
insert into leaout (leaout_id, lealease_id, inv_type, fsmodule, ecocompany_code, description, lease_ident, ecorep_id, repaddress_id, our_ref, your_ref, your_orderer, leafreq_type, year, period, period_text, gen_month, partly_invoiced, date_due, inv_period_from, inv_period_to, total_amount, errormessage)
values (v_leaout_id, in_lealease_id, 'F', v_lease.fsmodule, v_lease.ecocompany_code, v_lease.description, v_lease.lease_ident, v_lease.ecorep_id, v_repaddress_id, v_our_ref, substr(nvl(v_lease.your_ref, v_lease.rep_name), 1, 100), v_lease.your_orderer, v_lease.leafreq_type, in_year, v_periodno, period_name(v_lease.leafreq_type, v_periodno), in_period, v_partly, v_due, v_from, v_to, 0, v_errormessage);
else
delete from leaoutdet where leaout_id = v_leaout_id;
update leaout set inv_type = 'F', fsmodule = v_lease.fsmodule, ecocompany_code = v_lease.ecocompany_code, description = v_lease.description, lease_ident = v_lease.lease_ident, ecorep_id = v_lease.ecorep_id, repaddress_id = v_repaddress_id, our_ref = v_our_ref, your_ref = substr(nvl(v_lease.your_ref, v_lease.rep_name), 1, 100), your_orderer = v_lease.your_orderer, leafreq_type = v_lease.leafreq_type, period_text = period_name(v_lease.leafreq_type, v_periodno), gen_month = in_period, partly_invoiced = v_partly, date_due = v_due, inv_period_from = v_from, inv_period_to = v_to, errormessage = v_errormessage where leaout_id = v_leaout_id;
end if;
end if;
end loop;
if v_already then
update leaout set total_amount = round(v_correction, 2) where leaout_id = v_leaout_id;
else
update leaout set total_amount = round(v_total, 2) where leaout_id = v_leaout_id;
end if;
v_msg := CheckValidInvoiceBase(in_lealease_id);
if v_msg <> 'OK' then
sResult := substr(v_msg, 1, 500);
elsif v_already then
sResult := 'Fakturagrunnlag for angitt periode (Måned ' || in_period || ') er generert på nytt - periode er tidligere fakturert, fakturagrunnlag er endret i forhold til tidligere fakturering';
else
sResult := 'Fakturagrunnlag for angitt periode (Måned ' || in_period || ') er generert';
end if;
exception
when others then
sResult := substr(sqlerrm, 1, 500);
end GenerateInvoice;
procedure Invoice(v_batch_id in number, v_batch_ident in varchar2, i_leaout_id in number, sResult out varchar2)
is
v_count number;
v_due date;
v_msg varchar2(2000);
begin
select count(*), max(date_due) into v_count, v_due from leaout where leaout_id = i_leaout_id;
if v_count = 0 then
sResult := 'Fakturagrunnlaget finnes ikke';
return;
end if;
if v_due is not null and v_due >= date_add(sysdate, interval 45 day) then
sResult := 'Forfallsdato for dette fakturagrunnlaget er ikke nådd';
return;
end if;
v_msg := check_base(i_leaout_id);
if v_msg is not null then
sResult := substr('Dette fakturagrunnlaget har manglende data - ' || v_msg, 1, 500);
return;
end if;
select count(*) into v_count from lealog where leaout_id = i_leaout_id;
if v_count > 0 then
sResult := 'Fakturagrunnlaget er allerede fakturert';
return;
end if;
insert into lealog (leaout_id, batch_id, batch_ident, date_run, lealease_id, inv_type, fsmodule, ecocompany_code, description, lease_ident, ecorep_id, repaddress_id, our_ref, your_ref, your_orderer, leafreq_type, year, period, period_text, gen_month, partly_invoiced, date_due, inv_period_from, inv_period_to, total_amount, credit_flag, credit_leaout_id, check_flag, check_id, check_date, note, errormessage)
select leaout_id, v_batch_id, v_batch_ident, sysdate, lealease_id, inv_type, fsmodule, ecocompany_code, description, lease_ident, ecorep_id, repaddress_id, our_ref, your_ref, your_orderer, leafreq_type, year, period, period_text, gen_month, partly_invoiced, date_due, inv_period_from, inv_period_to, total_amount, credit_flag, credit_leaout_id, check_flag, check_id, check_date, note, errormessage from leaout where leaout_id = i_leaout_id;
insert into lealogdet (leaoutdet_id, leaout_id, leasedet_type, leasedet_id, description, detaildescription, add_description, leaconcept_code, pro_code, probld_code, proland_code, proground_code, probldfloor_code, probldflat_code, probldzone_code, probldrom_code, objinf_id, leaadd_id, date_from, date_to, date_due, area, cost_sq, cost_unit, cost_month, cost_year, det_amount, det_amount_correction, det_corr_description, note, ecocost_code, prosj_ref, kostnadssted, credit_ecoorg_code, credit_ecoact_code, credit_invvat_code, credit_invvat_pct, credit_ecoserv_code, debet_ecoorg_code, debet_ecoact_code, debet_invvat_code, debet_invvat_pct, debet_ecoserv_code, article, incl_article, changedmessage)
select leaoutdet_id, leaout_id, leasedet_type, leasedet_id, description, detaildescription, add_description, leaconcept_code, pro_code, probld_code, proland_code, proground_code, probldfloor_code, probldflat_code, probldzone_code, probldrom_code, objinf_id, leaadd_id, date_from, date_to, date_due, area, cost_sq, cost_unit, cost_month, cost_year, det_amount, det_amount_correction, det_corr_description, note, ecocost_code, prosj_ref, kostnadssted, credit_ecoorg_code, credit_ecoact_code, credit_invvat_code, credit_invvat_pct, credit_ecoserv_code, debet_ecoorg_code, debet_ecoact_code, debet_invvat_code, debet_invvat_pct, debet_ecoserv_code, article, incl_article, changedmessage from leaoutdet where leaout_id = i_leaout_id;
delete from leaoutdet where leaout_id = i_leaout_id;
delete from leaout where leaout_id = i_leaout_id;
sResult := 'OK';
exception
when others then
sResult := substr(sqlerrm, 1, 500);
end Invoice;
end gardeto_fakt;
