-- Package gardeto_fakt: lease invoicing (RaldaFen Fakturering). The checks run before an invoice
-- base is generated, after it is saved and before it is invoiced. InvoiceStandardGen and
-- InvoiceStandardInv say whether the program generates and invoices itself (1) or calls
-- GenerateInvoice and Invoice of this package (any other value).
-- Run by cJTDBUpdate.UpdateDortaZaDBFromRes before GARDETOFakt_body.
create or replace package gardeto_fakt as
function InvoiceStandardGen return number;
function InvoiceStandardInv return number;
function CheckValidLeaseData(p_lealease_id in number) return varchar2;
function CheckValidInvoiceBase(p_lealease_id in number) return varchar2;
function CheckValidInvoice(p_lealease_id in number) return varchar2;
procedure GenerateInvoice(in_lealease_id in number, in_year in number, in_period in number, b_adjustduedate in varchar2, s_periodtype in varchar2, sResult out varchar2);
procedure Invoice(v_batch_id in number, v_batch_ident in varchar2, i_leaout_id in number, sResult out varchar2);
end gardeto_fakt;
