/*
 * Moves values between a detail panel's typed control lists and its data sources, its subforms and
 * its property controls. BuildQuery reads filled-in controls into a list of cObject.PanQuery
 * criteria, and ClearControlValues empties those controls again. UpdatePanelBinding binds controls
 * to a DataSet by "table.field", and UpdatePanelBindingFromGrid binds them to a grid BindingSource
 * by control name; ClearDataBinding removes both kinds. UpdatePanelData stores the object id in
 * s_panobjid before anything else, because UpdateOneSubForm looks up each subform's node from it
 * and swaps in a new form when the detail type changes. PostDataChanges and SubFormsHaveChanges
 * both decide what to save from each subform's SaveChanges(false) answer.
 */
namespace SeldaNex
{
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Resources;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraRichEdit;
using JTUserMessage;
using NordeNia;
using WELDEBEX;
using JTDBConn;
using JTImageRes;

public partial class cDetPanel : cJTPanelControl 
    {
        /// <summary>
        /// Builds query from all tagged fields in form
        /// </summary>
        public ArrayList BuildQuery()
        {
            // The result is an ArrayList of cObject.PanQuery. Most control groups add an entry
            // only when GetOneQryField returns a non-null, non-empty fieldvalue, so blank fields
            // produce no criterion.
            ArrayList alquery = new ArrayList();

            // Groups are read in a fixed order: text, memo, special combo, MRU, date, lookup,
            // checked combo, button and check edits, then the category criterion. The list keeps
            // that order.
            for (int i = 0; i < a_txb_tags.Count; i++)
            {
                cObject.PanQuery panqry = this.GetOneQryField((Control)a_txb_tags[i]);
                if (panqry.fieldvalue != null && panqry.fieldvalue.Length > 0)
                    alquery.Add(panqry);
            }

            for (int i = 0; i < a_memoedits.Count; i++)
            {
                cObject.PanQuery panqry = this.GetOneQryField((Control)a_memoedits[i]);
                if (panqry.fieldvalue != null && panqry.fieldvalue.Length > 0)
                    alquery.Add(panqry);
            }

            for (int i = 0; i < a_specialcomboboxes.Count; i++)
            {
                cObject.PanQuery panqry = this.GetOneQryField((Control)a_specialcomboboxes[i]);
                if (panqry.fieldvalue != null && panqry.fieldvalue.Length > 0)
                    alquery.Add(panqry);
            }

            for (int i = 0; i < a_mruedits.Count; i++)
            {
                cObject.PanQuery panqry = this.GetOneQryField((Control)a_mruedits[i]);
                if (panqry.fieldvalue != null && panqry.fieldvalue.Length > 0)
                    alquery.Add(panqry);
            }
            for (int i = 0; i < a_dateedits.Count; i++)
            {
                cObject.PanQuery panqry = this.GetOneQryField((Control)a_dateedits[i]);
                if (panqry.fieldvalue != null && panqry.fieldvalue.Length > 0)
                    alquery.Add(panqry);
            }
            // Lookup edits also carry a display text, so a criterion can show what the user picked
            // rather than the stored key.
            for (int i = 0; i < a_lookupedits.Count; i++)
            {
                cObject.PanQuery panqry = this.GetOneQryField((Control)a_lookupedits[i]);
                if (panqry.fieldvalue != null && panqry.fieldvalue.Length > 0)
                {
                    // The display text comes from the first column in Properties.Columns for the
                    // current value. If reading it throws, for example because no columns are
                    // defined, the raw fieldvalue is used as the display text.
                    try
                    {
                        panqry.fielddisplayvalue = ((LookUpEdit)a_lookupedits[i]).GetColumnValue(((LookUpEdit)a_lookupedits[i]).Properties.Columns[0]).ToString();
                    }
                    catch
                    {
                        panqry.fielddisplayvalue = panqry.fieldvalue;
                    }

                    alquery.Add(panqry);
                }
            }
            for (int i = 0; i < a_checkedcomboboxes.Count; i++)
            {
                cObject.PanQuery panqry = this.GetOneQryField((Control)a_checkedcomboboxes[i]);
                if (panqry.fieldvalue != null && panqry.fieldvalue.Length > 0)
                    alquery.Add(panqry);
            }
            for (int i = 0; i < a_buttonedits.Count; i++)
            {
                cObject.PanQuery panqry = this.GetOneQryField((Control)a_buttonedits[i]);
                if (panqry.fieldvalue != null && panqry.fieldvalue.Length > 0)
                    alquery.Add(panqry);
            }

			// checkbox
            for (int i = 0; i < a_checkedits.Count; i++)
            {
                // Check edits do not go through GetOneQryField. Their criterion is built straight
                // from the cControl in Tag, and a check edit with no Tag is skipped.
                if (((CheckEdit)a_checkedits[i]).Tag != null)
                {
                    cObject.PanQuery panqry = new cObject.PanQuery();
                    panqry.tablename = ((cControl)((CheckEdit)a_checkedits[i]).Tag).FieldTable;
                    panqry.fieldname = ((cControl)((CheckEdit)a_checkedits[i]).Tag).FieldName;
                    panqry.fieldtext = ((cControl)((CheckEdit)a_checkedits[i]).Tag).FieldCaption;
                    panqry.fieldtype = "CheckEdit";
                    panqry.validatetype = ((cControl)((CheckEdit)a_checkedits[i]).Tag).ControlValidateType;
                    panqry.validatesql = ((cControl)((CheckEdit)a_checkedits[i]).Tag).ControlValidate;
                    // A box adds a criterion only when Checked is true, with ValueChecked
                    // converted to a string as the value. A box that is not Checked adds nothing
                    // to alquery.
                    if (((CheckEdit)a_checkedits[i]).Checked)
                    {
                        panqry.fieldvalue = ((CheckEdit)a_checkedits[i]).Properties.ValueChecked.ToString();
                        alquery.Add(panqry);
                    }
                    else
                        panqry.fieldvalue = ((CheckEdit)a_checkedits[i]).Properties.ValueUnchecked.ToString();
                }
            }

            // Add utstyr.nivaa = 3, används endast för registrerade enheter
            if (s_pancategory == "R" || s_pancategory == "K" || s_pancategory == "BRUKSRETT")
            {
                // This fixed criterion is appended after every control-derived entry, so it is the
                // last item in the list. It sets no fieldtext or validatesql.
                cObject.PanQuery panqry = new cObject.PanQuery();
                panqry.tablename = "utstyr";
                panqry.fieldname = "nivaa";
                panqry.fieldtype = "NUMBER";
                panqry.fieldvalue = "3";
                panqry.validatetype = "TEKST";
                alquery.Add(panqry);
            }

            return alquery;
        }

