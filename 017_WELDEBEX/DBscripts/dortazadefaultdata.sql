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

-- Defect status names: status of t119feil (L closed, A the status the deviation lists select)
insert into jtfeilstatusnavn (kode, beskrivelse_no) select 'A', 'Aktiv' from dual where not exists (select 1 from jtfeilstatusnavn where kode = 'A');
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

-- The program's first user: the database owner (jtparameters DBOwner), the account the installer makes, with every right (rol_sup)
insert into t11bruker (brukerid, navn, status, sprak, rol_sup, createjob_priv, movejob_priv, planjob_priv, closejob_priv) select 'DRAVORIA', 'Databaseeier', 'A', 'Norsk', 'J', 'J', 'J', 'J', 'J' from dual where not exists (select 1 from t11bruker where brukerid = 'DRAVORIA');
