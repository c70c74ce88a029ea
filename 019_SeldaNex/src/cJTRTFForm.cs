/*
 * A detail form with one rich-text editor, either bound to the table and field of a source
 * rich-edit control or filled with standalone text. The constructor stores the source control,
 * connection and data object, then calls SetDetPanel. SetDetPanel builds the panel through the
 * base class and takes its first rich-edit field as thisrtf. It then either copies the source's
 * binding and loads the record, or puts in the given text. Save writes through the base class only
 * when there is a source control and the form is not read-only.
 */
using System;
using System.Windows.Forms;
using WELDEBEX;
using JTUserMessage;
using SeldaNex;
using SeldaNex;
using JTDBConn;

namespace SeldaNex
{
	/// <summary>
	/// Summary description for cJTRTFForm.
	/// </summary>
	public class cJTRTFForm : cForm
	{

        private string s_datafield;
		private cJTRichEditControlRibbon fromrtf; 
		private cJTRichEditControlRibbon thisrtf; 
		private string rtfrowedittext; // Used to make rtf panels that are not hooked up to a database
        public cJTRichEditControlRibbon RichEditControlRibbon
        {
            get { return thisrtf;}
        }

		public string RTFEditText
		{
			get { return thisrtf.RTFText; }
		}

 		/// <summary>
		/// Overrides the SetDetPanel method in main Form class
		/// </summary>
		/// <returns></returns>
		protected override bool SetDetPanel()
		{
			// The base class builds pan_detpanel; if that fails, nothing is added and false is
			// returned.
			bool ok = base.SetDetPanel(); 

			if (ok)
			{
				
				// add panel to the Form
				this.Controls.Add(pan_detpanel);
                // Only the first rich-edit field is used; if the panel has none, thisrtf stays
                // unset.
                if (pan_detpanel.RTFEditRibbonFields.Count > 0)
                {
                    thisrtf = (cJTRichEditControlRibbon)pan_detpanel.RTFEditRibbonFields[0];
                    // Copying the source's table, field, ID and format settings makes this editor
                    // read and write the same record as the control it was opened from.
                    if (fromrtf != null)
                    {

                        ((cJTRichEditControlRibbon)pan_detpanel.RTFEditRibbonFields[0]).DataFieldName = fromrtf.DataFieldName;
                        ((cJTRichEditControlRibbon)pan_detpanel.RTFEditRibbonFields[0]).TableName = fromrtf.TableName;
                        ((cJTRichEditControlRibbon)pan_detpanel.RTFEditRibbonFields[0]).FieldType = fromrtf.FieldType;
                        ((cJTRichEditControlRibbon)pan_detpanel.RTFEditRibbonFields[0]).FileFormat = fromrtf.FileFormat;
                        ((cJTRichEditControlRibbon)pan_detpanel.RTFEditRibbonFields[0]).IDFieldName = fromrtf.IDFieldName;
                        ((cJTRichEditControlRibbon)pan_detpanel.RTFEditRibbonFields[0]).IDTableName = fromrtf.IDTableName;
                        ((cJTRichEditControlRibbon)pan_detpanel.RTFEditRibbonFields[0]).ReadOnly = fromrtf.ReadOnly;
                        ((cJTRichEditControlRibbon)pan_detpanel.RTFEditRibbonFields[0]).TextID = fromrtf.TextID;

                        // Specialcase: if jobb_spesifikasj sql server er RCM så legg til RCM group til første rtf (kort spesifikasjon)
                        if (fromrtf.IDFieldName.ToUpper() == "TEKST" && fromrtf.IDTableName.ToLower() == "t29jobb_spesifikasjon" && dbval_object.DSObject.Tables["t168rcm_jobb"].Rows.Count > 0)
                        {
                            ((cJTRichEditControlRibbon)pan_detpanel.RTFEditRibbonFields[0]).AddRCMLOV();
                        }
                        

                        // The first TextID entry becomes the form's object ID before
                        // UpdatePanelData loads the record.
                        if (fromrtf.TextID != null)
                        {
                            this.FormObjectID = fromrtf.TextID[0];
                        }

                        this.UpdatePanelData();
                        return ok; 
                    }
                    else if (rtfrowedittext != null)
                    {
                        // Standalone text is used only when there is no source control.
                        thisrtf.RTFText = rtfrowedittext;
                    }
                }
			}
			return ok;

		 }

         public override bool Save()
         {
             bool b_ok = false;
             // Returns false without writing when the text is standalone or read-only.
             if (fromrtf != null && b_readonly == false)
             {
                 b_ok = base.Save();
             }
             
            return b_ok;
        }

		/// <summary>
		/// Constructor that take an instance of a JTRichtextboxRibbon
		/// </summary>
        /// 
		public cJTRTFForm(object fromobj, JTDBConn.cDBConn conn, cObject dbval, string s_fieldname, string s_rtftext)
		{

			try
			{
				// fromobj is cast to cJTRichEditControlRibbon; any other type throws, and the
				// general handler below shows the message and disposes the form.
				if (fromobj != null)
				{
					fromrtf = (cJTRichEditControlRibbon)fromobj;
                    b_readonly = fromrtf.ReadOnly;

				}
				rtfrowedittext = s_rtftext;

				formactiveconn = conn;
				// A null data object is replaced by an empty cObject so that dbval_object is
				// always set before SetDetPanel runs.
				if (dbval != null)
				{
                        dbval_object = dbval;

				}
                else
                {
                    dbval_object = new cObject();
                }
				// Category, variant and field name are all set before SetDetPanel, which runs
				// last.
				this.FormCategory = "RTF";
				this.FormObjectVariant = "EDITOR";


				s_datafield = s_fieldname;
				this.SetDetPanel();
			}
			catch (cDBException e)
			{
				cUserMessage.ShowMessage(e.JTMessage);
			}
			catch (Exception e)
			{
				// The message text decides the cleanup: "FileNotFound" rolls back the connection
				// and then disposes, the other three known messages dispose without a message, and
				// anything else is shown and then disposed.
				if (e.Message == "FileNotFound")
				{
					formactiveconn.Rollback();
					this.Dispose();
				}
				else if (e.Message == "DataNotFound")
				{
					this.Dispose();
				}
                else if (e.Message == "NoPrivilegies")
                {
                    this.Dispose();
                }
                else if (e.Message == "NotValidEvent")
                {
                    this.Dispose();
                }
				else
				{
					cUserMessage.ShowMessage(e.Message);
					this.Dispose();
				}
			}
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the references are dropped; the connection itself is not closed here.
			this.dbval_object = null;
			this.formactiveconn = null;
			base.Dispose( disposing );
		}
	}
}