        /// <summary>
        /// Clears values from controls in form
        /// </summary>
        public void ClearControlValues()
        {
            // Fields are emptied by setting EditValue to null, which also pushes null into any
            // data binding the control still has.
            for (int i = 0; i < a_txb_tags.Count; i++)
            {
                ((BaseEdit)a_txb_tags[i]).EditValue = null;
            }

            // Check edits go to Indeterminate rather than Unchecked. Because BuildQuery only adds
            // boxes that are Checked, a cleared panel yields no check-edit criteria.
            for (int i = 0; i < a_checkedits.Count; i++)
            {
                ((CheckEdit)a_checkedits[i]).CheckState = CheckState.Indeterminate;
            }

            for (int i = 0; i < a_lookupedits.Count; i++)
            {
                ((BaseEdit)a_lookupedits[i]).EditValue = null;
            }

            for (int i = 0; i < a_checkedcomboboxes.Count; i++)
            {
                ((BaseEdit)a_checkedcomboboxes[i]).EditValue = null;
            }

            for (int i = 0; i < a_mruedits.Count; i++)
            {
                ((BaseEdit)a_mruedits[i]).EditValue = null;
            }

            for (int i = 0; i < a_specialcomboboxes.Count; i++)
            {
                ((BaseEdit)a_specialcomboboxes[i]).EditValue = null;
            }

            for (int i = 0; i < a_buttonedits.Count; i++)
            {
                ((BaseEdit)a_buttonedits[i]).EditValue = null;
            }

            for (int i = 0; i < a_dateedits.Count; i++)
            {
                ((BaseEdit)a_dateedits[i]).EditValue = null;
            }

            for (int i = 0; i < a_memoedits.Count; i++)
            {
                ((BaseEdit)a_memoedits[i]).EditValue = null;
            }
        }

