-- Standard rows of the code lists, run by cJTDBUpdate through ExecuteTextFile after the setup merge.
-- Each insert adds its row only when no row with the same key is there, so the script can run again.

-- Job status names: status_k of t24jobb_historikk and t100jobbplan (names after cJobSpes.StatusName and cJob), and SYS + systemstatus
insert into jtjobbstatusnavn (kode, beskrivelse_no) select 'A', 'Planlagt' from dual where not exists (select 1 from jtjobbstatusnavn where kode = 'A');
insert into jtjobbstatusnavn (kode, beskrivelse_no) select 'B', 'Beregnet' from dual where not exists (select 1 from jtjobbstatusnavn where kode = 'B');
insert into jtjobbstatusnavn (kode, beskrivelse_no) select 'C', 'Bestilt' from dual where not exists (select 1 from jtjobbstatusnavn where kode = 'C');
insert into jtjobbstatusnavn (kode, beskrivelse_no) select 'D', 'Delvis utført' from dual where not exists (select 1 from jtjobbstatusnavn where kode = 'D');
insert into jtjobbstatusnavn (kode, beskrivelse_no) select 'E', 'Opprettet' from dual where not exists (select 1 from jtjobbstatusnavn where kode = 'E');
insert into jtjobbstatusnavn (kode, beskrivelse_no) select 'F', 'Forfalt' from dual where not exists (select 1 from jtjobbstatusnavn where kode = 'F');
insert into jtjobbstatusnavn (kode, beskrivelse_no) select 'G', 'Fordelt' from dual where not exists (select 1 from jtjobbstatusnavn where kode = 'G');
insert into jtjobbstatusnavn (kode, beskrivelse_no) select 'H', 'Historikk' from dual where not exists (select 1 from jtjobbstatusnavn where kode = 'H');
insert into jtjobbstatusnavn (kode, beskrivelse_no) select 'I', 'Ikke utført' from dual where not exists (select 1 from jtjobbstatusnavn where kode = 'I');
insert into jtjobbstatusnavn (kode, beskrivelse_no) select 'J', 'Jobb påbegynt' from dual where not exists (select 1 from jtjobbstatusnavn where kode = 'J');
insert into jtjobbstatusnavn (kode, beskrivelse_no) select 'P', 'Delvis kvittert' from dual where not exists (select 1 from jtjobbstatusnavn where kode = 'P');
insert into jtjobbstatusnavn (kode, beskrivelse_no) select 'R', 'Restarbeid' from dual where not exists (select 1 from jtjobbstatusnavn where kode = 'R');
insert into jtjobbstatusnavn (kode, beskrivelse_no) select 'S', 'Under planlegging' from dual where not exists (select 1 from jtjobbstatusnavn where kode = 'S');
insert into jtjobbstatusnavn (kode, beskrivelse_no) select 'T', 'Oppgave utført' from dual where not exists (select 1 from jtjobbstatusnavn where kode = 'T');
insert into jtjobbstatusnavn (kode, beskrivelse_no) select 'U', 'Utført' from dual where not exists (select 1 from jtjobbstatusnavn where kode = 'U');
insert into jtjobbstatusnavn (kode, beskrivelse_no) select 'SYSB', 'Beregnet' from dual where not exists (select 1 from jtjobbstatusnavn where kode = 'SYSB');
insert into jtjobbstatusnavn (kode, beskrivelse_no) select 'SYSO', 'Åpen' from dual where not exists (select 1 from jtjobbstatusnavn where kode = 'SYSO');
insert into jtjobbstatusnavn (kode, beskrivelse_no) select 'SYSP', 'Under arbeid' from dual where not exists (select 1 from jtjobbstatusnavn where kode = 'SYSP');
insert into jtjobbstatusnavn (kode, beskrivelse_no) select 'SYSL', 'Ferdig' from dual where not exists (select 1 from jtjobbstatusnavn where kode = 'SYSL');

