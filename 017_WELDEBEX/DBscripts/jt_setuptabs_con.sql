-- Primary keys of the setup and configuration tables (jt_setuptabs_tab), where the program finds,
-- updates or deletes a row by those columns.

alter table jtparameters add constraint jtparameters_pk primary key (parametername);

alter table t131moduler add constraint t131moduler_pk primary key (modul);

alter table t11bruker add constraint t11bruker_pk primary key (brukerid);

alter table brukerprofiler add constraint brukerprofiler_pk primary key (kode);

alter table gardeto_roller add constraint gardeto_roller_pk primary key (rolle_navn);

alter table jtmoduler add constraint jtmoduler_pk primary key (apptype, modul);

alter table jtmodulgrupper add constraint jtmodulgrupper_pk primary key (apptype, modulgruppe);

alter table jtsokemoduler add constraint jtsokemoduler_pk primary key (apptype, sokemodul);

alter table objektklassedefinisjon add constraint objektklassedefinisjon_pk primary key (kategori, child_kategori, variant, ds_tabellnavn);

alter table objektledetekster add constraint objektledetekster_pk primary key (kategori, nivaa, variant, skjermopplosning, brukerid, feltnavn);

alter table listledetekster add constraint listledetekster_pk primary key (listtype, listnavn, indeks, brukerid, brukerprofil);

alter table brukersporringer add constraint brukersporringer_pk primary key (indeks, brukerid, kategori);

alter table objekter add constraint objekter_pk primary key (objectid);

alter table objekt_rel add constraint objekt_rel_pk primary key (objectid1, objectid2);

alter table objekt_rel_tekst add constraint objekt_rel_tekst_pk primary key (kode_1, kode_2);

alter table jt_objsamlemapper add constraint jt_objsamlemapper_pk primary key (objtypeid);

alter table isylov add constraint isylov_pk primary key (kode);

alter table reslabels add constraint reslabels_pk primary key (kategori, label);

alter table programtekster add constraint programtekster_pk primary key (kode);

alter table localized_text add constraint localized_text_pk primary key (object_name, text_code);

alter table ns3459setup add constraint ns3459setup_pk primary key (versjon);

alter table user_shortcuts add constraint user_shortcuts_pk primary key (userid, objectid, kategori);