        /// <summary>
        /// Save data in detpanel when relevant to do so
        /// </summary>
        public bool PostDataChanges()
        {
            // Becomes true only when a subform answers "Save". Grid posts and property saves do
            // not affect the return value.
            bool b_changesexists = false;

            // Detail grids are posted first and unconditionally, before any subform is asked about
            // its changes.
            for (int i = 0; i < a_detgrids.Count; i++)
            {
                ((cJTDetailGridControl)a_detgrids[i]).PostDataChanges();
            }

            // Property values are read back from the property controls and written with
            // UpdateProperties in "Save" mode.
            if (b_properties)
            {
                DataTable dt_propertydata = this.GetPropertyData();
                this.UpdateProperties(dt_propertydata, "Save");
            }

            for (int i = 0; i < a_subforms.Count; i++)
            {
                // SaveChanges(false) returns the decision as a string, and only "Save" leads to a
                // save. After a successful Save, AcceptChanges marks the rows unchanged, so a
                // later SaveChanges check no longer sees them as pending.
                if (((cForm)a_subforms[i]).SaveChanges(false) == "Save")
                {
                    b_changesexists = true;
                    if (((cForm)a_subforms[i]).Save())
                        ((cForm)a_subforms[i]).FormDataSet.AcceptChanges();

                    // The event fires for any subform that answered "Save", whether or not Save
                    // returned true. The sender is the subform and the argument text is
                    // "SubFormUpdated".
                    if (jtdetpaneldataupdated != null)
                        jtdetpaneldataupdated(a_subforms[i], new cJTEventArgs("SubFormUpdated"));
                }
            }
            return b_changesexists;
        }

        /// <summary>
        /// UpdatePicture from a passed on image_id.
        /// </summary>
        ///  <param name="simage_id">image_id</param>
        public void UpdatePicture(string simage_id)
        {
            // The id is kept in s_image_id, so later calls to the parameterless overload redraw
            // from the same image.
            this.s_image_id = simage_id;
            this.UpdatePicture();
        }

        /// <summary>
        /// UpdatePicture from image_id.
        /// </summary>
        public void UpdatePicture()
        {
            // Does nothing when there is no pic_thb. The image source is chosen by pic_thb.Name:
            // "DOC_TYPE" shows a file-type icon, and "IMAGE_ID" shows a database thumbnail or a
            // default image.
            if (pic_thb != null)
            {
                Image img = null;
                if (pic_thb.Name == "DOC_TYPE")
                {
                    // The icon comes from dok_filnavn in the first row of the t110dok_dokument
                    // table of ds_object. A missing table, no rows or an empty file name leaves
                    // img null.
                    if (ds_object != null && ds_object.Tables["t110dok_dokument"] != null && ds_object.Tables["t110dok_dokument"].Rows.Count > 0)
                    {
                        string s_thumpfilename = ((DataTable)ds_object.Tables["t110dok_dokument"]).Rows[0]["dok_filnavn"].ToString();
                        if (s_thumpfilename.Length > 0)
                            img = cJTImageRes.GetJTImage(cDocument.GetFileIcon(s_thumpfilename));

                    }
                }
                else if (pic_thb.Name == "IMAGE_ID" && s_image_id != null)
                {
                    // "0" and "" are treated as "no image". For example, s_image_id "0" shows
                    // HelpClasses.DefaultImageI(), while "57" is fetched through activeconn with
                    // GetThbForListFromDB.
                    if (s_image_id.Length > 0 && s_image_id != "0")
                    {
                        img = cImages.GetThbForListFromDB(this.activeconn, s_image_id);
                    }
                    else if (s_image_id.Length == 0 || s_image_id == "0")
                    {
                        if (pic_thb.Name == "IMAGE_ID")
                            img = HelpClasses.DefaultImageI();
                    }
                }
                // A null img clears the picture, so an earlier object's image does not stay
                // visible after a switch.
                if (img != null)
                    pic_thb.Image = img;
                else
                    pic_thb.Image = null;
            }
        }

        /// <summary>
        /// Returns the active node of the list grid at i_gridindex, or null when b_listgrid is
        /// false or the index is past the end. A negative index passes the Count check, and the
        /// ArrayList indexer then throws.
        /// </summary>
        public cNodeType GetActiveGridNode(int i_gridindex)
        {
            if (b_listgrid) 
            {
                if (a_listgrids.Count > i_gridindex)
                {
                    return ((cJTDetailListGrid)a_listgrids[i_gridindex]).GetActiveListNode();
                }
            }
            return null;
        }