-- Defect status names: status of t119feil (R registered, a new defect's or deviation's status; L closed; A rejected, t119feil.avvist_av, which "Åpne avvik" leaves out)
insert into jtfeilstatusnavn (kode, beskrivelse_no) select 'R', 'Registrert' from dual where not exists (select 1 from jtfeilstatusnavn where kode = 'R');
insert into jtfeilstatusnavn (kode, beskrivelse_no) select 'A', 'Avvist' from dual where not exists (select 1 from jtfeilstatusnavn where kode = 'A');
insert into jtfeilstatusnavn (kode, beskrivelse_no) select 'L', 'Lukket' from dual where not exists (select 1 from jtfeilstatusnavn where kode = 'L');

-- Priorities: work orders (kategori J), 1 is the urgent priority cDefectConditionJob sets
insert into jtprioritet (kode, kategori, sortering, ledetekst_no) select '1', 'J', 1, 'Haster' from dual where not exists (select 1 from jtprioritet where kode = '1' and kategori = 'J');

-- Time units of down time (ned_enh, rep_enh, budget_message_detail.downtime_unit): T hours, D days, U weeks, M months, A years
insert into tidsenheter (kode, beskrivelse_no) select 'T', 'Timer' from dual where not exists (select 1 from tidsenheter where kode = 'T');
insert into tidsenheter (kode, beskrivelse_no) select 'D', 'Dager' from dual where not exists (select 1 from tidsenheter where kode = 'D');
insert into tidsenheter (kode, beskrivelse_no) select 'U', 'Uker' from dual where not exists (select 1 from tidsenheter where kode = 'U');
insert into tidsenheter (kode, beskrivelse_no) select 'M', 'Måneder' from dual where not exists (select 1 from tidsenheter where kode = 'M');
insert into tidsenheter (kode, beskrivelse_no) select 'A', 'År' from dual where not exists (select 1 from tidsenheter where kode = 'A');

-- Document types: IDA_REF, the type cIDAData gives documents referring to the IDA archive
insert into t113dok_type (kode, beskrivelse_no) select 'IDA_REF', 'IDA-referanse' from dual where not exists (select 1 from t113dok_type where kode = 'IDA_REF');

-- Message types of the message module (BudgetMessage, MaintenanceMessage, OperationMessage)
insert into message_type (code, name) select 'BUD', 'Budsjettmelding' from dual where not exists (select 1 from message_type where code = 'BUD');
insert into message_type (code, name) select 'MAIN', 'Forbedringsforslag vedlikehold' from dual where not exists (select 1 from message_type where code = 'MAIN');
insert into message_type (code, name) select 'OPS', 'Driftssak' from dual where not exists (select 1 from message_type where code = 'OPS');

-- Message statuses per message type (Constants.MessageStatuses and the budget message workflow)
insert into message_status (code, message_type_code, description) select 'D', 'BUD', 'Utkast' from dual where not exists (select 1 from message_status where code = 'D' and message_type_code = 'BUD');
insert into message_status (code, message_type_code, description) select 'R', 'BUD', 'Registrert' from dual where not exists (select 1 from message_status where code = 'R' and message_type_code = 'BUD');
insert into message_status (code, message_type_code, description) select 'PP', 'BUD', 'Til behandling' from dual where not exists (select 1 from message_status where code = 'PP' and message_type_code = 'BUD');
insert into message_status (code, message_type_code, description) select 'IP', 'BUD', 'Under behandling' from dual where not exists (select 1 from message_status where code = 'IP' and message_type_code = 'BUD');
insert into message_status (code, message_type_code, description) select 'PA', 'BUD', 'Parkert' from dual where not exists (select 1 from message_status where code = 'PA' and message_type_code = 'BUD');
insert into message_status (code, message_type_code, description) select 'REC', 'BUD', 'Anbefalt' from dual where not exists (select 1 from message_status where code = 'REC' and message_type_code = 'BUD');
insert into message_status (code, message_type_code, description) select 'NREC', 'BUD', 'Ikke anbefalt' from dual where not exists (select 1 from message_status where code = 'NREC' and message_type_code = 'BUD');
insert into message_status (code, message_type_code, description) select 'BP', 'BUD', 'Budsjettforslag' from dual where not exists (select 1 from message_status where code = 'BP' and message_type_code = 'BUD');
insert into message_status (code, message_type_code, description) select 'S', 'BUD', 'Innstilt' from dual where not exists (select 1 from message_status where code = 'S' and message_type_code = 'BUD');
insert into message_status (code, message_type_code, description) select 'DEC', 'BUD', 'Vedtatt' from dual where not exists (select 1 from message_status where code = 'DEC' and message_type_code = 'BUD');
insert into message_status (code, message_type_code, description) select 'EX', 'BUD', 'Utført' from dual where not exists (select 1 from message_status where code = 'EX' and message_type_code = 'BUD');
insert into message_status (code, message_type_code, description) select 'RB', 'BUD', 'Rebudsjettert' from dual where not exists (select 1 from message_status where code = 'RB' and message_type_code = 'BUD');
insert into message_status (code, message_type_code, description) select 'R', 'MAIN', 'Registrert' from dual where not exists (select 1 from message_status where code = 'R' and message_type_code = 'MAIN');
insert into message_status (code, message_type_code, description) select 'R', 'OPS', 'Registrert' from dual where not exists (select 1 from message_status where code = 'R' and message_type_code = 'OPS');

