-- Package body jobt_dbpk (spec in jt_pkhd).
-- The body goes to the server as one statement with its lines joined, so it holds no line comments.
--
-- checkcondlimit: 1 when the value of a condition lies outside its limit, else 0: for type N
-- (nedre_verdi, the lower limit) when it is below it, for type O (ovre_verdi, the upper limit)
-- when it is above it. With the job parameter CondIncludeLike J a value equal to the limit is
-- outside too, as the red condition icon of the measurement tree (VIEW_T160, "<CondIncludeLike")
-- counts it. No value or no limit is never outside. The stored query "Tilstander utenfor
-- grenseverdiene" (825) lists the conditions outside either limit.
--
-- is_number: 1 when the text is a whole number (digits, an optional sign first, spaces around),
-- else 0. The running numbers (HelpClasses.GetAutoNumber) count only the codes whose number part
-- is one, before they read it with to_number.
--
-- finnokoperiode: the accounting period of a date, its month (1 to 12), beside its year
-- (okoaar) in the man hour and invoice line lists, as the resource use report per account
-- reads the period of the same resource dates (extract(month)). Empty for no date.
create or replace package body jobt_dbpk as
function checkcondlimit(p_verdi in number, p_grense in number, p_type in varchar2) return number
is
v_inkl varchar2(255);
begin
if p_verdi is null or p_grense is null then
return 0;
end if;
for rpar in (select parametervalue from jtparameters where parametername = 'CondIncludeLike') loop
v_inkl := rpar.parametervalue;
exit;
end loop;
if upper(p_type) = 'N' then
if p_verdi < p_grense or (v_inkl = 'J' and p_verdi = p_grense) then
return 1;
end if;
elsif upper(p_type) = 'O' then
if p_verdi > p_grense or (v_inkl = 'J' and p_verdi = p_grense) then
return 1;
end if;
end if;
return 0;
end checkcondlimit;
function is_number(p_tekst in varchar2) return number
is
v_tekst varchar2(4000) := trim(p_tekst);
begin
if v_tekst is not null and substr(v_tekst, 1, 1) in ('+', '-') then
v_tekst := substr(v_tekst, 2);
end if;
if v_tekst is null or length(v_tekst) = 0 then
return 0;
end if;
for i in 1 .. length(v_tekst) loop
if ascii(substr(v_tekst, i, 1)) not between 48 and 57 then
return 0;
end if;
end loop;
return 1;
end is_number;
function finnokoperiode(p_dato in date) return number
is
begin
if p_dato is null then
return null;
end if;
return extract(month from p_dato);
end finnokoperiode;
end jobt_dbpk;