        /// <summary>
        /// Check if form where data is entered has any changes
        /// </summary>
        public bool SubFormsHaveChanges()
        {
            // Runs the same SaveChanges(false) test as PostDataChanges but saves nothing. The loop
            // does not stop at the first "Save", so every subform is asked.
            bool b_changesexists = false;

            for (int i = 0; i < a_subforms.Count; i++)
            {
                if (((cForm)a_subforms[i]).SaveChanges(false) == "Save")
                {
                    b_changesexists = true;
                }
            }
            return b_changesexists;
        }

        /// <summary>
        /// Updates data in Subforms
        /// </summary>
        /// <param name="scategory">Category of form</param>
        /// <param name="sproptype">Reside / Moveable</param>
        public void UpdatePanelData(string sobject, string scategory, string sproptype)
        {
            // Convenience overload that refreshes outside search mode (b_search false).
            UpdatePanelData(sobject, scategory, sproptype, false);
        }
        /// <summary>
        /// Updates data in Subforms
        /// </summary>
        /// <param name="scategory">Category of form</param>
        /// <param name="sproptype">Reside / Moveable</param>
        /// <param name="b_search">Search</param>
        public void UpdatePanelData(string sobject, string scategory, string sproptype, bool b_search)
        {
            try
            {
                // Must be set before the subform loop, because UpdateOneSubForm(int) looks up each
                // subform's node from s_panobjid.
                this.s_panobjid = sobject;

                // subforms
                for (int i = 0; i < a_subforms.Count; i++)
                {
                        this.UpdateOneSubForm(i);
                }

                // properties
                if (b_properties)
                {
                    DataTable dt_propertydata = this.GetPropertyData();
                    // In search mode properties are processed even when GetPropertyData returns
                    // null, so the property controls are still built and dt_propertydata can be
                    // null further down.
                    if (dt_propertydata != null || b_search)
                    {
										if (sproptype != null && this.grp_properties != null)
										{
										// grp_properties.Tag holds a string array: element 0 is
										// passed to CreateObjectProperties, and element 1 is the
										// property type the controls were last built for. For
										// example, Tag {x, "Moveable"} with sproptype "Reside", or
										// an empty pan_properties, triggers a rebuild.
										if (sproptype != ((string[])grp_properties.Tag)[1].ToString()
											|| this.pan_properties.Controls.Count == 0)
											{
												this.CreateObjectProperties(((string[])grp_properties.Tag)[0].ToString(), sproptype, false);
											}
										}

                        // Values are loaded in "Get" mode only when property indexes exist;
                        // otherwise the property controls are cleared.
                        if (al_propertyindexes.Count > 0)
                        {
                        this.UpdateProperties(dt_propertydata, "Get");
                    }
                    else
                            this.ClearProperties();
                    }
                    else
                        this.ClearProperties();
                }

                // Detail grids and list grids reload for the new object id. Lookup, MRU and
                // checked combo lists are refilled through their Fill helpers, which take the
                // control by ref.
                for (int i = 0; i < a_detgrids.Count; i++)
                {
                    ((cJTDetailGridControl)a_detgrids[i]).UpdateData(sobject);
                }

                for (int i = 0; i < a_lookupedits.Count; i++)
                {
                    cJTLookUpEdit lookupedit = (cJTLookUpEdit)a_lookupedits[i];
                    FillLookUpEdit(ref lookupedit);
                }

                for (int i = 0; i < a_mruedits.Count; i++)
                {
                    cJTMRUEdit mruedit = (cJTMRUEdit)a_mruedits[i];
                    FillMRUEdit(ref mruedit);
                }

                for (int i = 0; i < a_checkedcomboboxes.Count; i++)
                {
                    cJTCheckedComboBoxEdit checkedcomboboxedit = (cJTCheckedComboBoxEdit)a_checkedcomboboxes[i];
                    FillCheckedComboBoxEdit(ref checkedcomboboxedit);
                }

                for (int i = 0; i < a_listgrids.Count; i++)
                {
                    ((cJTDetailListGrid)a_listgrids[i]).UpdateData(sobject);
                }

                // Button edits receive the object id as CustomArg and are not reloaded here.
                for (int i = 0; i < a_buttonedits.Count; i++)
                {
                    ((cJTCodeTextEdit)a_buttonedits[i]).CustomArg = sobject;
                }

                if (this.s_tablename != null && this.s_tablename.Length > 0)
                {
                    if (DBValObject.DSObject.Tables[this.s_tablename] != null && DBValObject.DSObject.Tables[this.s_tablename].Rows.Count > 0)
                    {
                        DataRow dr_object = DBValObject.DSObject.Tables[this.s_tablename].Rows[0];
                        for (int i = 0; i < a_styles.Count; i++)
                        {
                        }
                    }
                }
            }
            catch (cDBException cex)
            {
                // A cDBException shows its JTMessage, and any other exception goes to
                // ExceptionHandling. Either one stops the remaining steps, but steps already done
                // stay applied.
                cUserMessage.ShowMessage(cex.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
        }

        public void UpdateOneSubForm(int i_subformindex)
        {
            // Finds the node for this subform from its SubFormName and the current s_panobjid, so
            // s_panobjid must already be set.
            cNodeType updnode = cJTGridSupport.GetSubFormNode(((cForm)a_subforms[i_subformindex]).SubFormName, s_panobjid);
            this.UpdateOneSubForm(i_subformindex, updnode);
        }

        public void UpdateOneSubForm(int i_subformindex, cNodeType updnode)
        {
            // Pending edits are settled before new data arrives, unless the application is
            // read-only. "Save" saves, "Reset" and "Cancel" keep the data set as it is, and any
            // other answer clears it.
            cForm frm = (cForm)a_subforms[i_subformindex];
            if (frm != null && !cStartData.JTReadOnly)
            {
                string s_changes = frm.SaveChanges(true, false);
                if (s_changes == "Save")
                {
                    frm.Save();
                }
                else if (s_changes == "Reset" || s_changes == "Cancel")
                {
                }
                else
                    frm.ClearDataSet();
            }

            // A null node maps to "EMPTY". Otherwise cDetails works out the form type from the
            // node's category.
            string s_dettype = null;
            if (updnode == null)
                s_dettype = "EMPTY";
            else
                s_dettype = cDetails.GetDetailFormType(activeconn, updnode.ObjectCategory, updnode, "Get");

            // When the form type changes, the subform is replaced: a new form with the same title
            // and name is created, docked to fill the parent, and stored at the same index. When
            // the type is unchanged, the existing form reloads from the node's code unless it is
            // "EMPTY".
            if (s_dettype != frm.DetailType)
            {
                Control ctrl_parent = ((Control)frm).Parent;
                string s_name = frm.SubFormName;
                string s_title = ((Control)frm).Text;

                // Clear removes every child of the parent, so the subform is expected to be the
                // parent's only control.
                ctrl_parent.Controls.Clear();

                cForm detform_new = null;
                if (s_dettype == "EMPTY")
                {
                    detform_new = new cEmptyForm(this.activeconn);
                }
                else
                {
                    detform_new = cDetails.DetailType(this.activeconn, updnode, "Get", true);
                }
                detform_new.SubForm = true;
                ((Control)detform_new).Text = s_title;
                ((Control)detform_new).Name = s_name;
                detform_new.SubFormName = s_name;
                ((Control)detform_new).Dock = DockStyle.Fill;
                ctrl_parent.Controls.Add((Control)detform_new);

                a_subforms[i_subformindex] = detform_new;
            }
            else
            {
                if (frm.DetailType != "EMPTY")
                    frm.GetData(updnode.NodeCode);
            }

            // frm still refers to the form held before any swap.
            if (frm != null)
                frm.ValidateForm("Get");

            // The old form is disposed only when it was replaced, which is detected by reference
            // comparison with the list entry.
            if (!object.ReferenceEquals(frm, a_subforms[i_subformindex]))
                frm.Dispose();

        }

        /// <summary>
        /// Release subforms
        /// </summary>
        public void ReleaseSubForms()
        {
            // Each subform is removed from its parent before disposal, so its Parent must not be
            // null. The list ends up empty.
            if (a_subforms.Count > 0)
            {
                for (int i = 0; i < a_subforms.Count; i++)
                {
                    ((Control)((cForm)a_subforms[i])).Parent.Controls.Remove((Control)((cForm)a_subforms[i]));
                    ((cForm)a_subforms[i]).Dispose();
                    a_subforms[i] = null;
                }
                a_subforms.Clear();
            }
        }

        private string GetSelectSQL()
        {
            // Fixed column list from objektledetekster. A caller combines it with the filter from
            // GetWhereSQL.
            return "select kategori, nivaa, variant, skjermopplosning, brukerid, ledetekst_no, ledetekst_en, ledetekst_se, ledetekst_de, ledetekst_es, ledetekst_fr, feltnavn, tabellnavn, felttype, listtype, lovtype, lovsql, validatetype, validatesql, xpos, ypos, bredde, hoyde, xpos_l, ypos_l, bredde_l, hoyde_l, webcol, webrow, vis, obligatorisk, font, tooltip_no, tooltip_en, tooltip_se, tooltip_de, tooltip_es, tooltip_fr, feltlengde, oppdaterbart, defaultverdi, modul, sortering from objektledetekster";
        }

        private static string EscapeSqlValue(string svalue)
        {
            // Doubles single quotes so a value can sit inside a '...' SQL literal, for example a'b
            // becomes a''b. Null stays null, which concatenates as an empty string.
            return svalue == null ? null : svalue.Replace("'", "''");
        }

        private string GetWhereSQL(string sfelttype, string s_userid, string scategory, string svariant)
        {
            // Filters by user, tab page (sfelttype), category, variant and screen resolution. With
            // b_extratabs it also requires metadata = 'J' and, as a side effect, stores svariant
            // in the s_dettype field. The leading space lets the text be appended after a keyword.
            string s_where = "";
            if (b_extratabs)
            {
                s_where = " brukerid = '" + EscapeSqlValue(s_userid) + "' and felttype <> 'FORMSPECIFIC' and (visformreport = 'B' or visformreport = 'F') and vis <> 'N' and tabpage = '" + EscapeSqlValue(sfelttype) + "' and kategori = '" + EscapeSqlValue(scategory) + "' and variant = '" + EscapeSqlValue(svariant) + "' and skjermopplosning = '" + EscapeSqlValue(s_screenresolution) + "' and metadata = 'J'";
                s_dettype = svariant;
            }
            else
            {
                s_where = " brukerid = '" + EscapeSqlValue(s_userid) + "' and felttype <> 'FORMSPECIFIC' and (visformreport = 'B' or visformreport = 'F') and vis <> 'N' and tabpage = '" + EscapeSqlValue(sfelttype) + "' and kategori = '" + EscapeSqlValue(scategory) + "' and variant = '" + EscapeSqlValue(svariant) + "' and skjermopplosning = '" + EscapeSqlValue(s_screenresolution) + "'";
            }
            return s_where;
        }

        /// <summary>
        ///  Display binding
        /// </summary>
        /// <param name="grid_binding"></param>

        public void UpdatePanelBindingFromGrid(BindingSource grid_binding)
        {
            // Binds the same control groups as UpdatePanelBinding, plus time edits and image
            // controls, to one grid BindingSource. Each control's Name is used as the data member,
            // so control names must match column names in the binding source.
            for (int i = 0; i < a_txb_tags.Count; i++)
            {
                Control obj_field = (Control)a_txb_tags[i];
                cDetPanel.UpdateOneGridBinding(grid_binding, obj_field);
            }

            for (int i = 0; i < a_lookupedits.Count; i++)
            {
                Control obj_field = (Control)a_lookupedits[i];
                cDetPanel.UpdateOneGridBinding(grid_binding, obj_field);
            }

            for (int i = 0; i < a_checkedcomboboxes.Count; i++)
            {
                Control obj_field = (Control)a_checkedcomboboxes[i];
                cDetPanel.UpdateOneGridBinding(grid_binding, obj_field);
            }

            for (int i = 0; i < a_mruedits.Count; i++)
            {
                Control obj_field = (Control)a_mruedits[i];
                cDetPanel.UpdateOneGridBinding(grid_binding, obj_field);
            }

            for (int i = 0; i < a_buttonedits.Count; i++)
            {
                Control obj_field = (Control)a_buttonedits[i];
                cDetPanel.UpdateOneGridBinding(grid_binding, obj_field);
            }
            for (int i = 0; i < a_checkedits.Count; i++)
            {
                Control obj_field = (Control)a_checkedits[i];
                cDetPanel.UpdateOneGridBinding(grid_binding, obj_field);
            }
            for (int i = 0; i < a_dateedits.Count; i++)
            {
                Control obj_field = (Control)a_dateedits[i];
                cDetPanel.UpdateOneGridBinding(grid_binding, obj_field);
            }

            for (int i = 0; i < a_specialcomboboxes.Count; i++)
            {
                Control obj_field = (Control)a_specialcomboboxes[i];
                cDetPanel.UpdateOneGridBinding(grid_binding, obj_field);
            }

            for (int i = 0; i < a_memoedits.Count; i++)
            {
                Control obj_field = (Control)a_memoedits[i];
                cDetPanel.UpdateOneGridBinding(grid_binding, obj_field);
            }
            for (int i = 0; i < a_timeedits.Count; i++)
            {
                Control obj_field = (Control)a_timeedits[i];
                cDetPanel.UpdateOneGridBinding(grid_binding, obj_field);
            }

            for (int i = 0; i < a_imagecontrols.Count; i++)
            {
                Control obj_field = (Control)a_imagecontrols[i];
                cDetPanel.UpdateOneGridBinding(grid_binding, obj_field);
            }
        }

        /// <summary>
        /// The Tag must be a cControl; a null or different Tag throws, and the error is shown as a
        /// message. Controls not marked DataBinded are left alone.
        /// </summary>
        private static void UpdateOneGridBinding(BindingSource grid_binding, Control obj_field)
        {
            try
            {
                cControl fieldproperties = (cControl)obj_field.Tag;
                if (fieldproperties.DataBinded)
                {
                    string s_databinding = "EditValue";
                    // The bound property follows the FieldType prefix, and the length checks keep
                    // Substring in range. For example, "IMAGE" (length 5) gives "Image",
                    // "LISTBOX..." gives "SelectedValue", and anything else gives "EditValue".
                    if (fieldproperties.FieldType.Length > 6 && fieldproperties.FieldType.Substring(0, 7) == "LISTBOX")
                    {
                        s_databinding = "SelectedValue";
                    }
                    else if (fieldproperties.FieldType.Length > 4 && fieldproperties.FieldType.Substring(0, 5) == "IMAGE")
                    {
                        s_databinding = "Image";
                    }
                    // Existing bindings are cleared first, because WinForms rejects a second
                    // binding to the same property.
                    obj_field.DataBindings.Clear();
                    obj_field.DataBindings.Add(s_databinding, grid_binding, obj_field.Name);
                }
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Each list is null-checked, so this can run before the lists exist. Afterwards the
        /// controls no longer follow any data source.
        /// </summary>
        public void ClearDataBinding()
        {
            if (a_txb_tags != null)
            {
                for (int i = 0; i < a_txb_tags.Count; i++)
                {
                    ((Control)a_txb_tags[i]).DataBindings.Clear();
                }
            }

            if (a_lookupedits != null)
            {
                for (int i = 0; i < a_lookupedits.Count; i++)
                {
                    ((Control)a_lookupedits[i]).DataBindings.Clear();
                }
            }

            if (a_checkedcomboboxes != null)
            {
                for (int i = 0; i < a_checkedcomboboxes.Count; i++)
                {
                    ((Control)a_checkedcomboboxes[i]).DataBindings.Clear();
                }
            }

            if (a_specialcomboboxes != null)
            {
                for (int i = 0; i < a_specialcomboboxes.Count; i++)
                {
                    ((Control)a_specialcomboboxes[i]).DataBindings.Clear();
                }
            }

            if (a_mruedits != null)
            {
                for (int i = 0; i < a_mruedits.Count; i++)
                {
                    ((Control)a_mruedits[i]).DataBindings.Clear();
                }
            }

            if (a_buttonedits != null)
            {
                for (int i = 0; i < a_buttonedits.Count; i++)
                {
                    ((Control)a_buttonedits[i]).DataBindings.Clear();
                }
            }
            if (a_checkedits != null)
            {
                for (int i = 0; i < a_checkedits.Count; i++)
                {
                    ((Control)a_checkedits[i]).DataBindings.Clear();
                }
            }
            if (a_dateedits != null)
            {
                for (int i = 0; i < a_dateedits.Count; i++)
                {
                    ((Control)a_dateedits[i]).DataBindings.Clear();
                }
            }

            if (a_memoedits != null)
            {
                for (int i = 0; i < a_memoedits.Count; i++)
                {
                    ((Control)a_memoedits[i]).DataBindings.Clear();
                }
            }
            if (a_timeedits != null)
            {
                for (int i = 0; i < a_timeedits.Count; i++)
                {
                    ((Control)a_timeedits[i]).DataBindings.Clear();
                }
            }
            if (a_imagecontrols != null)
            {
                for (int i = 0; i < a_imagecontrols.Count; i++)
                {
                    ((Control)a_imagecontrols[i]).DataBindings.Clear();
                }
            }
        }

        /// <summary>
        /// Works like UpdateOneGridBinding, but the data member is "FieldTable.FieldName", for
        /// example "utstyr.nivaa", which resolves to a table and column in FormDataSet. A member
        /// that cannot be resolved raises an exception that is shown as a message.
        /// </summary>
        public void UpdateOneBinding(DataSet FormDataSet, Control obj_field)
        {
            try
            {
                cControl fieldproperties = (cControl)obj_field.Tag;

                if (fieldproperties.DataBinded)
                {
                    string s_databinding = "EditValue";
                    if (fieldproperties.FieldType.Length > 6 && fieldproperties.FieldType.Substring(0, 7) == "LISTBOX")
                    {
                        s_databinding = "SelectedValue";
                    }
                    else if (fieldproperties.FieldType.Length > 4 && fieldproperties.FieldType.Substring(0, 5) == "IMAGE")
                    {
                        s_databinding = "Image";
                    }
                    obj_field.DataBindings.Clear();
                    obj_field.DataBindings.Add(s_databinding, FormDataSet, fieldproperties.FieldTable + "." + fieldproperties.FieldName);
                }
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
        }
        /// <summary>
        /// Panel binding
        /// </summary>
        /// <param name="FormDataSet"></param>
        public void UpdatePanelBinding(DataSet FormDataSet)
        {
            // In "Search" mode no control is bound, so typed search values do not write into
            // FormDataSet.
            if (s_formmode != "Search")
            {
                if (a_txb_tags != null)
                {
                    for (int i = 0; i < a_txb_tags.Count; i++)
                {
                    Control obj_field = (Control)a_txb_tags[i];
                    this.UpdateOneBinding(FormDataSet, obj_field);
                }
            }

                if (a_lookupedits != null)
                {

                    for (int i = 0; i < a_lookupedits.Count; i++)
                    {
                        Control obj_field = (Control)a_lookupedits[i];
                        this.UpdateOneBinding(FormDataSet, obj_field);
                    }
                }

                if (a_checkedcomboboxes != null)
                {
                    for (int i = 0; i < a_checkedcomboboxes.Count; i++)
                    {
                        Control obj_field = (Control)a_checkedcomboboxes[i];
                        this.UpdateOneBinding(FormDataSet, obj_field);
                    }
                }

                if (a_specialcomboboxes != null)
                {
                    for (int i = 0; i < a_specialcomboboxes.Count; i++)
                    {
                        Control obj_field = (Control)a_specialcomboboxes[i];
                        this.UpdateOneBinding(FormDataSet, obj_field);
                    }
                }

                if (a_mruedits != null)
                {
                    for (int i = 0; i < a_mruedits.Count; i++)
                    {
                        Control obj_field = (Control)a_mruedits[i];
                        this.UpdateOneBinding(FormDataSet, obj_field);
                    }
                }

                if (a_buttonedits != null)
                {
                    for (int i = 0; i < a_buttonedits.Count; i++)
                    {
                        Control obj_field = (Control)a_buttonedits[i];
                        this.UpdateOneBinding(FormDataSet, obj_field);
                    }
                }

                if (a_checkedits != null)
                {
                    for (int i = 0; i < a_checkedits.Count; i++)
                    {
                        Control obj_field = (Control)a_checkedits[i];
                        this.UpdateOneBinding(FormDataSet, obj_field);
                    }
                }
                if (a_dateedits != null)
                {
                    for (int i = 0; i < a_dateedits.Count; i++)
                    {
                        Control obj_field = (Control)a_dateedits[i];
                        this.UpdateOneBinding(FormDataSet, obj_field);
                    }
                }

                if (a_memoedits != null)
                {
                    for (int i = 0; i < a_memoedits.Count; i++)
                    {
                        Control obj_field = (Control)a_memoedits[i];
                        this.UpdateOneBinding(FormDataSet, obj_field);
                    }
                }
                if (a_timeedits != null)
                {
                    for (int i = 0; i < a_timeedits.Count; i++)
                    {
                        Control obj_field = (Control)a_timeedits[i];
                        this.UpdateOneBinding(FormDataSet, obj_field);
                    }
                }
                if (a_imagecontrols != null)
                {
                    for (int i = 0; i < a_imagecontrols.Count; i++)
                    {
                        Control obj_field = (Control)a_imagecontrols[i];
                        this.UpdateOneBinding(FormDataSet, obj_field);
                    }
                }
            }
        }

    }
}
