/*
 * Builds the on-screen control or controls for one field of a form layout and adds them to a given
 * container. Each call reads the field's FieldType and picks the first matching branch of a long
 * if-else chain. That branch creates a group, subform, grid, picture, label, button or editor.
 * Most editors get an optional prompt label, a data binding to ds_object, read-only and mandatory
 * styling, and a cControl in Tag. Panel-wide state decides binding, read-only mode and search
 * behaviour, and each created control is added to one of the panel's a_ lists. Group types call
 * CreateDetailFields to fill the new group, and any exception clears the whole container and
 * zeroes the extents passed by ref.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.IO;
using JTDBConn;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Layout;
using NordeNia;
using WELDEBEX;
using JTWin32;
using JTImageRes;
using JTUserMessage;

namespace SeldaNex
{
public partial class cDetPanel : cJTPanelControl
{
	# region Build panels from xml and data objects
	/// <summary>
	/// Lays out one field described by fieldpos inside det_contr. The first branch in the chain
	/// whose test matches FieldType wins, so an earlier prefix test hides later ones. For example,
	/// FieldType "DATO_TIME_RO" is caught by the "DATO" prefix test and never reaches the default
	/// text-edit branch. i_heighttab and i_widthtab are running maxima shared across calls: this
	/// method only grows them, except in the catch blocks, which reset both to 0. b_readonly comes
	/// from the caller and is combined with the panel flag and the global flag. s_specificVar is
	/// used only by VARGROUP.
	/// </summary>
	private void CreateOneField(cJTFormObjectProperties fieldpos, Control det_contr,
				    ref int i_heighttab, ref int i_widthtab,
				    bool b_readonly, string s_specificVar) 
	{
		// i_tabindex is a panel field that every call advances by one, including STYLE rows and
		// search-mode subforms that create nothing, so TabIndex values rise in call order with
		// gaps.
		i_tabindex ++;
		// b_bind is local and starts false for each field. A branch sets it only when the control
		// gets, or would get, a binding to ds_object. The value is then copied into the cControl
		// stored in Tag, so it must be final before that cControl is built.
		bool b_bind = false;
		// Empty when fieldpos has no table of its own, in which case the panel's s_tablename is
		// used. Binding paths are built as ss_tablename + "." + FieldName, e.g. "ORDERS" and "QTY"
		// give "ORDERS.QTY".
		string ss_tablename = "";
		bool b_useFont = false;
		System.Drawing.Font myFont = null;
		// Captured once per call and applied to every editor whose MandatoryField equals "J".
		System.Drawing.Color cJTMandatory = cJTWinLayout.Mandatory_BackColor;

		try {
			// fields inside the renamed main equipment group lose their _GARDETO suffix
			if (det_contr.Name == "GRP_MAINEQISY") {
				if (fieldpos.FieldName.EndsWith("_GARDETO")) {
					fieldpos.FieldName = fieldpos.FieldName.Replace("_GARDETO","");
				}
				if (fieldpos.ControlName.EndsWith("_GARDETO")) {
					fieldpos.ControlName = fieldpos.ControlName.Replace("_GARDETO","");
				}
			}

			// A non-empty per-field TableName overrides the panel table for this field's binding
			// path and cControl only.
			if (fieldpos.TableName.Length > 0) ss_tablename = fieldpos.TableName;
			else ss_tablename = s_tablename;
			// The font is resolved once and reused for the field's editor and for its prompt
			// label. A null or empty FieldFont leaves b_useFont false, so the controls keep the
			// font they inherit.
			if ((fieldpos.FieldFont != null) && (fieldpos.FieldFont.Length > 0)) {
				b_useFont = true;
				myFont = GetFieldFont(fieldpos.FieldFont);
			}
			else b_useFont = false;
			// assume that if FIELD NAME is IMG_VAR that it's a doc_var
			if (fieldpos.FieldName == "IMG_VAR") b_doc_var = true;
			// adjust height and width of tab
			if (i_heighttab < (fieldpos.YPosData + fieldpos.CellHeight))
				i_heighttab = (fieldpos.YPosData + fieldpos.CellHeight);
			// Widths and heights are grown from the data position plus the cell size. For example,
			// a field at YPosData 120 with CellHeight 25 raises i_heighttab to at least 145 and
			// never lowers it. This runs before dispatch, so even STYLE rows and skipped subforms
			// widen the extents.
			if (i_widthtab < (fieldpos.XPosData + fieldpos.CellWidth))
				i_widthtab = (fieldpos.XPosData + fieldpos.CellWidth);
			// On a search form every "_RO" is removed from FieldType before dispatch, so
			// "TEKST_RO" becomes "TEKST" and later "_RO" tests no longer make the editor
			// read-only. The caller, panel and global read-only flags still apply.
			if (b_searchform) fieldpos.FieldType = fieldpos.FieldType.Replace("_RO", "");
			// GROUP builds a titled group box and fills it recursively through CreateDetailFields,
			// using the field's own PanelUser, PanelCategory and PanelVariant.
			if (fieldpos.FieldType == "GROUP") {
				// Under cStartData.testcode the group is renamed before its Name is set and before
				// CreateDetailFields receives the name. As a result, the GRP_MAINEQ test at
				// AdjustEquipmentGroup below no longer matches this group.
				if (fieldpos.FieldName == "GRP_MAINEQ" && cStartData.testcode) fieldpos.FieldName = "GRP_MAINEQISY";
				cJTGroupControl myGroup = null;
				myGroup = new cJTGroupControl();
				if (b_useFont) myGroup.Font = myFont;
				myGroup.Text = fieldpos.FieldText;
				myGroup.Name = fieldpos.FieldName;
				myGroup.Left = fieldpos.CellX;
				myGroup.Top = fieldpos.CellY;
				myGroup.Width = fieldpos.CellWidth;
				myGroup.Height = fieldpos.CellHeight;
				// The group is filled before it is attached to det_contr. i_tabindex is read only
				// after CreateDetailFields returns, so any increments made while the nested fields
				// were built are reflected in the group's TabIndex.
				CreateDetailFields(myGroup, true, fieldpos.FieldName, fieldpos.PanelUser,
					fieldpos.PanelCategory, fieldpos.PanelVariant, b_readonly);
				myGroup.TabIndex = i_tabindex;
				a_groups.Add(myGroup);
				// hack to avoid GLNR and MASKNR in EQUIP field being in the wrong sequence
				if (fieldpos.FieldName == "GRP_MAINEQ") AdjustEquipmentGroup(myGroup, ref i_heighttab);
				// The group is attached only after AdjustEquipmentGroup has had the chance to
				// reorder its children and to change i_heighttab through the ref parameter.
				det_contr.Controls.Add(myGroup);
			}
			else if ((fieldpos.FieldType == "STDGROUP") || (fieldpos.FieldType == "STDGROUP_RO")) {
				if (fieldpos.FieldName == "GRP_MAINEQ" && cStartData.testcode) fieldpos.FieldName = "GRP_MAINEQISY";
				cJTGroupControl myGroup = null;
				myGroup = new cJTGroupControl();
				if (b_useFont) myGroup.Font = myFont;
				myGroup.Text = fieldpos.FieldText;
				myGroup.Name = fieldpos.FieldName;
				myGroup.Left = fieldpos.CellX;
				myGroup.Top = fieldpos.CellY;
				myGroup.Width = fieldpos.CellWidth;
				myGroup.Height = fieldpos.CellHeight;
				// b_stdread is the read-only flag passed down to the nested fields. It is the
				// caller's b_readonly, forced to true by the "_RO" variant or by b_panelreadonly.
				bool b_stdread = b_readonly;
				if ((fieldpos.FieldType == "STDGROUP_RO") || b_panelreadonly) b_stdread = true;
				string s_action = fieldpos.PanelCategory;
				string s_mode = fieldpos.ListType;
				// A ListType containing "_SEARCHMAIN" carries both the action and the mode, split
				// at its first underscore. For example, "EDIT_SEARCHMAIN" gives s_action "EDIT"
				// and s_mode "SEARCHMAIN". "A_B_SEARCHMAIN" gives "A" and "B_SEARCHMAIN".
				// Otherwise PanelCategory and ListType are used unchanged.
				if (fieldpos.ListType.IndexOf("_SEARCHMAIN") > -1) {
					s_action = fieldpos.ListType.Substring(0, fieldpos.ListType.IndexOf("_"));
					s_mode = fieldpos.ListType.Substring(fieldpos.ListType.IndexOf("_") + 1);
				} 
				CreateDetailFields(myGroup, true, fieldpos.FieldName, fieldpos.PanelUser,
					s_action, s_mode, b_stdread);
				myGroup.TabIndex = i_tabindex;
				// hack to avoid GLNR and MASKNR in EQUIP field being in the wrong sequence
				if (fieldpos.FieldName == "GRP_MAINEQ") AdjustEquipmentGroup(myGroup, ref i_heighttab);
				a_groups.Add(myGroup);
				det_contr.Controls.Add(myGroup);
			}
			else if (fieldpos.FieldType == "VARGROUP") {
				// VARGROUP keeps s_specificVar in the group's Tag and passes it as the variant to
				// CreateDetailFields. The same layout field can therefore build different nested
				// content depending on the caller's value.
				cJTGroupControl myGroup = new cJTGroupControl();
				if (b_useFont) myGroup.Font = myFont;
				myGroup.Text = fieldpos.FieldText;
				myGroup.Name = fieldpos.FieldName;
				myGroup.Left = fieldpos.CellX;
				myGroup.Top = fieldpos.CellY;
				myGroup.Width = fieldpos.CellWidth;
				myGroup.Height = fieldpos.CellHeight;
				myGroup.Tag = s_specificVar;
				bool b_stdread = b_readonly;
				if (b_panelreadonly) b_stdread = true;
				CreateDetailFields(myGroup, true, fieldpos.FieldName, fieldpos.PanelUser,
					fieldpos.PanelCategory, s_specificVar, b_stdread);
				myGroup.TabIndex = i_tabindex;
				a_groups.Add(myGroup);
				det_contr.Controls.Add(myGroup);
			}
			else if (fieldpos.FieldType == "SUBFORM") {
				// Subforms are not built in Search mode at all. No control is added in that mode,
				// but the tab index and extents were already advanced above.
				if (s_formmode != "Search") {
					// check that subform PanType is linked to OBJ_REL
					cNodeType node = cJTGridSupport.GetSubFormNode(fieldpos.FieldName, s_panobjid);
					cForm subform = null;
					// Only a node whose ObjectCatType is "SUBFORM" gets a real form from
					// cDetails.DetailType. Any other node gets a cEmptyForm, so a_subforms still
					// gains an entry and the layout keeps a placeholder. GetSubFormNode is called
					// a second time for the DetailType argument.
					if (node.ObjectCatType == "SUBFORM") {
						subform = cDetails.DetailType(activeconn, cJTGridSupport.GetSubFormNode(fieldpos.FieldName, s_panobjid), "Get", true);
					} else {
						subform = new cEmptyForm(activeconn);
					}
					// SubForm and SubFormName mark the form as embedded. Dock Fill makes it take
					// the whole client area of det_contr rather than the cell coordinates, which
					// this branch never uses.
					subform.SubForm = true;  
					subform.Text = fieldpos.FieldText;
					subform.Name = fieldpos.FieldName;
					subform.SubFormName = fieldpos.FieldName; 
					subform.Dock = DockStyle.Fill;
					a_subforms.Add(subform);
					subform.TabIndex = i_tabindex;
					det_contr.Controls.Add(subform);
				}
			}
			else if (fieldpos.FieldType == "PANEL") {
				// PANEL builds a group filled from the layout whose variant is the field's own
				// name, with the category fixed to "X". It is tracked in a_objpanels rather than
				// a_groups.
				cJTGroupControl myGroup = new cJTGroupControl();
				if (b_useFont) myGroup.Font = myFont;
				myGroup.Text = fieldpos.FieldText;
				myGroup.Name = fieldpos.FieldName;
				myGroup.Left = fieldpos.CellX;
				myGroup.Top = fieldpos.CellY;
				myGroup.Width = fieldpos.CellWidth;
				myGroup.Height = fieldpos.CellHeight;
				CreateDetailFields(myGroup, true, fieldpos.FieldName,
					fieldpos.PanelUser, "X", fieldpos.FieldName, b_readonly);
				a_objpanels.Add(myGroup);
				myGroup.TabIndex = i_tabindex;
				det_contr.Controls.Add(myGroup);
			}
			else if (fieldpos.FieldType == "OBJECTPROPERTIES") {
				// OBJECTPROPERTIES replaces the panel-level grp_properties and pan_properties
				// references. With two such fields in one panel, only the last pair remains
				// referenced by those fields. The references are assigned before
				// CreateObjectProperties runs, so anything that method reads from them sees this
				// new group.
				b_properties = true;
				grp_properties = new cJTGroupControl();
				if (b_useFont) grp_properties.Font = myFont;
				grp_properties.Text = fieldpos.FieldText;
				grp_properties.Name = fieldpos.FieldName;
				grp_properties.Left = fieldpos.CellX;
				grp_properties.Top = fieldpos.CellY;
				grp_properties.Width = fieldpos.CellWidth;
				grp_properties.Height = fieldpos.CellHeight;
				// The inner panel is docked to fill the group and scrolls on its own, so long
				// property lists stay inside the cell size given by the layout. The Top, Left and
				// Height values are set before docking takes over.
				pan_properties = new cJTPanelControl();
				if (b_useFont) pan_properties.Font = myFont;
				pan_properties.Top = 0;
				pan_properties.Left = 0;
				pan_properties.Height = 500;
				pan_properties.Dock = DockStyle.Fill;
				pan_properties.AutoScroll = true;
				pan_properties.AutoSize = true;
				grp_properties.Controls.Add(pan_properties);
				// GetPropertyType maps the field's TableName to the type handed to
				// CreateObjectProperties. Read-only follows the caller's flag or b_panelreadonly
				// only, without an "_RO" test.
				string ss_formRidObj = GetPropertyType(fieldpos.TableName);
				bool b_stdread = b_readonly;
				if (b_panelreadonly) b_stdread = true;
				CreateObjectProperties(fieldpos.TableName, ss_formRidObj, b_stdread);
				grp_properties.TabIndex = i_tabindex;
				det_contr.Controls.Add(grp_properties);
			}
			else if (fieldpos.FieldType == "STDPROPERTIES") {
				// STDPROPERTIES builds the same group and scrolling panel as OBJECTPROPERTIES. It
				// differs in remembering the property type in s_objproptype and in filling the
				// panel through CreateStdProperties.
				b_properties = true;
				grp_properties = new cJTGroupControl();
				if (b_useFont) grp_properties.Font = myFont;
				grp_properties.Text = fieldpos.FieldText;
				grp_properties.Name = fieldpos.FieldName;
				grp_properties.Left = fieldpos.CellX;
				grp_properties.Top = fieldpos.CellY;
				grp_properties.Width = fieldpos.CellWidth;
				grp_properties.Height = fieldpos.CellHeight;
				pan_properties = new cJTPanelControl();
				if (b_useFont) pan_properties.Font = myFont;
				pan_properties.Top = 0;
				pan_properties.Left = 0;
				pan_properties.Height = 500;
				pan_properties.Dock = DockStyle.Fill;
				pan_properties.AutoScroll = true;
				pan_properties.AutoSize = true;
				grp_properties.Controls.Add(pan_properties);
				// The value from GetPropertyType is both stored in the panel field s_objproptype
				// and passed on to CreateStdProperties, despite the local's name.
				string non_used = GetPropertyType(fieldpos.TableName);
				s_objproptype = non_used;
				bool b_stdread = b_readonly;
				if (b_panelreadonly) b_stdread = true;
				CreateStdProperties(fieldpos.TableName, non_used, b_stdread);
				grp_properties.TabIndex = i_tabindex;
				det_contr.Controls.Add(grp_properties);
			}
			else if (fieldpos.FieldType == "THUMBNAIL") {
				cJTLabel myLabel = null;
				// The prompt label is created only when FieldText is non-empty and uses the
				// separate label coordinates. The picture uses the cell coordinates.
				if (fieldpos.FieldText.Length > 0) {
					myLabel = new cJTLabel();
					myLabel.Name = "LABEL_" + fieldpos.ControlName;
					if (b_useFont) myLabel.Font = myFont;
					myLabel.Left = fieldpos.XPosLabel;
					myLabel.Top = fieldpos.YPosLabel;
					myLabel.Width = fieldpos.WidthLabel;
					myLabel.Height = fieldpos.HeightLabel;
					myLabel.PromptText = fieldpos.FieldText;
					a_labels.Add(myLabel);
					det_contr.Controls.Add(myLabel);
					myLabel = null;
				}
				// The thumbnail picture box is kept in the panel field pic_thb, so a second
				// THUMBNAIL field replaces that reference. Double-click and mouse-enter go to the
				// document handlers.
				pic_thb = new PictureBox();
				pic_thb.Left = fieldpos.CellX;
				pic_thb.Top = fieldpos.CellY;
				pic_thb.Width = fieldpos.CellWidth;
				pic_thb.Height = fieldpos.CellHeight;
				pic_thb.Name = fieldpos.FieldName;
				pic_thb.SizeMode = PictureBoxSizeMode.Zoom; 
				pic_thb.BackColor = Color.Transparent;
				pic_thb.DoubleClick += new System.EventHandler(pic_doc_DoubleClick);
				pic_thb.MouseEnter += new System.EventHandler(pic_doc_Enter);
				// The picture is loaded at build time only when an image id is already known.
				// Otherwise the box stays empty until UpdatePicture is called later.
				if (s_image_id != null) UpdatePicture();
				det_contr.Controls.Add(pic_thb);
			}
			else if (fieldpos.FieldType == "IMAGE") {
				PictureBox myPic = new PictureBox();
				myPic.Left = fieldpos.CellX;
				myPic.Top = fieldpos.CellY;
				myPic.Width = fieldpos.CellWidth;
				myPic.Height = fieldpos.CellHeight;
				myPic.Name = fieldpos.FieldName;
				myPic.SizeMode = PictureBoxSizeMode.Zoom;
				// The picture's Image property is bound only when panel binding is on and
				// b_binddataonbuild asks for binding during the build. b_bind still becomes true
				// without b_binddataonbuild, so the cControl records the field as bound.
				if (b_databind && fieldpos.FieldType.ToUpper().IndexOf("_NODB") == -1) {
					if (b_binddataonbuild) {
						myPic.DataBindings.Add("Image", ds_object, ss_tablename + "." +
							fieldpos.FieldName);
					}
					b_bind = true;
				}

				// The cControl in Tag carries everything later code needs about the field: table,
				// field, bound flag, type, list-of-values and validation settings, mandatory and
				// update flags, and default value. Caption and ControlName are filled in right
				// after.
				myPic.Tag = new cControl(ss_tablename, fieldpos.FieldName, b_bind, fieldpos.FieldType, fieldpos.LOVType,
					fieldpos.LOVSQL, fieldpos.ValidateType, fieldpos.ValidateSQL, fieldpos.MandatoryField,
					fieldpos.UpdateAllowedField, null, fieldpos.DefaultValue);
				((cControl)myPic.Tag).FieldCaption = fieldpos.FieldText;
				((cControl)myPic.Tag).ControlName = fieldpos.ControlName;
				a_imagecontrols.Add(myPic);
				det_contr.Controls.Add(myPic);
			}
			else if (fieldpos.FieldType == "HYPERLINK") {
				// Hyperlinks and buttons store the raw ValidateSQL string in Tag instead of a
				// cControl. Code reading Tag from a_hyperlinks or a_buttons gets a string.
				cJTLinkLabel myLink = new cJTLinkLabel();
				myLink.Left = fieldpos.CellX;
				myLink.Top = fieldpos.CellY;
				myLink.Name = fieldpos.FieldName;
				myLink.Text = fieldpos.FieldText;
				myLink.Width = fieldpos.CellWidth;
				myLink.Tag = fieldpos.ValidateSQL;
				myLink.Click += new EventHandler(lnk_Click);
				myLink.TabIndex = i_tabindex;
				a_hyperlinks.Add(myLink);
				det_contr.Controls.Add(myLink);
			}
			else if (fieldpos.FieldType == "FIRMALOGO") {
				// The logo is read from the database into a memory stream and shown at a fixed
				// position in det_contr. The cell coordinates are not used.
				string ss_error = "OK";
				try {
					MemoryStream ms_firmalogo = null; 
					// ReadBlob reports success by returning "OK". Anything else is turned into a
					// cDBException, which the empty catch below swallows, so a read failure simply
					// leaves no logo.
					ss_error = this.activeconn.ReadBlob(@"select firmalogo from jt_kunde where dbms_lob.getlength(firmalogo) > 0 and pos = '1'", ref ms_firmalogo);
					if (ss_error != "OK") throw new cDBException(ss_error);
					// A null stream means no row matched the query, and no control is added. The
					// stream is closed right after the bitmap is built from it.
					if (ms_firmalogo != null) {
						Image im_firmalogo = null;
						PictureEdit pic_firmalogo = new PictureEdit();
						im_firmalogo = new System.Drawing.Bitmap(ms_firmalogo);
						ms_firmalogo.Close();
						pic_firmalogo.Image = im_firmalogo;
						pic_firmalogo.Location = new Point(10, 20);
						pic_firmalogo.Height = fieldpos.CellHeight;
						// The width keeps the image's aspect ratio against a fixed factor of 50.
						// For example, a 300 by 100 image gives 50 * 3.0 = 150 pixels, while the
						// height comes from CellHeight.
						pic_firmalogo.Width = (int)(50d * ((double)im_firmalogo.Width / (double)im_firmalogo.Height));
						pic_firmalogo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
						det_contr.Controls.Add(pic_firmalogo);
					} // if the logo doesn't exist don't show it
				} catch (Exception) {
					
				}
			}
			else if (fieldpos.FieldType == "BUTTON") {
				// The button's Tag carries ValidateSQL as a string, and btn_Click is attached
				// before the button is added.
				cJTButton myButton = new cJTButton();
				myButton.Left = fieldpos.CellX;
				myButton.Top = fieldpos.CellY;
				myButton.Name = fieldpos.FieldName;
				myButton.Width = fieldpos.CellWidth;
				myButton.Height = fieldpos.CellHeight;
				myButton.Tag = fieldpos.ValidateSQL;
				myButton.Click += new EventHandler(btn_Click);
				myButton.TabIndex = i_tabindex;
				// FieldText starting with "Image" names an image resource from the sixth character
				// on. For example, "Image:Print" gives "Print" and the button shows that image
				// without text. A FieldText of exactly "Image" makes Substring throw, which lands
				// in the general catch and clears the container.
				if (fieldpos.FieldText.StartsWith("Image")) { 
					myButton.Image = cJTImageRes.GetJTImage(fieldpos.FieldText.Substring(6));
					myButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
				}
				else myButton.Text = fieldpos.FieldText; 
				a_buttons.Add(myButton);
				det_contr.Controls.Add(myButton);
			} else if (fieldpos.FieldType == "STYLE") {
				// do nothing
			} else if (fieldpos.FieldType.Length > 4
				&& fieldpos.FieldType.ToUpper().Substring(0, 5) == "LABEL") {
				// Any FieldType of at least five characters starting with LABEL in any case
				// becomes a plain label at the cell coordinates. The Length guard keeps Substring
				// from throwing on shorter types.
				cJTLabel myLabel = new cJTLabel();
				if (b_useFont) myLabel.Font = myFont;
				// LABEL_LONG labels are top-aligned, unwrapped and grow horizontally with their
				// text. That text is taken from ToolTip rather than FieldText.
				if (fieldpos.FieldType.ToUpper() == "LABEL_LONG") {
					myLabel.Appearance.Options.UseTextOptions = true;
					myLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
					myLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
					myLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
				}
				myLabel.Left = fieldpos.CellX;
				myLabel.Top = fieldpos.CellY;
				myLabel.Name = fieldpos.FieldName;
				myLabel.Width = fieldpos.CellWidth;
				myLabel.Height = fieldpos.CellHeight;
				if (fieldpos.FieldType.ToUpper() == "LABEL_LONG") myLabel.Text = fieldpos.ToolTip;
				else myLabel.Text = fieldpos.FieldText;
				myLabel.Tag = fieldpos.ValidateSQL;
				myLabel.TabIndex = i_tabindex;
				// LABEL_MIDT centres the text horizontally. Every other label type keeps the
				// default alignment.
				if (fieldpos.FieldType.ToUpper() == "LABEL_MIDT") {
					myLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
				}
				a_labels.Add(myLabel);
				det_contr.Controls.Add(myLabel);
			}
			else if (fieldpos.FieldType.Length > 5
				&& fieldpos.FieldType.ToUpper().Substring(0, 6) == "DETAIL" 
				&& s_panobjid != null) {
				// This test is only reached when s_panobjid is non-null. A DETAIL type on a panel
				// without s_panobjid falls through the later tests and ends up as a plain text
				// edit in the final branch. In Search mode no grid is built.
				if (s_formmode != "Search") {
					// A ListType starting with "VIEW_" builds no control here. It only marks
					// det_contr.Tag with "ShowList_" plus the ListType, e.g.
					// "ShowList_VIEW_ORDERS", for code that reads that tag.
					if (!fieldpos.ListType.StartsWith("VIEW_")) {
						cJTGroupControl myGroup = new cJTGroupControl();
						if (b_useFont) myGroup.Font = myFont;
						myGroup.Text = fieldpos.FieldText;
						// Group names get a "DYNAMIC_" prefix unless FieldName contains "STATIC_".
						// In that case the "STATIC_" text is removed from FieldName itself, so the
						// grid below is also named without it, and only that group gets the layout
						// width.
						if (fieldpos.FieldName.IndexOf("STATIC_") == -1) {
 		                    myGroup.Name = "DYNAMIC_" + fieldpos.FieldName;
						} else {
							fieldpos.FieldName = fieldpos.FieldName.Replace("STATIC_", "");
							myGroup.Name = fieldpos.FieldName;
							myGroup.Width = fieldpos.CellWidth;
						}
						myGroup.Left = fieldpos.CellX;
						myGroup.Top = fieldpos.CellY;
						myGroup.Height = fieldpos.CellHeight;
						bool b_detread = false;
						// The grid is read-only when the type starts with DETAIL_RO
						// (case-insensitive) or when any of the global, caller or panel read-only
						// flags is set.
						if ((fieldpos.FieldType.Length > 8
							&& fieldpos.FieldType.ToUpper().Substring(0, 9) == "DETAIL_RO")
							|| cStartData.JTReadOnly || b_readonly || b_panelreadonly) b_detread = true;
						cJTDetailGridControl det_grd = null;
						
						// detPanel is a padded, fill-docked cForm that is handed to the grid
						// constructor as its container through a ref parameter. Only detPanel is
						// added to the group. The grid width is the cell width minus 18.
						cForm detPanel = new cForm();
						detPanel.Padding = new System.Windows.Forms.Padding(5);
						detPanel.Dock = System.Windows.Forms.DockStyle.Fill;
						XtraUserControl container = detPanel;
						// The constructor that receives the master binding and master category is
						// used only when both are non-null. Otherwise the grid is built without a
						// master link.
						if ((mastergridbinding != null) && (s_mastergridcategory != null)) {
							det_grd = new cJTDetailGridControl(this.activeconn, ref ds_object,
								s_panobjid, s_pancategory, s_panvariant,
								fieldpos.ListType, b_detread, fieldpos.CellWidth - 18, false, ref container, 
								mastergridbinding, s_mastergridcategory);
						} else {
							det_grd = new cJTDetailGridControl(this.activeconn, ref ds_object,
								s_panobjid, s_pancategory, s_panvariant,
								fieldpos.ListType, b_detread, fieldpos.CellWidth - 18, false, ref container);
						}
						det_grd.DBValObject = pan_dataobject;
						det_grd.ParentFormType = s_formcontroltype;
						// The grid's group panel stays visible only for types containing "GROUP",
						// e.g. "DETAIL_GROUP". A plain "DETAIL" hides it.
						if (fieldpos.FieldType.IndexOf("GROUP") == -1)
							det_grd.ShowGridGroupPanel = false;
						det_grd.jtgridrowchanged +=	new System.EventHandler(dgr_detail_jtgridrowchanged);
						if (b_useFont) det_grd.Font = myFont;
						det_grd.Name = fieldpos.FieldName;
						det_grd.Tag = new cControl(ss_tablename, fieldpos.FieldName, b_bind, fieldpos.FieldType, fieldpos.LOVType, 
							fieldpos.LOVSQL, fieldpos.ValidateType, fieldpos.ValidateSQL, fieldpos.MandatoryField,
							fieldpos.UpdateAllowedField);
						((cControl)det_grd.Tag).ControlName = fieldpos.ControlName;
						a_detgrids.Add(det_grd);
						myGroup.Controls.Add(detPanel);
						myGroup.TabIndex = i_tabindex;
						det_contr.Controls.Add(myGroup);
						// det_contr.Tag is overwritten with "ContainsDataGrid" whenever a detail
						// grid is built. Any earlier tag on the container, such as a ShowList_
						// mark, is replaced.
						det_contr.Tag = "ContainsDataGrid";
						det_grd = null;
						myGroup = null;
					}
					else {
						det_contr.Tag = "ShowList_" + fieldpos.ListType;
					}
				}
			}
			else if (fieldpos.FieldType.Length > 7
				&& fieldpos.FieldType.ToUpper().Substring(0, 8) == "LISTGRID") {
				// LISTGRID builds a detail list grid in a fresh XtraUserControl container, unless
				// the form is in Search mode. It receives pan_dataobject by ref, the binding table
				// name and the field name.
				if (s_formmode != "Search") {
					cJTGroupControl myGroup = new cJTGroupControl();
					if (b_useFont) myGroup.Font = myFont;
					myGroup.Text = fieldpos.FieldText;
					myGroup.Name = "DYNAMIC_" + fieldpos.FieldName;
					myGroup.Left = fieldpos.CellX;
					myGroup.Top = fieldpos.CellY;
					myGroup.Width = fieldpos.CellWidth;
					myGroup.Height = fieldpos.CellHeight;
					bool b_listread = false;
					// Read-only for the list grid comes only from the exact type LISTGRID_RO or
					// from the global, caller or panel flags. A longer type such as
					// "LISTGRID_X_RO" is not read-only by type.
					if (fieldpos.FieldType == "LISTGRID_RO" 
						|| cStartData.JTReadOnly || b_readonly || b_panelreadonly) b_listread = true;

					XtraUserControl container = new XtraUserControl();
					cJTDetailListGrid det_list = new cJTDetailListGrid(this.activeconn, 
						ref pan_dataobject, ss_tablename, fieldpos.FieldName, s_panobjid, s_pancategory, 
						s_panvariant, fieldpos.ListType, b_listread, fieldpos.CellWidth - 18, ref container);
					det_list.Dock = DockStyle.Fill;
					if (b_useFont) det_list.Font = myFont;
					det_list.jtdetaillistviewupdated += new System.EventHandler(lis_view_jtdetaillistviewupdated);
					container.Dock = DockStyle.Fill;
					det_list.Tag = new cControl(ss_tablename, fieldpos.FieldName, b_bind, fieldpos.FieldType, 
						fieldpos.LOVType, 
						fieldpos.LOVSQL, fieldpos.ValidateType, fieldpos.ValidateSQL, fieldpos.MandatoryField,
						fieldpos.UpdateAllowedField);
					((cControl)det_list.Tag).ControlName = fieldpos.ControlName;
					// b_listgrid tells the rest of the panel that at least one list grid exists.
					// It is never set back to false here.
					b_listgrid = true;
					a_listgrids.Add(det_list);
					myGroup.Controls.Add(container);
					myGroup.TabIndex = i_tabindex;
					det_contr.Controls.Add(myGroup);
					det_list = null;
					myGroup = null;
				}
			} else if (fieldpos.FieldType.Length > 6 
				&& fieldpos.FieldType.ToUpper().Substring(0, 7) == "RTFEDIT") {
				if (s_formmode != "Search") {
					cJTLabel myLabel = null;
					bool b_hasRibbon = false;
					// Any FieldType containing "RIBBON" gets the ribbon toolbar. A type ending in
					// "_RO" is passed to the editor's constructor as read-only.
					if (fieldpos.FieldType.IndexOf("RIBBON") > -1) b_hasRibbon = true;
					bool b_readonlyrtf = false;
					// This and every later Substring(Length - 3) test throw on a FieldType shorter
					// than three characters. Such a type would end in the general catch, which
					// clears det_contr.
					if (fieldpos.FieldType.Substring(fieldpos.FieldType.Length - 3) == "_RO") b_readonlyrtf = true;
					XtraUserControl rtfedit = new cJTRichEditControlRibbon(this.activeconn, ss_tablename, 
						fieldpos.FieldName, b_hasRibbon, b_readonlyrtf);
					((cJTRichEditControlRibbon)rtfedit).jtshowrtfeditor += new System.EventHandler(cDetPanel_jtshowrtfeditor);
					// Without "_STATIC" in the type it is the container det_contr, not the editor,
					// that gets the "DYNAMIC_" prefix. For example, "TAB_NOTES" becomes
					// "DYNAMIC_TAB_NOTES".
					if (fieldpos.FieldType.IndexOf("_STATIC") == -1) {
 		                det_contr.Name = "DYNAMIC_" + det_contr.Name;
					}
					rtfedit.Dock = System.Windows.Forms.DockStyle.Fill;
					if (fieldpos.FieldText.Length > 0) {
						myLabel = new cJTLabel();
						myLabel.Name = "LABEL_" + fieldpos.ControlName;
						if (b_useFont) myLabel.Font = myFont;
						myLabel.Left = fieldpos.XPosLabel;
						myLabel.Top = fieldpos.YPosLabel;
						myLabel.Width = fieldpos.WidthLabel;
						myLabel.Height = fieldpos.HeightLabel;
						myLabel.Text = fieldpos.FieldText;
						det_contr.Controls.Add(myLabel);
					}
					rtfedit.Name = fieldpos.FieldName;
					rtfedit.Tag = new cControl(ss_tablename, fieldpos.FieldName, b_bind, fieldpos.FieldType, fieldpos.LOVType, 
						fieldpos.LOVSQL, fieldpos.ValidateType, fieldpos.ValidateSQL, fieldpos.MandatoryField,
						fieldpos.UpdateAllowedField);
					((cControl)rtfedit.Tag).FieldCaption = fieldpos.FieldText;
					((cControl)rtfedit.Tag).ControlName = fieldpos.ControlName;
					// Besides the constructor flag, the editor is also made read-only, greyed and
					// taken out of the tab order by the global, caller or panel flags.
					if ((fieldpos.FieldType.Substring(fieldpos.FieldType.Length - 3) == "_RO")
						|| cStartData.JTReadOnly || b_readonly || b_panelreadonly) {
						((cJTRichEditControlRibbon)rtfedit).ReadOnly = true;
						rtfedit.BackColor = System.Drawing.SystemColors.Control;
						rtfedit.TabStop = false;
					}
					a_rtfeditribbonfields.Add(rtfedit);
					rtfedit.TabIndex = i_tabindex;
					// adjust according to tab
					if (rtfedit.Height > det_contr.Height) {
						// An editor taller than its container is cut to the container height minus
						// 35. For example, a container of 300 and an editor of 400 give 265.
						rtfedit.Height = det_contr.Height - 35;
					}
					det_contr.Controls.Add(rtfedit);
					myLabel = null; // free memory
					rtfedit = null;
				}
			}
			else if (fieldpos.FieldType.Length > 3
				&& fieldpos.FieldType.ToUpper().Substring(0, 4) == "DATO") {
				// DATO types get a date editor at the data coordinates, with an optional prompt
				// label at the label coordinates.
				cJTDateEdit myDatoEdit = null;
				cJTLabel myLabel = null;
				if (fieldpos.FieldText.Length > 0) {
					myLabel = new cJTLabel();
					myLabel.Name = "LABEL_" + fieldpos.ControlName;
					if (b_useFont) myLabel.Font = myFont;
					myLabel.Left = fieldpos.XPosLabel;
					myLabel.Top = fieldpos.YPosLabel;
					myLabel.Width = fieldpos.WidthLabel;
					myLabel.Height = fieldpos.HeightLabel;
					myLabel.PromptText = fieldpos.FieldText;
					a_labels.Add(myLabel);
					det_contr.Controls.Add(myLabel);
				}
				myDatoEdit = new cJTDateEdit();
				// "_TIME" anywhere after the first character switches the editor to date-and-time
				// editing with the general short "g" format. For example, "DATO_TIME" shows and
				// edits both date and time.
				if (fieldpos.FieldType.ToUpper().IndexOf("_TIME") > 0) {
					myDatoEdit.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
					myDatoEdit.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.True;
					myDatoEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
					myDatoEdit.Properties.DisplayFormat.FormatString = "g";
				}
				if (b_useFont) myDatoEdit.Font = myFont;
				myDatoEdit.Left = fieldpos.XPosData;
				myDatoEdit.Top = fieldpos.YPosData;
				myDatoEdit.Width = fieldpos.WidthData;
				myDatoEdit.Height = fieldpos.HeightData;
				myDatoEdit.Name = fieldpos.FieldName;
				// Binding to EditValue happens only when panel binding is on, the type lacks
				// "_NODB" and b_binddataonbuild is set. When the last is false, b_bind is still
				// true so the field is treated as bound.
				if (b_databind && fieldpos.FieldType.ToUpper().IndexOf("_NODB") == -1) {
					if (b_binddataonbuild) {
						myDatoEdit.DataBindings.Add("EditValue", ds_object, ss_tablename + "." +
						fieldpos.FieldName);
					}
					b_bind = true;
				}
				// A mandatory date gets both the mandatory background colour and the Mandatory
				// flag on the editor.
				if (fieldpos.MandatoryField == "J") {
					myDatoEdit.Properties.Appearance.BackColor = cJTMandatory;
					myDatoEdit.Mandatory = true;
				}
				if ((fieldpos.FieldType.Substring(fieldpos.FieldType.Length - 3) == "_RO")
					|| cStartData.JTReadOnly || b_readonly || b_panelreadonly) {
					myDatoEdit.Properties.ReadOnly = true;
				}
				// set tooltip
				if ((fieldpos.ToolTip != null) && (fieldpos.ToolTip.Length > 0)) {
					myDatoEdit.ToolTipTxt(fieldpos.ToolTip, true);
				}
				// default dates for RAPPARAM
				if (s_pancategory == "RAPPARAM") {
					// Report parameter panels get defaults. DATO_FRA goes back DayOfYear days from
					// today, which lands on the last day of the previous year; for example, 10
					// February (day 41) minus 41 days gives 31 December. DATO_TIL is now.
					if (fieldpos.FieldName == "DATO_FRA") myDatoEdit.DateTime = DateTime.Now.AddDays(-(DateTime.Now.DayOfYear));
					if (fieldpos.FieldName == "DATO_TIL") myDatoEdit.DateTime = DateTime.Now;
				}

				myDatoEdit.Tag = new cControl(ss_tablename, fieldpos.FieldName, b_bind, fieldpos.FieldType,
					fieldpos.LOVType, fieldpos.LOVSQL, fieldpos.ValidateType, fieldpos.ValidateSQL, 
					fieldpos.MandatoryField, fieldpos.UpdateAllowedField, null, fieldpos.DefaultValue);
				((cControl)myDatoEdit.Tag).FieldCaption = fieldpos.FieldText;
				((cControl)myDatoEdit.Tag).ControlName = fieldpos.ControlName;
				
				a_dateedits.Add(myDatoEdit);
				myDatoEdit.TabIndex = i_tabindex;
				// dtp_detfield_Validating is attached to every date editor, after the cControl is
				// in Tag.
				myDatoEdit.Validating += new System.ComponentModel.CancelEventHandler(dtp_detfield_Validating);
				det_contr.Controls.Add(myDatoEdit);
				myLabel = null;
				myDatoEdit = null;
			}
			else if (fieldpos.FieldType.Length > 3
				&& fieldpos.FieldType.ToUpper().Substring(0, 4) == "TIME") {
				// TIME editors are placed at the cell coordinates rather than the data
				// coordinates. They also get FieldText as their initial Text, while the prompt
				// label uses the label coordinates.
				cJTTimeEdit myTimeEdit = new cJTTimeEdit();
				cJTLabel myLabel = null;
				if (fieldpos.FieldText.Length > 0) {
					myLabel = new cJTLabel();
					myLabel.Name = "LABEL_" + fieldpos.ControlName;
					if (b_useFont) myLabel.Font = myFont;
					myLabel.Left = fieldpos.XPosLabel;
					myLabel.Top = fieldpos.YPosLabel;
					myLabel.Width = fieldpos.WidthLabel;
					myLabel.Height = fieldpos.HeightLabel;
					myLabel.PromptText = fieldpos.FieldText;
					a_labels.Add(myLabel);
					det_contr.Controls.Add(myLabel);
				}
				myTimeEdit.Left = fieldpos.CellX;
				myTimeEdit.Top = fieldpos.CellY;
				myTimeEdit.Name = fieldpos.FieldName;
				myTimeEdit.Text = fieldpos.FieldText;
				myTimeEdit.Width = fieldpos.CellWidth;
				myTimeEdit.Height = fieldpos.CellHeight;
				if (b_databind) {
					if (fieldpos.FieldType.ToUpper().IndexOf("_NODB") == -1) {
						if (b_binddataonbuild) {
							myTimeEdit.DataBindings.Add("EditValue", ds_object, ss_tablename + "." +
								fieldpos.FieldName);
						}
						b_bind = true;
					}
				}
				// The _RO suffix, the global flag and caller or panel read-only are honoured
				// whether or not data binding is on.
				if (fieldpos.FieldType.Substring(fieldpos.FieldType.Length - 3,3) == "_RO"
					|| cStartData.JTReadOnly || b_readonly || b_panelreadonly) {
					myTimeEdit.Properties.ReadOnly = true;
					myTimeEdit.TabStop = false;
				}
				// A mandatory time editor only gets the background colour. No Mandatory flag is
				// set on it.
				if (fieldpos.MandatoryField == "J") myTimeEdit.Properties.Appearance.BackColor = cJTMandatory;
				myTimeEdit.Tag = new cControl(ss_tablename, fieldpos.FieldName, b_bind, fieldpos.FieldType,
					fieldpos.LOVType, fieldpos.LOVSQL, fieldpos.ValidateType, fieldpos.ValidateSQL, 
					fieldpos.MandatoryField, fieldpos.UpdateAllowedField);
				((cControl)myTimeEdit.Tag).FieldCaption = fieldpos.FieldText;
				((cControl)myTimeEdit.Tag).ControlName = fieldpos.ControlName;
				myTimeEdit.TabIndex = i_tabindex;
				a_timeedits.Add(myTimeEdit); 
				det_contr.Controls.Add(myTimeEdit);
				myTimeEdit = null;
				myLabel = null;
			} else if (fieldpos.FieldType.Length > 7
				&& fieldpos.FieldType.ToUpper().Substring(0, 8) == "CHECKBOX") {
				// Both CHECKBOX and CHECKBOXN types land here. The label is built first so the box
				// itself can have its Text cleared.
				cJTCheckEdit myCheckBox = null;
				cJTLabel myLabel = null;
				if (fieldpos.FieldText.Length > 0) {
					myLabel = new cJTLabel();
					myLabel.Name = "LABEL_" + fieldpos.ControlName;
					if (b_useFont) myLabel.Font = myFont;
					myLabel.Left = fieldpos.XPosLabel;
					myLabel.Top = fieldpos.YPosLabel;
					myLabel.Width = fieldpos.WidthLabel;
					myLabel.Height = fieldpos.HeightLabel;
					myLabel.PromptText = fieldpos.FieldText;
					a_labels.Add(myLabel);
					det_contr.Controls.Add(myLabel);
				}
				// CHECKBOXN check boxes are built in "NUMBER" mode. Every other checkbox passes
				// ValidateSQL to the constructor instead.
				if (fieldpos.FieldType.Length > 8
					&& fieldpos.FieldType.ToUpper().Substring(0, 9) == "CHECKBOXN") {
					myCheckBox = new cJTCheckEdit("NUMBER");
				} else {
					myCheckBox = new cJTCheckEdit(fieldpos.ValidateSQL);
				}

				if (b_useFont) myCheckBox.Font = myFont;
				myCheckBox.Left = fieldpos.XPosData;
				myCheckBox.Top = fieldpos.YPosData;
				myCheckBox.Width = fieldpos.WidthData;
				myCheckBox.Text = "";
				// Only the four exact types CHECKBOX, CHECKBOXN, CHECKBOX_RO and CHECKBOXN_RO are
				// bound. For example, "CHECKBOX_NODB" or "CHECKBOX_X" keeps b_bind false.
				if (b_databind) {
					if (fieldpos.FieldType == "CHECKBOX" || fieldpos.FieldType == "CHECKBOXN" 
						|| fieldpos.FieldType =="CHECKBOX_RO" || fieldpos.FieldType == "CHECKBOXN_RO") {
						if (b_binddataonbuild) {
							myCheckBox.DataBindings.Add("EditValue", ds_object, ss_tablename + "." +
								fieldpos.FieldName);
						}
						b_bind = true;
					}
				}
				// Read-only check boxes are disabled rather than made read-only, so they also
				// leave the tab order and look greyed.
				if (cStartData.JTReadOnly 
					|| fieldpos.FieldType.Substring(fieldpos.FieldType.Length - 3) == "_RO"
					|| b_readonly || b_panelreadonly) {
					myCheckBox.Enabled = false;
				}
				myCheckBox.Name = fieldpos.FieldName;
				if ((fieldpos.ToolTip != null) && (fieldpos.ToolTip.Length > 0)) {
					myCheckBox.ToolTipTxt(fieldpos.ToolTip, true);
				}
				a_checkedits.Add(myCheckBox);
				myCheckBox.TabIndex = i_tabindex;
				det_contr.Controls.Add(myCheckBox);
				// The state-change handler is attached after the box is added to det_contr, and
				// the cControl is set in Tag afterwards.
				myCheckBox.CheckStateChanged += new EventHandler(chb_detfield_CheckStateChanged);
				myCheckBox.Tag = new cControl(ss_tablename, fieldpos.FieldName, b_bind, fieldpos.FieldType, 
					fieldpos.LOVType, 
					fieldpos.LOVSQL, fieldpos.ValidateType, fieldpos.ValidateSQL, fieldpos.MandatoryField,
					fieldpos.UpdateAllowedField, null, fieldpos.DefaultValue);
				((cControl)myCheckBox.Tag).FieldCaption = fieldpos.FieldText;
				((cControl)myCheckBox.Tag).ControlName = fieldpos.ControlName;
				myLabel = null;
				myCheckBox = null;
			} else if (fieldpos.FieldType.Length > 7
				&& fieldpos.FieldType.ToUpper().Substring(0, 8) == "COMBOBOX") {
				// COMBOBOX types become lookup editors. Their cControl must be complete before the
				// editor is constructed, because the editor receives it.
				cJTLabel myLabel = null;
				cJTLookUpEdit myCbx = null;
				if (fieldpos.FieldText.Length > 0) {
					myLabel = new cJTLabel();
					myLabel.Name = "LABEL_" + fieldpos.ControlName;
					myLabel.PromptText = fieldpos.FieldText;
					if (b_useFont) myLabel.Font = myFont;
					myLabel.Left = fieldpos.XPosLabel;
					myLabel.Top = fieldpos.YPosLabel;
					myLabel.Width = fieldpos.WidthLabel;
					myLabel.Height = fieldpos.HeightLabel;
					a_labels.Add(myLabel);
					det_contr.Controls.Add(myLabel);
				}
				// b_bind is decided here, before the cControl is built, because the cControl
				// copies its value. Only the exact types COMBOBOX and COMBOBOX_RO count as bound.
				if (b_databind) {
					if (fieldpos.FieldType == "COMBOBOX_RO" || fieldpos.FieldType == "COMBOBOX") {
						b_bind = true;
					}
				}
				cControl cJTCB = new cControl(ss_tablename, fieldpos.FieldName, b_bind, fieldpos.FieldType, 
					fieldpos.LOVType, 
					fieldpos.LOVSQL, fieldpos.ValidateType, fieldpos.ValidateSQL, fieldpos.MandatoryField,
					fieldpos.UpdateAllowedField, null, fieldpos.DefaultValue);
				cJTCB.ControlName = fieldpos.ControlName;
				// UpdateForVariant adapts the cControl to the panel's category and variant before
				// the lookup editor reads it.
				cJTCB.UpdateForVariant(s_pancategory, s_panvariant);
				cJTCB.FieldCaption = fieldpos.FieldText;
				// With a data object present, the lookup editor also gets its DSObject. Otherwise
				// null is passed.
				if (pan_dataobject != null) {
					myCbx = new cJTLookUpEdit(activeconn, cJTCB, fieldpos.FieldText, pan_dataobject.DSObject);
				} else {
					myCbx = new cJTLookUpEdit(activeconn, cJTCB, fieldpos.FieldText, null);
				}
				myCbx.Enter += new EventHandler(cob_detfield_Enter);
				if (b_useFont) myCbx.Font = myFont;
				myCbx.Left = fieldpos.XPosData;
				myCbx.Top = fieldpos.YPosData;
				myCbx.Width = fieldpos.WidthData;
				myCbx.Height = fieldpos.HeightData;
				myCbx.Name = fieldpos.FieldName;
				myCbx.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
				if (b_databind) {
					if (fieldpos.FieldType == "COMBOBOX_RO" || fieldpos.FieldType == "COMBOBOX") {
						if (b_binddataonbuild) {
							myCbx.DataBindings.Add("EditValue", ds_object, ss_tablename + "." +
							fieldpos.FieldName);
						}
						b_bind = true;
					}
				}
				if (fieldpos.MandatoryField == "J") {
					myCbx.BackColor = cJTMandatory;
					myCbx.Mandatory = true;
				}
				if ((cStartData.JTReadOnly 
					|| fieldpos.FieldType.Substring(fieldpos.FieldType.Length - 3) == "_RO")
					|| b_readonly || b_panelreadonly) {
					myCbx.Properties.ReadOnly = true;
				}
				// set tooltip
				if ((fieldpos.ToolTip != null) && (fieldpos.ToolTip.Length > 0)) {
					myCbx.ToolTipTxt(fieldpos.ToolTip, true);
				}
				// The LEV_K lookup field alone gets an extra pop-up menu.
				if (fieldpos.FieldName == "LEV_K") AddPopUpMenu(myCbx);
				myCbx.TabIndex = i_tabindex;
				// The Tag holds the same cControl instance that was handed to the editor's
				// constructor.
				myCbx.Tag = cJTCB;
				a_lookupedits.Add(myCbx);
				det_contr.Controls.Add(myCbx);
				myLabel = null;
				myCbx = null;
			} else if (fieldpos.FieldType.Length > 7
				&& fieldpos.FieldType.ToUpper().Substring(0, 8) == "LISTEBOX") {
				// LISTEBOX fields become multi-select list boxes filled from LOVSQL. No binding,
				// read-only handling, tooltip or Tag is applied, so the list box is reached
				// through a_listboxes.
				cJTListBox myLbx = null;
				cJTLabel myLabel = null;
				if (fieldpos.FieldText.Length > 0) {
					myLabel = new cJTLabel();
					myLabel.Name = "LABEL_" + fieldpos.ControlName;
					if (b_useFont) myLabel.Font = myFont;
					myLabel.Left = fieldpos.XPosLabel;
					myLabel.Top = fieldpos.YPosLabel;
					myLabel.Width = fieldpos.WidthLabel;
					myLabel.Height = fieldpos.HeightLabel;
					myLabel.PromptText = fieldpos.FieldText;
					a_labels.Add(myLabel);
					det_contr.Controls.Add(myLabel);
				}
				myLbx = new cJTListBox(activeconn, fieldpos.LOVSQL);
				if (b_useFont) myLbx.Font = myFont;
				myLbx.Left = fieldpos.XPosData;
				myLbx.Top = fieldpos.YPosData;
				myLbx.Width = fieldpos.WidthData;
				myLbx.Height = fieldpos.HeightData;
				myLbx.Name = fieldpos.FieldName;
				myLbx.SelectionMode = SelectionMode.MultiExtended;
				if (fieldpos.MandatoryField == "J") {
					myLbx.BackColor = cJTMandatory;
				}
				a_listboxes.Add(myLbx);
				myLbx.TabIndex = i_tabindex;
				det_contr.Controls.Add(myLbx);
				myLabel = null;
				myLbx = null;
			}
			else if (fieldpos.FieldType.Length > 14 
				&& fieldpos.FieldType.ToUpper().Substring(0, 15) == "SPECIALCOMBOBOX"
				|| fieldpos.FieldType.Length > 14 
				&& fieldpos.FieldType.ToUpper().Substring(0, 15) == "COMBOBOXSPECIAL") {
				// A popup container editor is built for types starting with SPECIALCOMBOBOX or
				// COMBOBOXSPECIAL. Both operands of the || are guarded by the Length test so
				// Substring cannot throw.
				cJTPopupContainerEdit myCbx = null;
				cJTLabel myLabel = null;
				if (fieldpos.FieldText.Length > 0) {
					myLabel = new cJTLabel();
					myLabel.Name = "LABEL_" + fieldpos.ControlName;
					if (b_useFont) myLabel.Font = myFont;
					myLabel.Left = fieldpos.XPosLabel;
					myLabel.Top = fieldpos.YPosLabel;
					myLabel.Width = fieldpos.WidthLabel;
					myLabel.Height = fieldpos.HeightLabel;
					myLabel.PromptText = fieldpos.FieldText;
					a_labels.Add(myLabel);
					det_contr.Controls.Add(myLabel);
				}
				// Any such type binds when panel binding is on, with no "_NODB" test. b_bind is
				// set before the cControl is built so the flag reaches it.
				if (b_databind) {
					b_bind = true;
				}
				cControl cJTCB = new cControl(ss_tablename, fieldpos.FieldName, b_bind, fieldpos.FieldType, 
					fieldpos.LOVType, 
					fieldpos.LOVSQL, fieldpos.ValidateType, fieldpos.ValidateSQL, fieldpos.MandatoryField,
					fieldpos.UpdateAllowedField, null, fieldpos.DefaultValue);
				cJTCB.FieldCaption = fieldpos.FieldText;
				cJTCB.ControlName = fieldpos.ControlName; 
				myCbx = new cJTPopupContainerEdit(activeconn, cJTCB);
				if (b_useFont) myCbx.Font = myFont;
				myCbx.Left = fieldpos.XPosData;
				myCbx.Top = fieldpos.YPosData;
				myCbx.Width = fieldpos.WidthData;
				myCbx.Height = fieldpos.HeightData;
				myCbx.Name = fieldpos.FieldName;
				myCbx.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
				if (b_databind) {
					if (b_binddataonbuild) {
						myCbx.DataBindings.Add("EditValue", ds_object, ss_tablename + "." +
							fieldpos.FieldName);
					}
					b_bind = true;
				}
				if (fieldpos.MandatoryField == "J") {
					myCbx.BackColor = cJTMandatory;
					myCbx.Mandatory = true;
				}
				if ((cStartData.JTReadOnly 
					|| fieldpos.FieldType.Substring(fieldpos.FieldType.Length - 3) == "_RO")
					|| b_readonly || b_panelreadonly) {
					myCbx.Properties.ReadOnly = true;
				}
				// set tooltip
				if ((fieldpos.ToolTip != null) && (fieldpos.ToolTip.Length > 0)) {
					myCbx.ToolTipTxt(fieldpos.ToolTip, true);
				}
				a_specialcomboboxes.Add(myCbx);
				myCbx.TabIndex = i_tabindex;
				det_contr.Controls.Add(myCbx);
				myCbx.Tag = cJTCB;
				myLabel = null;
				myCbx = null;
			} else if (fieldpos.FieldType.StartsWith("GRIDLOOKUPEDIT")) {
				// The GRIDLOOKUPEDIT prefix test is case-sensitive, unlike most tests here. The
				// editor is not added to any a_ list, so it is found only through
				// det_contr.Controls by its Name.
				cJTGridLookUpEditor myCbx = null;
				cJTLabel myLabel = null;
				if (fieldpos.FieldText.Length > 0) {
					myLabel = new cJTLabel();
					myLabel.Name = "LABEL_" + fieldpos.ControlName;
					if (b_useFont) myLabel.Font = myFont;
					myLabel.Left = fieldpos.XPosLabel;
					myLabel.Top = fieldpos.YPosLabel;
					myLabel.Width = fieldpos.WidthLabel;
					myLabel.Height = fieldpos.HeightLabel;
					myLabel.PromptText = fieldpos.FieldText;
					a_labels.Add(myLabel);
					det_contr.Controls.Add(myLabel);
				}
				if (b_databind) {
					b_bind = true;
				}
				cControl cJTCB = new cControl(ss_tablename, fieldpos.FieldName, b_bind, fieldpos.FieldType, 
					fieldpos.LOVType, 
					fieldpos.LOVSQL, fieldpos.ValidateType, fieldpos.ValidateSQL, fieldpos.MandatoryField,
					fieldpos.UpdateAllowedField, null, fieldpos.DefaultValue);
				cJTCB.FieldCaption = fieldpos.FieldText;
				cJTCB.ControlName = fieldpos.ControlName; 
				// The grid lookup editor receives the finished cControl, and the same instance is
				// later stored in its Tag.
				myCbx = new cJTGridLookUpEditor(activeconn, cJTCB);
				if (b_useFont) myCbx.Font = myFont;
				myCbx.Left = fieldpos.XPosData;
				myCbx.Top = fieldpos.YPosData;
				myCbx.Width = fieldpos.WidthData;
				myCbx.Height = fieldpos.HeightData;
				myCbx.Name = fieldpos.FieldName;
				myCbx.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
				if (b_databind) {
					if (b_binddataonbuild) {
						myCbx.DataBindings.Add("EditValue", ds_object, ss_tablename + "." +
							fieldpos.FieldName);
					}
					b_bind = true;
				}
				if (fieldpos.MandatoryField == "J") {
					myCbx.BackColor = cJTMandatory;
					myCbx.Mandatory = true;
				}
				if ((cStartData.JTReadOnly 
					|| fieldpos.FieldType.Substring(fieldpos.FieldType.Length - 3) == "_RO")
					|| b_readonly || b_panelreadonly) {
					myCbx.Properties.ReadOnly = true;
				}
				myCbx.TabIndex = i_tabindex;
				det_contr.Controls.Add(myCbx);
				myCbx.Tag = cJTCB;
				myLabel = null;
				myCbx = null;
			} else if (fieldpos.FieldType.Length > 14 
				&& fieldpos.FieldType.ToUpper().Substring(0, 15) == "CHECKEDCOMBOBOX") {
				// CHECKEDCOMBOBOX types become checked combo boxes. Only the exact types
				// CHECKEDCOMBOBOX and CHECKEDCOMBOBOX_RO count as bound.
				cJTCheckedComboBoxEdit myCbx = null;
				cJTLabel myLabel = null;
				if (fieldpos.FieldText.Length > 0) {
					myLabel = new cJTLabel();
					myLabel.Name = "LABEL_" + fieldpos.ControlName;
					if (b_useFont) myLabel.Font = myFont;
					myLabel.Left = fieldpos.XPosLabel;
					myLabel.Top = fieldpos.YPosLabel;
					myLabel.Width = fieldpos.WidthLabel;
					myLabel.Height = fieldpos.HeightLabel;
					myLabel.PromptText = fieldpos.FieldText;
					a_labels.Add(myLabel);
					det_contr.Controls.Add(myLabel);
				}
				if (b_databind) {
					if (fieldpos.FieldType == "CHECKEDCOMBOBOX_RO" || fieldpos.FieldType == "CHECKEDCOMBOBOX")
						b_bind = true;
				}
				cControl cJTCB = new cControl(ss_tablename, fieldpos.FieldName, b_bind, fieldpos.FieldType, 
					fieldpos.LOVType, 
					fieldpos.LOVSQL, fieldpos.ValidateType, fieldpos.ValidateSQL, fieldpos.MandatoryField,
					fieldpos.UpdateAllowedField, null, fieldpos.DefaultValue);
				cJTCB.FieldCaption = fieldpos.FieldText;
				cJTCB.ControlName = fieldpos.ControlName; 
				if (pan_dataobject != null) {
					myCbx = new cJTCheckedComboBoxEdit(activeconn, cJTCB, fieldpos.FieldText,
						pan_dataobject.DSObject);
				} else {
					// Without a data object, the typed null arguments select the overload that
					// takes a string, a DataSet and a string.
					myCbx = new cJTCheckedComboBoxEdit(activeconn, cJTCB, fieldpos.FieldText,
						(string)null, (DataSet)null, (string)null);
				}
				if (b_useFont) myCbx.Font = myFont;
				myCbx.Left = fieldpos.XPosData;
				myCbx.Top = fieldpos.YPosData;
				myCbx.Width = fieldpos.WidthData;
				myCbx.Height = fieldpos.HeightData;
				myCbx.Name = fieldpos.FieldName;
				myCbx.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
				if (b_databind) {
					if (fieldpos.FieldType == "CHECKEDCOMBOBOX_RO" || fieldpos.FieldType == "CHECKEDCOMBOBOX") {
						if (b_binddataonbuild) {
							myCbx.DataBindings.Add("EditValue", ds_object, ss_tablename + "." +
								fieldpos.FieldName);
						}
						b_bind = true;
					}
				}
				if (fieldpos.MandatoryField == "J") {
					myCbx.BackColor = cJTMandatory;
					myCbx.Mandatory = true;
				}
				if ((cStartData.JTReadOnly 
					|| fieldpos.FieldType.Substring(fieldpos.FieldType.Length - 3) == "_RO")
					|| b_readonly || b_panelreadonly) {
					myCbx.Properties.ReadOnly = true;
				}
				if ((fieldpos.ToolTip != null) && (fieldpos.ToolTip.Length > 0)) {
					myCbx.ToolTipTxt(fieldpos.ToolTip, true);
				}
				a_checkedcomboboxes.Add(myCbx);
				myCbx.TabIndex = i_tabindex;
				det_contr.Controls.Add(myCbx);
				myCbx.Tag = cJTCB;
				myLabel = null;
				myCbx = null;
			}
			else if (fieldpos.FieldType.Length > 5
				&& fieldpos.FieldType.ToUpper().Substring(0, 6) == "TEKST2") {
				// TEKST2 types, in any case, become multi-line memo editors with the usual
				// optional prompt label.
				cJTMemoEdit myTbx = null;
				cJTLabel myLabel = null;
				if (fieldpos.FieldText.Length > 0) {
					myLabel = new cJTLabel();
					myLabel.Name = "LABEL_" + fieldpos.ControlName;
					if (b_useFont) myLabel.Font = myFont;
					myLabel.Left = fieldpos.XPosLabel;
					myLabel.Top = fieldpos.YPosLabel;
					myLabel.Width = fieldpos.WidthLabel;
					myLabel.Height = fieldpos.HeightLabel;
					myLabel.PromptText = fieldpos.FieldText;
					a_labels.Add(myLabel);
					det_contr.Controls.Add(myLabel);
					myLabel = null;
				}
				myTbx = new cJTMemoEdit();
				if (b_useFont) myTbx.Font = myFont;
				myTbx.Left = fieldpos.XPosData;
				myTbx.Top = fieldpos.YPosData;
				myTbx.Width = fieldpos.WidthData;
				myTbx.Height = fieldpos.HeightData;
				myTbx.Name = fieldpos.FieldName;
				// A positive FieldLength from the layout becomes the memo's MaxLength. Zero or a
				// negative value leaves the editor's default.
				if (fieldpos.FieldLength > 0) 
					myTbx.Properties.MaxLength = fieldpos.FieldLength;
				if (b_databind) {
					// The memo is bound unless the type has "_NODB". Under panel binding an "_RO"
					// type is also made read-only and removed from the tab order. The later
					// read-only test repeats the "_RO" check for the unbound case.
					if (fieldpos.FieldType.Substring(0,3) != "DSP") {
						if (fieldpos.FieldType.ToUpper().IndexOf("_NODB") == -1) {
							if (b_binddataonbuild) {
								myTbx.DataBindings.Add("EditValue", ds_object, ss_tablename + "." +
								fieldpos.FieldName);
							}
							b_bind = true;
						}
					if (fieldpos.FieldType.Substring(fieldpos.FieldType.Length - 3,3) == "_RO") {
						myTbx.Properties.ReadOnly = true;
						myTbx.TabStop = false;
					}
					}
					else {
						myTbx.Properties.ReadOnly = true;
						myTbx.TabStop = false;
					}
				}
				// Upper-case "TEKST2" forces upper-case input and lower-case "tekst2" forces
				// lower-case. Variants such as "TEKST2_RO" keep normal casing.
				if (fieldpos.FieldType == "TEKST2") {
					myTbx.Properties.CharacterCasing = CharacterCasing.Upper;
				}
				else if (fieldpos.FieldType == "tekst2") {
					myTbx.Properties.CharacterCasing = CharacterCasing.Lower;
				}
				if (fieldpos.MandatoryField == "J") {
					myTbx.Properties.Appearance.BackColor = cJTMandatory;
					myTbx.Mandatory = true;
				}
				if ((cStartData.JTReadOnly 
					|| fieldpos.FieldType.Substring(fieldpos.FieldType.Length - 3) == "_RO")
					|| b_readonly || b_panelreadonly) {
					myTbx.Properties.ReadOnly = true;
				}
				// set tooltip
				if ((fieldpos.ToolTip != null) && (fieldpos.ToolTip.Length > 0)) {
					myTbx.ToolTipTxt(fieldpos.ToolTip, true);
				}
				a_memoedits.Add(myTbx);
				myTbx.Tag = new cControl(ss_tablename, fieldpos.FieldName, b_bind, fieldpos.FieldType, fieldpos.LOVType,
					fieldpos.LOVSQL, fieldpos.ValidateType, fieldpos.ValidateSQL, fieldpos.MandatoryField,
					fieldpos.UpdateAllowedField);
				((cControl)myTbx.Tag).FieldCaption = fieldpos.FieldText;
				((cControl)myTbx.Tag).ControlName = fieldpos.ControlName;
				myTbx.TabIndex = i_tabindex;
				det_contr.Controls.Add(myTbx);
			}
			else if (fieldpos.FieldType.Length > 11
				&& fieldpos.FieldType.ToUpper().Substring(0, 12) == "TEKST_BUTTON") {
				// TEKST_BUTTON builds a button editor that is never bound, so its cControl always
				// records b_bind as false.
				cJTButtonEdit myButton = null;
				cJTLabel myLabel = null;
				if (fieldpos.FieldText.Length > 0) {
					myLabel = new cJTLabel();
					myLabel.Name = "LABEL_" + fieldpos.ControlName;
					if (b_useFont) myLabel.Font = myFont;
					myLabel.Left = fieldpos.XPosLabel;
					myLabel.Top = fieldpos.YPosLabel;
					myLabel.Width = fieldpos.WidthLabel;
					myLabel.Height = fieldpos.HeightLabel;
					myLabel.PromptText = fieldpos.FieldText;
					a_labels.Add(myLabel);
					det_contr.Controls.Add(myLabel);
					myLabel = null;
				}
				myButton = new cJTButtonEdit();
				if (b_useFont) myButton.Font = myFont;
				myButton.Left = fieldpos.XPosData;
				myButton.Top = fieldpos.YPosData;
				myButton.Width = fieldpos.WidthData;
				myButton.Height = fieldpos.HeightData;
				myButton.Name = fieldpos.FieldName;
				if ((cStartData.JTReadOnly 
					|| fieldpos.FieldType.Substring(fieldpos.FieldType.Length - 3) == "_RO")
					|| b_readonly || b_panelreadonly) {
					myButton.Properties.ReadOnly = true;
				}
				// set tooltip
				if ((fieldpos.ToolTip != null) && (fieldpos.ToolTip.Length > 0)) {
					myButton.ToolTipTxt(fieldpos.ToolTip, true);
				}
				a_detachedbuttonedits.Add(myButton);
				myButton.Tag = new cControl(ss_tablename, fieldpos.FieldName, b_bind, fieldpos.FieldType,
					fieldpos.LOVType,
					fieldpos.LOVSQL, fieldpos.ValidateType, fieldpos.ValidateSQL, fieldpos.MandatoryField,
					fieldpos.UpdateAllowedField);
				((cControl)myButton.Tag).FieldCaption = fieldpos.FieldText;
				((cControl)myButton.Tag).ControlName = fieldpos.ControlName;
				myButton.TabIndex = i_tabindex;
				det_contr.Controls.Add(myButton);
			} else if (fieldpos.FieldType.Length > 14 
				&& fieldpos.FieldType.ToUpper().Substring(0, 15) == "TEKST_FORMATTED") {
				// TEKST_FORMATTED builds a code-text editor. b_bind is settled first because the
				// cControl, built before the editor, copies it. EventType carries ListType into
				// the editor.
				cJTCodeTextEdit myTbx = null;
				cJTLabel myLabel = null;
				if (fieldpos.FieldText.Length > 0) {
					myLabel = new cJTLabel();
					myLabel.Name = "LABEL_" + fieldpos.ControlName;
					if (b_useFont) myLabel.Font = myFont;
					myLabel.Left = fieldpos.XPosLabel;
					myLabel.Top = fieldpos.YPosLabel;
					myLabel.Width = fieldpos.WidthLabel;
					myLabel.Height = fieldpos.HeightLabel;
					myLabel.PromptText = fieldpos.FieldText;
					a_labels.Add(myLabel);
					det_contr.Controls.Add(myLabel);
					myLabel = null;
				}
				if (b_databind && fieldpos.FieldType.ToUpper().IndexOf("_NODB") == -1) {
					b_bind = true;
				}
				cControl cJTCB = new cControl(ss_tablename, fieldpos.FieldName, b_bind, fieldpos.FieldType, fieldpos.LOVType,
					fieldpos.LOVSQL, fieldpos.ValidateType, fieldpos.ValidateSQL, fieldpos.MandatoryField,
					fieldpos.UpdateAllowedField);
				cJTCB.ControlName = fieldpos.ControlName;
				cJTCB.EventType = fieldpos.ListType;
				cJTCB.FieldCaption = fieldpos.FieldText;
				myTbx = new cJTCodeTextEdit(activeconn, cJTCB);
				if (b_useFont) myTbx.Font = myFont;
				myTbx.Left = fieldpos.XPosData;
				myTbx.Top = fieldpos.YPosData;
				myTbx.Width = fieldpos.WidthData;
				myTbx.Height = fieldpos.HeightData;
				// This editor is named after ControlName, not FieldName, so lookups by name use
				// the control name from the layout.
				myTbx.Name = fieldpos.ControlName;
				if (b_databind) {
					if (fieldpos.FieldType.ToUpper().IndexOf("_NODB") == -1) {
						if (b_binddataonbuild) {
							myTbx.DataBindings.Add("EditValue", ds_object, ss_tablename + "." +
							fieldpos.FieldName);
						}
						b_bind = true;
					}
					if (fieldpos.FieldType.Substring(fieldpos.FieldType.Length - 3,3) == "_RO") {
						myTbx.Properties.ReadOnly = true;
						myTbx.TabStop = false;
					}
				}
				// "_NUMBER" and "_CUR" right-align the text. "_CUR" also lets the editor hold null
				// and shows an empty string for it.
				if (fieldpos.FieldType.ToUpper().Contains("_NUMBER")) {
					myTbx.Properties.Appearance.Options.UseTextOptions = true;
					myTbx.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				}
				if (fieldpos.FieldType.ToUpper().Contains("_CUR")) {
					myTbx.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
					myTbx.Properties.Appearance.Options.UseTextOptions = true;
					myTbx.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
					myTbx.Properties.NullText = "";
				}
				// A HEADER type is shown as borderless, read-only text in the container's colour,
				// aligned to the left.
				if (fieldpos.FieldType.IndexOf("HEADER") > -1) {
					myTbx.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
					myTbx.Properties.ReadOnly = true;
					myTbx.TabStop = false;
					myTbx.BackColor = det_contr.BackColor;
					myTbx.Properties.Appearance.Options.UseTextOptions = true;
					myTbx.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
				}
				if (fieldpos.MandatoryField == "J") {
					myTbx.Properties.Appearance.BackColor = cJTMandatory;
					myTbx.Mandatory = true;
				}
				if ((cStartData.JTReadOnly 
					|| fieldpos.FieldType.Substring(fieldpos.FieldType.Length - 3) == "_RO")
					|| b_readonly || b_panelreadonly) {
					myTbx.Properties.ReadOnly = true;
				}
				// In Search mode the editor is switched to search behaviour after all read-only
				// rules have been applied.
				if (s_formmode == "Search") {
					myTbx.SetSearchMode();
				}
				// set tooltip
				if ((fieldpos.ToolTip != null) && (fieldpos.ToolTip.Length > 0)) {
					myTbx.ToolTipTxt(fieldpos.ToolTip, true);
				}
				// The button-click handler is attached only after every read-only rule above has
				// run, so a read-only editor never gets it.
				if (!myTbx.Properties.ReadOnly) {
					myTbx.jtbuttoneditclick += new System.EventHandler(txb_detfield_jtbuttoneditclick);
				}
				a_buttonedits.Add(myTbx);
				myTbx.Tag = cJTCB; 
				myTbx.TabIndex = i_tabindex;
				det_contr.Controls.Add(myTbx);
			}
			else if (fieldpos.FieldType.Length > 7
				&& fieldpos.FieldType.ToUpper().Substring(0, 8) == "TEKSTMRU") {
				// TEKSTMRU builds an editor filled from LOVSQL, with txb_MRUfield_Enter attached
				// when it gains focus. Only the exact upper-case "TEKSTMRU" forces upper-case
				// input.
				cJTMRUEdit myTbx = null;
				cJTLabel myLabel = null;
				if (fieldpos.FieldText.Length > 0) {
					myLabel = new cJTLabel();
					myLabel.Name = "LABEL_" + fieldpos.ControlName;
					if (b_useFont) myLabel.Font = myFont;
					myLabel.Left = fieldpos.XPosLabel;
					myLabel.Top = fieldpos.YPosLabel;
					myLabel.Width = fieldpos.WidthLabel;
					myLabel.Height = fieldpos.HeightLabel;
					myLabel.PromptText = fieldpos.FieldText;
					a_labels.Add(myLabel);
					det_contr.Controls.Add(myLabel);
					myLabel = null;
				}
				myTbx = new cJTMRUEdit(activeconn, fieldpos.LOVSQL);
				myTbx.Enter += new EventHandler(txb_MRUfield_Enter);
				if (b_useFont) myTbx.Font = myFont;
				myTbx.Left = fieldpos.XPosData;
				myTbx.Top = fieldpos.YPosData;
				myTbx.Width = fieldpos.WidthData;
				myTbx.Height = fieldpos.HeightData;
				myTbx.Name = fieldpos.FieldName;
				if (b_databind && fieldpos.FieldType.ToUpper().IndexOf("_NODB") == -1) {
					if (b_binddataonbuild) {
						myTbx.DataBindings.Add("EditValue", ds_object, ss_tablename + "." +
							fieldpos.FieldName);
					}
					b_bind = true;
				}
				if (fieldpos.MandatoryField == "J") {
					myTbx.BackColor = cJTMandatory;
					myTbx.Mandatory = true;
				}
				if ((cStartData.JTReadOnly 
					|| fieldpos.FieldType.Substring(fieldpos.FieldType.Length - 3) == "_RO")
					|| b_readonly || b_panelreadonly) {
					myTbx.Properties.ReadOnly = true;
				}
				if (fieldpos.FieldType == "TEKSTMRU") {
					myTbx.Properties.CharacterCasing = CharacterCasing.Upper;
				}
				a_mruedits.Add(myTbx);
				myTbx.TabIndex = i_tabindex;
				det_contr.Controls.Add(myTbx);
				myTbx.Tag = new cControl(ss_tablename, fieldpos.FieldName, b_bind, fieldpos.FieldType,
					fieldpos.LOVType, fieldpos.LOVSQL, fieldpos.ValidateType, fieldpos.ValidateSQL, 
					fieldpos.MandatoryField, fieldpos.UpdateAllowedField);
				((cControl)myTbx.Tag).FieldCaption = fieldpos.FieldText;
				((cControl)myTbx.Tag).ControlName = fieldpos.ControlName;

				myLabel = null;
				myTbx = null;
			}
			else if (fieldpos.FieldType.Length > 7
				&& fieldpos.FieldType.ToUpper().Substring(0, 8) == "URLFIELD") {
				// URLFIELD reuses the code-text editor with an extra "ShowURL" button. Search mode
				// is always on, and its clicks go to txb_url_jtbuttoneditclick.
				cJTCodeTextEdit myTbx = null;
				cJTLabel myLabel = null;
				if (fieldpos.FieldText.Length > 0) {
					myLabel = new cJTLabel();
					myLabel.Name = "LABEL_" + fieldpos.ControlName;
					if (b_useFont) myLabel.Font = myFont;
					myLabel.Left = fieldpos.XPosLabel;
					myLabel.Top = fieldpos.YPosLabel;
					myLabel.Width = fieldpos.WidthLabel;
					myLabel.Height = fieldpos.HeightLabel;
					myLabel.PromptText = fieldpos.FieldText;
					a_labels.Add(myLabel);
					det_contr.Controls.Add(myLabel);
					myLabel = null;
				}
				if (b_databind && fieldpos.FieldType.ToUpper().IndexOf("_NODB") == -1) {
					b_bind = true;
				}
				cControl cJTCB = new cControl(ss_tablename, fieldpos.FieldName, b_bind, fieldpos.FieldType, fieldpos.LOVType,
					fieldpos.LOVSQL, fieldpos.ValidateType, fieldpos.ValidateSQL, fieldpos.MandatoryField,
					fieldpos.UpdateAllowedField);
				cJTCB.ControlName = fieldpos.ControlName;
				cJTCB.EventType = fieldpos.ListType;
				cJTCB.FieldCaption = fieldpos.FieldText;
				myTbx = new cJTCodeTextEdit(activeconn, cJTCB);
				myTbx.Tag = cJTCB;
				myTbx.AddButton("mapSmall", "ShowURL");
				myTbx.SetSearchMode();
				myTbx.jtbuttoneditclick += new System.EventHandler(txb_url_jtbuttoneditclick);
				if (b_useFont) myTbx.Font = myFont;
				myTbx.Left = fieldpos.XPosData;
				myTbx.Top = fieldpos.YPosData;
				myTbx.Width = fieldpos.WidthData;
				myTbx.Height = fieldpos.HeightData;
				myTbx.Name = fieldpos.FieldName;
				if (b_databind && fieldpos.FieldType.ToUpper().IndexOf("_NODB") == -1) {
					if (b_binddataonbuild) {
						myTbx.DataBindings.Add("EditValue", ds_object, ss_tablename + "." +
							fieldpos.FieldName);
					}
					b_bind = true;
				}
				if (fieldpos.MandatoryField == "J") {
					myTbx.BackColor = cJTMandatory;
					myTbx.Mandatory = true;
				}
				if ((cStartData.JTReadOnly 
					|| fieldpos.FieldType.Substring(fieldpos.FieldType.Length - 3) == "_RO")
					|| b_readonly || b_panelreadonly) {
					myTbx.Properties.ReadOnly = true;
				}
				// URL editors share a_buttonedits with the TEKST_FORMATTED editors, so code that
				// walks that list sees both.
				a_buttonedits.Add(myTbx);
				myTbx.TabIndex = i_tabindex;
				det_contr.Controls.Add(myTbx);
				myLabel = null;
				myTbx = null;
			}
			else {
				// Every FieldType not matched above becomes a plain text editor, e.g. "TEKST",
				// "NUMBER_DEC2", "DSP_NAVN" or a DETAIL type on a panel without s_panobjid.
				cJTTextEdit myTbx = null;
				cJTLabel myLabel = null;
				if (fieldpos.FieldText.Length > 0) {
					myLabel = new cJTLabel();
					myLabel.Name = "LABEL_" + fieldpos.ControlName;
					if (b_useFont) myLabel.Font = myFont;
					myLabel.Left = fieldpos.XPosLabel;
					myLabel.Top = fieldpos.YPosLabel;
					myLabel.Width = fieldpos.WidthLabel;
					myLabel.Height = fieldpos.HeightLabel;
					myLabel.PromptText = fieldpos.FieldText;
					a_labels.Add(myLabel);
					det_contr.Controls.Add(myLabel);
					myLabel = null;
				}
				myTbx = new cJTTextEdit();
				if (b_useFont) myTbx.Font = myFont;
				myTbx.Left = fieldpos.XPosData;
				myTbx.Top = fieldpos.YPosData;
				myTbx.Width = fieldpos.WidthData;
				myTbx.Height = fieldpos.HeightData;
				myTbx.Name = fieldpos.FieldName;
				// Types starting with "DSP" are never bound and are always read-only and outside
				// the tab order. The same read-only rule is applied again below for when panel
				// binding is off.
				if (b_databind) {
					if (fieldpos.FieldType.Substring(0,3) != "DSP") {
						if (fieldpos.FieldType.ToUpper().IndexOf("_NODB") == -1) {
							if (b_binddataonbuild) {
								myTbx.DataBindings.Add("EditValue", ds_object, ss_tablename + "." +
								fieldpos.FieldName);
							}
							b_bind = true;
						}
						if (fieldpos.FieldType.Substring(fieldpos.FieldType.Length - 3,3) == "_RO") {
							myTbx.Properties.ReadOnly = true;
							myTbx.TabStop = false;
						}
					}
					else {
						myTbx.Properties.ReadOnly = true;
						myTbx.TabStop = false;
					}
				}
				// NUMBER types are right-aligned. The format chain below may override the
				// alignment, e.g. AARSTALL aligns to the left.
				if (fieldpos.FieldType.StartsWith("NUMBER")) {
					myTbx.Properties.Appearance.Options.UseTextOptions = true;
					myTbx.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				}
				// Only the first matching format applies, tested in this order: HEADER, CUR,
				// AARSTALL, DEC0 to DEC3, DATO. For example, "NUMBER_CUR_DEC3" gets the
				// two-decimal "n2" mask from CUR, not "n3".
				if (fieldpos.FieldType.IndexOf("HEADER") > -1) {
					myTbx.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
					myTbx.Properties.ReadOnly = true;
					myTbx.TabStop = false;
					myTbx.BackColor = det_contr.BackColor;
					myTbx.Properties.Appearance.Options.UseTextOptions = true;
					myTbx.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
				} else if (fieldpos.FieldType.IndexOf("CUR") > -1) {
					myTbx.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
					myTbx.Properties.Appearance.Options.UseTextOptions = true;
					myTbx.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
					myTbx.Properties.NullText = "";
					myTbx.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
					myTbx.Properties.Mask.EditMask = "n2";
					myTbx.Properties.Mask.UseMaskAsDisplayFormat = true;
				} else if (fieldpos.FieldType.IndexOf("AARSTALL") > -1) {
					myTbx.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
					myTbx.Properties.Appearance.Options.UseTextOptions = true;
					myTbx.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
					myTbx.Properties.NullText = "";
					myTbx.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
					myTbx.Properties.Mask.EditMask = "d";
					myTbx.Properties.Mask.UseMaskAsDisplayFormat = true;
				} else if (fieldpos.FieldType.IndexOf("DEC0") > -1) {
					myTbx.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
					myTbx.Properties.Appearance.Options.UseTextOptions = true;
					myTbx.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
					myTbx.Properties.NullText = "";
					myTbx.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
					myTbx.Properties.Mask.EditMask = "d";
					myTbx.Properties.Mask.UseMaskAsDisplayFormat = true; 
				} else if (fieldpos.FieldType.IndexOf("DEC1") > -1) {
					myTbx.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
					myTbx.Properties.Appearance.Options.UseTextOptions = true;
					myTbx.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
					myTbx.Properties.NullText = "";
					myTbx.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
					myTbx.Properties.Mask.EditMask = "n1";
					myTbx.Properties.Mask.UseMaskAsDisplayFormat = true; 
				} else if (fieldpos.FieldType.IndexOf("DEC2") > -1) {
					myTbx.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
					myTbx.Properties.Appearance.Options.UseTextOptions = true;
					myTbx.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
					myTbx.Properties.NullText = "";
					myTbx.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
					myTbx.Properties.Mask.EditMask = "n2";
					myTbx.Properties.Mask.UseMaskAsDisplayFormat = true; 
				} else if (fieldpos.FieldType.IndexOf("DEC3") > -1) {
					myTbx.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
					myTbx.Properties.Appearance.Options.UseTextOptions = true;
					myTbx.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
					myTbx.Properties.NullText = "";
					myTbx.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
					myTbx.Properties.Mask.EditMask = "n3";
					myTbx.Properties.Mask.UseMaskAsDisplayFormat = true; 
				} else if (fieldpos.FieldType.IndexOf("DATO") > -1 
					&& fieldpos.FieldType != "SEARCH_DATO") {
					// Types containing DATO, except exactly "SEARCH_DATO", get a short-date mask
					// on the plain text editor.
					myTbx.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
					myTbx.Properties.Mask.EditMask = "d";
					myTbx.Properties.Mask.UseMaskAsDisplayFormat = true; 
				}
				if (fieldpos.FieldType.Substring(0,3) == "DSP") {
					myTbx.Properties.ReadOnly = true;
					myTbx.TabStop = false;
				}
				// Plain text editors mark mandatory fields with the control's BackColor and the
				// Mandatory flag.
				if (fieldpos.MandatoryField == "J") {
					myTbx.BackColor = cJTMandatory;
					myTbx.Mandatory = true;
				}
				if ((cStartData.JTReadOnly 
					|| fieldpos.FieldType.Substring(fieldpos.FieldType.Length - 3) == "_RO")
					|| b_readonly || b_panelreadonly) {
					myTbx.Properties.ReadOnly = true;
				}
				// Only the exact types "TEKST" and "TEKST_NODB" force upper case, and their
				// lower-case forms force lower case. "TEKST_RO" keeps normal casing.
				if (fieldpos.FieldType == "TEKST" || fieldpos.FieldType == "TEKST_NODB") {
					myTbx.Properties.CharacterCasing = CharacterCasing.Upper;
				}
				else if (fieldpos.FieldType == "tekst" || fieldpos.FieldType == "tekst_NODB") {
					myTbx.Properties.CharacterCasing = CharacterCasing.Lower;
				}

				// The text editor is listed in a_txb_tags before its cControl is assigned, and
				// txb_detfield_Validating is attached before it is added to det_contr.
				a_txb_tags.Add(myTbx);
				cControl cJTTB = new cControl(ss_tablename, fieldpos.FieldName, b_bind, 
					fieldpos.FieldType,
					fieldpos.LOVType, fieldpos.LOVSQL, fieldpos.ValidateType, fieldpos.ValidateSQL, 
					fieldpos.MandatoryField, fieldpos.UpdateAllowedField, null, fieldpos.DefaultValue);
				cJTTB.FieldCaption = fieldpos.FieldText;
				cJTTB.ControlName = fieldpos.ControlName;
				myTbx.Tag = cJTTB; 
				myTbx.TabIndex = i_tabindex;
				myTbx.Validating +=new System.ComponentModel.CancelEventHandler(txb_detfield_Validating);
				det_contr.Controls.Add(myTbx);
				// set tooltip - this should be done after put in container otherwise
				// the tooltip gets too small on all txb fields!!
				if ((fieldpos.ToolTip != null) && (fieldpos.ToolTip.Length > 0)) {
					myTbx.ToolTipTxt(fieldpos.ToolTip, true);
				}
				// adjust max field length set in xml instead of having to
				// alter this in JT_OBJ_ATT - overrides setting in db
				if (fieldpos.FieldLength > 0) {
					myTbx.Properties.MaxLength = fieldpos.FieldLength;
				}
				myLabel = null;
				myTbx = null;
				// Only the local parameter reference is cleared.
				fieldpos = null;
			}
		}
		catch (cDBException ex) {
			// free all memory if error occurs. Delete in mod function and on error otherwise components will be
			// from the wrong form layout any: still showing in the detail panel
			det_contr.Controls.Clear();
			// Both extents go back to 0 after the container has been cleared. The caller's running
			// sizes are lost, so the container is left empty with no size rather than holding part
			// of a layout.
			i_heighttab = 0;
			i_widthtab = 0;
			cUserMessage.ShowMessage(ex.JTMessage);
		}
		catch (Exception ex) {
			// free all memory if error occurs. Delete in mod function and on error otherwise components will be
			// from the wrong form layout any: still showing in the detail panel
			det_contr.Controls.Clear();
			// Any other exception gets the same cleanup as a database error but is reported
			// through ExceptionHandling.
			i_heighttab = 0;
			i_widthtab = 0;
			cUserMessage.ExceptionHandling(ex);
		}
	}
	#endregion
}
}
