-- Primary keys of the core data tables (jt_datatabs_tab), on the columns the program
-- looks rows up, updates or deletes by, and the EF [Key] columns.

alter table utstyr add constraint utstyr_pk primary key (objid);

alter table t200obj_hier add constraint t200obj_hier_pk primary key (kategori, nivaa);

alter table t45reserve_del add constraint t45reserve_del_pk primary key (resdel_k);

alter table t45reserve_del_pa_lager add constraint t45reserve_del_pa_lager_pk primary key (resdel_k, reslager_k);

alter table t90lager add constraint t90lager_pk primary key (reslager_k);

alter table t51spesial_verktoy add constraint t51spesial_verktoy_pk primary key (sverk_k);

alter table t52tekst_arkiv add constraint t52tekst_arkiv_pk primary key (tekst_k);

alter table t85budsjett add constraint t85budsjett_pk primary key (objid, indeks);

alter table objgrp add constraint objgrp_pk primary key (objgrp_code);

alter table objgrptype add constraint objgrptype_pk primary key (objgrp_code, objgrp_type);

alter table objsubgrp add constraint objsubgrp_pk primary key (objgrp_code, objsubgrp_code);

alter table objinf add constraint objinf_pk primary key (objinf_id);

alter table objrelasjoner add constraint objrelasjoner_pk primary key (objid, rel_objid);

alter table t24jobb_historikk add constraint t24jobb_historikk_pk primary key (objectid);

alter table t29jobb_spesifikasjon add constraint t29jobb_spesifikasjon_pk primary key (objectid);

alter table t119feil add constraint t119feil_pk primary key (objectid);

alter table t09bestilling add constraint t09bestilling_pk primary key (bestref_k);

alter table t09behovsmelding add constraint t09behovsmelding_pk primary key (objectid);

alter table t135ressurser add constraint t135ressurser_pk primary key (objectid, ressnr);

alter table t146person add constraint t146person_pk primary key (firma_k, person_k);

alter table t149firma add constraint t149firma_pk primary key (firma_k);

alter table t18instans add constraint t18instans_pk primary key (inst_k);

alter table t33leverandor add constraint t33leverandor_pk primary key (lev_k);

alter table t186art_avg add constraint t186art_avg_pk primary key (art, avgift);

alter table t220jobbspes_kode add constraint t220jobbspes_kode_pk primary key (kode);

alter table t228arbeidsordre add constraint t228arbeidsordre_pk primary key (kode);

alter table t245budsjettrevisjon add constraint t245budsjettrevisjon_pk primary key (aar, periode, rev);

alter table t248avskrivning add constraint t248avskrivning_pk primary key (kode);

alter table t263kvittpunkter add constraint t263kvittpunkter_pk primary key (kategori, indeks);

alter table t265kvittskjemaer add constraint t265kvittskjemaer_pk primary key (kategori);

alter table t268personsikkerhet add constraint t268personsikkerhet_pk primary key (kode);

alter table t63vedl_holds_kode add constraint t63vedl_holds_kode_pk primary key (vedlhold_k);

alter table t259utstyrseier add constraint t259utstyrseier_pk primary key (kode);

alter table t284utviklingssakdet add constraint t284utviklingssakdet_pk primary key (kode);

alter table t15erstatnings_del add constraint t15erstatnings_del_pk primary key (objid, resdel_k);

alter table t155konteringsbilag add constraint t155konteringsbilag_pk primary key (objectid);

alter table t156konteringselement add constraint t156konteringselement_pk primary key (objectid, seq_nr);

alter table t218pers_pris_hist add constraint t218pers_pris_hist_pk primary key (firma_k, person_k, seq);

alter table t243individ add constraint t243individ_pk primary key (objectid);

alter table t160tilstander add constraint t160tilstander_pk primary key (objectid);

alter table t161tilstander_verdi add constraint t161tilstander_verdi_pk primary key (tilst_objectid, verdinr);

alter table t246js_tilstander add constraint t246js_tilstander_pk primary key (tilst_objectid, js_objectid, styring);

alter table t260vedlkonsepter add constraint t260vedlkonsepter_pk primary key (objectid, paramnr);

alter table t264kvittskjema add constraint t264kvittskjema_pk primary key (skjemaid);

alter table t270jobb_det add constraint t270jobb_det_pk primary key (objid, tek_nr);

alter table t137uts_tekn add constraint t137uts_tekn_pk primary key (objid, tek_nr);

alter table t271workflow_setup add constraint t271workflow_setup_pk primary key (kategori, id);

alter table t272workflow_data add constraint t272workflow_data_pk primary key (workflow_id, nr);

alter table t274tiltak add constraint t274tiltak_pk primary key (objectid);

alter table t275aos_endringsbehov add constraint t275aos_endringsbehov_pk primary key (objectid);

alter table t277utviklingssak add constraint t277utviklingssak_pk primary key (t277utviklingssak_id);

alter table t278utvikling_eiendom add constraint t278utvikling_eiendom_pk primary key (t278utvikling_eiendom_id);

alter table t279utvikling_logg add constraint t279utvikling_logg_pk primary key (t279utvikling_logg_id);

alter table t285utviklingrep add constraint t285utviklingrep_pk primary key (t277utviklingssak_id, ecorep_id);

alter table t286utviklingkost add constraint t286utviklingkost_pk primary key (t286utviklingkost_id);

alter table t121feiljob add constraint t121feiljob_pk primary key (f_objectid, j_objectid);

alter table t231jobb_rel add constraint t231jobb_rel_pk primary key (a_objectid, b_objectid);

alter table t73rel_jobbspes add constraint t73rel_jobbspes_pk primary key (objectid_a, objectid_b);

alter table t142mottak add constraint t142mottak_pk primary key (melding_id);

alter table message_type add constraint message_type_pk primary key (code);

alter table message_base add constraint message_base_pk primary key (id);

alter table maintenance_message_detail add constraint maintenance_message_detail_pk primary key (id);

alter table operation_message_detail add constraint operation_message_detail_pk primary key (id);

alter table message_attachment add constraint message_attachment_pk primary key (attachment_id, message_id);

alter table message_defect add constraint message_defect_pk primary key (defect_id, message_id);

alter table message_jobspecification add constraint message_jobspecification_pk primary key (jobspecification_id, message_id);

alter table message_order add constraint message_order_pk primary key (order_id, message_id);

alter table message_statuslog add constraint message_statuslog_pk primary key (log_id, message_id);

alter table messagecategory add constraint messagecategory_pk primary key (code);

alter table maturitycode add constraint maturitycode_pk primary key (code);

alter table evaluationchecklist_config add constraint evaluationchecklist_config_pk primary key (id);

alter table evaluationchecklist add constraint evaluationchecklist_pk primary key (id);

alter table resource_estimate add constraint resource_estimate_pk primary key (id);

alter table department_resource_estimate add constraint department_resource_estimate_pk primary key (id);

alter table resource_allocation add constraint resource_allocation_pk primary key (id);