-- Lease statuses: one that is invoiced (invoice_flag, checked by Fakturering and GARDETOFakt) and listed under "Leiekontrakter etter status" (active_request_flag)
insert into leastatus (lea_status, description, invoice_flag, prospect_flag, active_request_flag, delete_flag) select 'AKTIV', 'Aktiv', -1, 0, -1, 'N' from dual where not exists (select 1 from leastatus where lea_status = 'AKTIV');

-- Lease types: one listed under each status (vacant_flag -1, the status tree's type level)
insert into leatype (lea_type, description, vacant_flag, delete_flag) select 'LEIE', 'Leiekontrakt', -1, 'N' from dual where not exists (select 1 from leatype where lea_type = 'LEIE');

-- Lease invoice types: F, the invoice the invoicing writes (leaout.inv_type F)
insert into leainvtype (leainv_type, description) select 'F', 'Faktura' from dual where not exists (select 1 from leainvtype where leainv_type = 'F');

-- Payment terms (leafreq_type): the codes and names of Fakturering.MonthsInPeriod and GARDETOFakt.months_in_period; W1 counts by weeks there
insert into leafreqtype (leafreq_type, description) select 'M1', 'Månedlig' from dual where not exists (select 1 from leafreqtype where leafreq_type = 'M1');
insert into leafreqtype (leafreq_type, description) select 'M2', 'Annenhver mnd.' from dual where not exists (select 1 from leafreqtype where leafreq_type = 'M2');
insert into leafreqtype (leafreq_type, description) select 'M3', 'Kvartalsvis' from dual where not exists (select 1 from leafreqtype where leafreq_type = 'M3');
insert into leafreqtype (leafreq_type, description) select 'M4', 'Tertial' from dual where not exists (select 1 from leafreqtype where leafreq_type = 'M4');
insert into leafreqtype (leafreq_type, description) select 'M6', 'Halvårlig' from dual where not exists (select 1 from leafreqtype where leafreq_type = 'M6');
insert into leafreqtype (leafreq_type, description) select 'M12', 'Årlig' from dual where not exists (select 1 from leafreqtype where leafreq_type = 'M12');
insert into leafreqtype (leafreq_type, description) select 'S12', 'Samlet Sum' from dual where not exists (select 1 from leafreqtype where leafreq_type = 'S12');
insert into leafreqtype (leafreq_type, description) select 'W1', 'Ukentlig' from dual where not exists (select 1 from leafreqtype where leafreq_type = 'W1');

-- The program's first user: the database owner (jtparameters DBOwner), the account the installer makes, with every right (rol_sup)
insert into t11bruker (brukerid, navn, status, sprak, rol_sup, createjob_priv, movejob_priv, planjob_priv, closejob_priv) select 'DRAVORIA', 'Databaseeier', 'A', 'Norsk', 'J', 'J', 'J', 'J', 'J' from dual where not exists (select 1 from t11bruker where brukerid = 'DRAVORIA');

-- Whose work orders the lists of my work orders show (cStartData.MyName, their p_username_p): OracleUser, the logged-on user, as a new work order records its orderer and creator
insert into jtparameters (parametername, parametervalue, nokkel) select 'MyNameType', 'OracleUser', 2500101 from dual where not exists (select 1 from jtparameters where parametername = 'MyNameType');
