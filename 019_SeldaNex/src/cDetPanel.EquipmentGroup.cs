/*
 * Adds read-only equipment-hierarchy rows to a detail group box and makes some of them open the
 * record's equipment object on double-click. AdjustEquipmentGroup changes layout only when
 * cStartData.CodePlanName is "EBL". For panels outside category "U", it hides the object-id
 * controls, moves the remaining controls down and adds three level rows, plus manufacturer, type
 * and serial fields on the wide layout. For category "U" panels other than the AREA and EQUIPGROUP
 * variants, it sets the box to a fixed height and adds one to three level rows depending on
 * variant and level. New text edits go into a_txb_tags and the lookup button into a_buttonedits,
 * each tagged with a cControl descriptor.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using JTDBConn;
using WELDEBEX;
using NordeNia;

namespace SeldaNex
{
	public partial class cDetPanel : cJTPanelControl
	{
		/// <summary>
		/// Rebuilds grp_box in place and adds the net height change to i_heighttab, so the caller
		/// can size the enclosing tab from the running total.
		/// </summary>
		private void AdjustEquipmentGroup(cJTGroupControl grp_box, ref int i_heighttab)
		{
			// Set on every call, even when the code plan is not "EBL" and no control is touched.
			b_equipgroupexists = true;
			if (this.s_pancategory != "U")
			{
				int i_height = grp_box.Height;
				if (cStartData.CodePlanName == "EBL")
				{
					int i_adjustment = 60;
					// "PROSJ" panels use the narrow layout: level fields 445 wide and no
					// manufacturer column. Every other category uses 240-wide level fields, which
					// leaves room for that column.
					bool b_mirsize_large = true;
					if (this.s_pancategory == "PROSJ")
					{
						b_mirsize_large = false;
					}
					int i_mirsize = 240;
					if (b_mirsize_large == false)
					{
						i_mirsize = 445;
					}
					grp_box.Height = grp_box.Height + i_adjustment;
					// ANALYSE panels still grow the group box by 60, but that growth is left out
					// of the caller's tab height.
					if (this.s_pancategory != "ANALYSE")
					{
						i_heighttab = i_heighttab + i_adjustment;
					}
					string s_level = "";
					bool b_lov_uts = false;
					cControl uts_controltags = null;
					// Controls whose name contains "MIRR" are neither hidden nor moved.
					foreach (Control ctrl in grp_box.Controls)
					{
						if (ctrl.Tag != null)
						{
							cControl controltags = (cControl)ctrl.Tag;
						}
						if (!ctrl.Name.Contains("MIRR"))
						{
							// The object-id field is hidden and its display format cleared. If it
							// is an editable code edit, its cControl is kept so a lookup button
							// can be built on the same descriptor further down.
							if (ctrl.Name == "OBJID" | ctrl.Name == "DSP_OBJ")
							{
								ctrl.Visible = false;
								if (ctrl.GetType() == typeof(cJTCodeTextEdit))
								{
									((cJTCodeTextEdit)ctrl).Properties.DisplayFormat.FormatType = FormatType.None;
									((cJTCodeTextEdit)ctrl).Properties.DisplayFormat.Format = null;
									((cJTCodeTextEdit)ctrl).Properties.DisplayFormat.FormatString = "";
									if (((cJTCodeTextEdit)ctrl).Properties.ReadOnly == false)
									{
										b_lov_uts = true;
										if (ctrl.Tag != null)
										{
											uts_controltags = (cControl)ctrl.Tag;
										}
									}
								}
							}
							else if (ctrl.Name == "LABEL_OBJID" | ctrl.Name == "LABEL_DSP_OBJ")
							{
								ctrl.Visible = false;
								// The hidden label's text becomes the prompt for the UTS row, with
								// one trailing colon removed. For example, "Level:" becomes
								// "Level". A text that is only ":" is kept unchanged because of
								// the length check.
								s_level = ctrl.Text;
								if (s_level.Length > 1)
								{
									if (s_level.Substring(s_level.Length - 1) == ":")
									{
										s_level = s_level.Substring(0, s_level.Length - 1);
									}
								}
							}
							else
							{
								// Shifting by 60 clears the band at y=25..115 for the three
								// 30-pixel rows added below at tops 25, 55 and 85.
								ctrl.Top = ctrl.Top + i_adjustment;
							}
						}
					}
					cJTTextEdit txbtags = null;
					cJTLabel labtags = null;
					labtags = new cJTLabel();
					labtags.Name = "LABEL_OMR";
					labtags.Left = 10;
					labtags.Top = 25;
					labtags.Width = 120;
					labtags.Height = 30;
					// The three rows use levels NoOfEquipLevels-5, -4 and -3. With 7 levels, these
					// are levels 2, 3 and 4.
					labtags.PromptText = cCommonSQL.EquipLevelPrompt(activeconn, "U", Convert.ToString(cStartData.NoOfEquipLevels - 5));
					grp_box.Controls.Add(labtags);
					labtags = null;
					txbtags = new cJTTextEdit();
					txbtags.Left = 140;
					txbtags.Top = 25;
					txbtags.Width = i_mirsize;
					txbtags.Name = "OMR";
					txbtags.Properties.ReadOnly = true;
					txbtags.TabStop = false;
					txbtags.DoubleClick += new EventHandler(this.txb_detfield_DoubleClick);
					this.a_txb_tags.Add(txbtags);
					// The cControl carries "LEVELNAVN_K" plus the level number. With 7 levels,
					// this row's key is "LEVELNAVN_K2".
					cControl controltags0 = new cControl("", "OMR", false, "TEKST_NODB_RO", "", "", "LEVELNAVN_K" + Convert.ToString(cStartData.NoOfEquipLevels - 5), "", "N", "N", null, "");
					txbtags.Tag = controltags0;
					grp_box.Controls.Add(txbtags);
					txbtags = null;
					// The button exists only if an editable object-id field was found in the loop.
					// It reuses that field's cControl and sits at x = i_mirsize + 100.
					if (b_lov_uts == true)
					{
						cJTCodeTextEdit btnedit = new cJTCodeTextEdit(activeconn, uts_controltags, true);
						btnedit.RemoveButtonClickEventHandler();
						btnedit.Tag = uts_controltags;
						btnedit.Name = "LOV_UTS";
						btnedit.Left = i_mirsize + 100;
						btnedit.Top = 25;
						btnedit.Width = 40;
						this.a_buttonedits.Add(btnedit);
						grp_box.Controls.Add(btnedit);
					}
					//lblG
					labtags = new cJTLabel();
					labtags.Name = "LABEL_GRP";
					labtags.Left = 10;
					labtags.Top = 55;
					labtags.Width = 120;
					labtags.Height = 30;
					labtags.PromptText = cCommonSQL.EquipLevelPrompt(activeconn, "U", Convert.ToString(cStartData.NoOfEquipLevels - 4));
					grp_box.Controls.Add(labtags);
					labtags = null;
					//txbG
					txbtags = new cJTTextEdit();
					txbtags.Left = 140;
					txbtags.Top = 55;
					txbtags.Width = i_mirsize;
					txbtags.Name = "GRP";
					txbtags.Properties.ReadOnly = true;
					txbtags.TabStop = false;
					txbtags.DoubleClick += new EventHandler(this.txb_detfield_DoubleClick);
					this.a_txb_tags.Add(txbtags);
					cControl controltags1 = new cControl("", "GRP", false, "TEKST_NODB_RO", "", "", "LEVELNAVN_K" + Convert.ToString(cStartData.NoOfEquipLevels - 4), "", "N", "N", null, "");
					txbtags.Tag = controltags1;
					grp_box.Controls.Add(txbtags);
					txbtags = null;
					//lblU
					labtags = new cJTLabel();
					labtags.Name = "LABEL_UTS";
					labtags.Left = 10;
					labtags.Top = 85;
					labtags.Width = 120;
					labtags.Height = 30;
					// The label text taken from the hidden object-id label wins. The database
					// prompt is used only when no such label was found or its text was empty.
					if (s_level.Length > 0)
					{
						labtags.PromptText = s_level;
					}
					else
					{
						labtags.PromptText = cCommonSQL.EquipLevelPrompt(activeconn, "U", Convert.ToString(cStartData.NoOfEquipLevels - 3));
					}
					grp_box.Controls.Add(labtags);
					labtags = null;
					//txbU
					txbtags = new cJTTextEdit();
					cControl controltags2 = new cControl("", "UTS", false, "TEKST_NODB_RO", "", "", "LEVELNAVN_K" + Convert.ToString(cStartData.NoOfEquipLevels - 3), "", "N", "N", null, "");
					txbtags.Tag = controltags2;
					txbtags.Properties.ReadOnly = true;
					txbtags.TabStop = false;
					txbtags.DoubleClick += new EventHandler(this.txb_detfield_DoubleClick);
					this.a_txb_tags.Add(txbtags);
					txbtags.Left = 140;
					txbtags.Top = 85;
					txbtags.Width = i_mirsize;
					txbtags.Name = "UTS";
					grp_box.Controls.Add(txbtags);
					txbtags = null;

					// Only the wide layout has space for the second column, which starts at x =
					// 240 + 150 = 390 for labels and x = 470 for fields.
					if (b_mirsize_large == true)
					{
						//lblfab
						labtags = new cJTLabel();
						labtags.Name = "LABEL_FABRIKAT";
						labtags.Left = i_mirsize + 150;
						labtags.Top = 25;
						labtags.Width = 70;
						labtags.Height = 30;
						labtags.PromptText = cJTApplicationText.GetUserMessage("REPMANUFACTURE");
						grp_box.Controls.Add(labtags);
						labtags = null;
						//txbfab
						txbtags = new cJTTextEdit();
						txbtags.Left = i_mirsize + 230;
						txbtags.Top = 25;
						// Field widths stretch to a right edge at x=585. With i_mirsize 240 the
						// field starts at 470, so its width is 115.
						txbtags.Width = 585 - txbtags.Left;
						txbtags.Name = "FABRIKAT";
						txbtags.Properties.ReadOnly = true;
						txbtags.TabStop = false;
						txbtags.DoubleClick += new EventHandler(this.txb_detfield_DoubleClick);
						this.a_txb_tags.Add(txbtags);
						cControl controltags5 = new cControl("", "FABRIKAT", false, "TEKST_NODB_RO", "", "", "", "", "N", "N", null, "");
						txbtags.Tag = controltags5;
						grp_box.Controls.Add(txbtags);
						txbtags = null;
						//lblty
						labtags = new cJTLabel();
						labtags.Name = "LABEL_TYPE_BET";
						labtags.Left = i_mirsize + 150;
						labtags.Top = 55;
						labtags.Width = 70;
						labtags.Height = 30;
						labtags.PromptText = cJTApplicationText.GetUserMessage("REPTYPE");
						grp_box.Controls.Add(labtags);
						labtags = null;
						//txbty
						txbtags = new cJTTextEdit();
						txbtags.Left = i_mirsize + 230;
						txbtags.Top = 55;
						txbtags.Width = 585 - txbtags.Left;
						txbtags.Name = "TYPE_BET";
						txbtags.Properties.ReadOnly = true;
						txbtags.TabStop = false;
						txbtags.DoubleClick += new EventHandler(this.txb_detfield_DoubleClick);
						this.a_txb_tags.Add(txbtags);
						cControl controltags6 = new cControl("", "TYPE_BET", false, "TEKST_NODB_RO", "", "", "", "", "N", "N", null, "");
						txbtags.Tag = controltags6;
						grp_box.Controls.Add(txbtags);
						txbtags = null;
						//lblse
						labtags = new cJTLabel();
						labtags.Name = "LABEL_SERIENR";
						labtags.Left = i_mirsize + 150;
						labtags.Top = 85;
						labtags.Width = 70;
						labtags.Height = 30;
						labtags.PromptText = cJTApplicationText.GetUserMessage("REPSERIALNO");
						grp_box.Controls.Add(labtags);
						labtags = null;
						//txbse
						txbtags = new cJTTextEdit();
						txbtags.Left = i_mirsize + 230;
						txbtags.Top = 85;
						txbtags.Width = 585 - txbtags.Left;
						txbtags.Name = "SERIENR";
						txbtags.Properties.ReadOnly = true;
						txbtags.TabStop = false;
						txbtags.DoubleClick += new EventHandler(this.txb_detfield_DoubleClick);
						this.a_txb_tags.Add(txbtags);
						cControl controltags7 = new cControl("", "SERIENR", false, "TEKST_NODB_RO", "", "", "", "", "N", "N", null, "");
						txbtags.Tag = controltags7;
						grp_box.Controls.Add(txbtags);
						txbtags = null;
					}
				}
			}
			else if (this.s_panvariant != "AREA" & this.s_panvariant != "EQUIPGROUP")
			{
				// The height matches the number of rows added later. GROUP gets only the OMR row
				// (105). A level at or below NoOfEquipLevels-3 gets OMR and GRP (120). Deeper
				// levels also get UTS (150). With 7 levels, level 4 gives 120 and level 5 gives
				// 150. Convert.ToInt32 throws FormatException if s_panlevel is not numeric.
				int i_newgrpheight2 = 150;
				if (this.s_panvariant == "GROUP")
				{
					i_newgrpheight2 = 105;
				}
				else if (Convert.ToInt32(this.s_panlevel) <= cStartData.NoOfEquipLevels - 3)
				{
					i_newgrpheight2 = 120;
				}

				if (cStartData.CodePlanName == "EBL")
				{
					int i_heightold = grp_box.Height;
					grp_box.Height = i_newgrpheight2;
					// The delta can be negative. For example, an old height of 200 set to 120
					// gives -80, which shrinks the box and moves the other controls up by 80.
					int i_delta = i_newgrpheight2 - i_heightold;

					i_heighttab = i_heighttab + i_delta;
					string s_level = "";

					foreach (Control ctrl in grp_box.Controls)
					{
						if (ctrl.Name == "PARENT_OBJID")
						{
							ctrl.Visible = false;
							((cJTCodeTextEdit)ctrl).Properties.DisplayFormat.FormatType = FormatType.None;
							((cJTCodeTextEdit)ctrl).Properties.DisplayFormat.Format = null;
							((cJTCodeTextEdit)ctrl).Properties.DisplayFormat.FormatString = "";
						}
						else if (ctrl.Name == "LABEL_PARENT_OBJID")
						{
							ctrl.Visible = false;
							// Unlike the first branch, this label text is used as-is, with no
							// colon removed.
							s_level = ctrl.Text;
						}
						else if (ctrl.Name != "IMAGE_ID")
						{
							ctrl.Top = ctrl.Top + i_delta;
						}
					}
					cJTTextEdit txbtags = null;
					cJTLabel labtags = null;
					{
						labtags = new cJTLabel();
						labtags.Name = "LABEL_OMR";
						labtags.Left = 10;
						labtags.Top = 25;
						labtags.Width = 120;
						labtags.Height = 30;
						labtags.PromptText = cCommonSQL.EquipLevelPrompt(activeconn, "U", Convert.ToString(cStartData.NoOfEquipLevels - 5));
						grp_box.Controls.Add(labtags);
						labtags = null;
						txbtags = new cJTTextEdit();
						txbtags.Left = 140;
						txbtags.Top = 25;
						// Fields in this branch have a fixed width of 335 and explicit height 30.
						// They get no double-click handler.
						txbtags.Width = 335;
						txbtags.Height = 30;
						txbtags.Name = "OMR";
						txbtags.Properties.ReadOnly = true;
						txbtags.TabStop = false;
						this.a_txb_tags.Add(txbtags);
						{
							cControl controltags0 = new cControl("", "OMR", false, "TEKST_NODB_RO", "", "", "LEVELNAVN_K" + Convert.ToString(cStartData.NoOfEquipLevels - 5), "", "N", "N", null, "");
							txbtags.Tag = controltags0;
							grp_box.Controls.Add(txbtags);
							txbtags = null;

							// GROUP panels stop after the OMR row, which matches their 105 height.
							if (this.s_panvariant != "GROUP")
							{
								//lblG
								labtags = new cJTLabel();
								labtags.Name = "LABEL_GRP";
								labtags.Left = 10;
								labtags.Top = 55;
								labtags.Width = 120;
								labtags.Height = 30;
								labtags.PromptText = cCommonSQL.EquipLevelPrompt(activeconn, "U", Convert.ToString(cStartData.NoOfEquipLevels - 4));
								grp_box.Controls.Add(labtags);
								labtags = null;
								//txbG
								txbtags = new cJTTextEdit();
								txbtags.Left = 140;
								txbtags.Top = 55;
								txbtags.Width = 335;
								txbtags.Height = 30;
								txbtags.Name = "GRP";
								txbtags.Properties.ReadOnly = true;
								txbtags.TabStop = false;
								this.a_txb_tags.Add(txbtags);
								cControl controltags1 = new cControl("", "GRP", false, "TEKST_NODB_RO", "", "", "LEVELNAVN_K" + Convert.ToString(cStartData.NoOfEquipLevels - 4), "", "N", "N", null, "");
								txbtags.Tag = controltags1;
								grp_box.Controls.Add(txbtags);
								txbtags = null;
							}
						}
					}
					// This is the same level test that chose the 150 height above.
					if (System.Convert.ToInt32(this.s_panlevel) > cStartData.NoOfEquipLevels - 3)
					{
						//lblU
						labtags = new cJTLabel();
						labtags.Name = "LABEL_UTS";
						labtags.Left = 10;
						labtags.Top = 85;
						labtags.Width = 120;
						labtags.Height = 30;
						if (s_level.Length > 0)
						{
							labtags.PromptText = s_level;
						}
						else
						{
							labtags.PromptText = cCommonSQL.EquipLevelPrompt(activeconn, "U",
								Convert.ToString(cStartData.NoOfEquipLevels - 3));
						}
						grp_box.Controls.Add(labtags);
						labtags = null;
						//txbU
						txbtags = new cJTTextEdit();
						txbtags.Left = 140;
						txbtags.Top = 85;
						txbtags.Width = 335;
						txbtags.Height = 30;
						txbtags.Name = "UTS";
						txbtags.Properties.ReadOnly = true;
						txbtags.TabStop = false;
						this.a_txb_tags.Add(txbtags);
						// The UTS key comes from the panel's own level minus one, not from
						// NoOfEquipLevels-3. Level 6 gives "LEVELNAVN_K5".
						cControl controltags2 = new cControl("", "UTS", false, "TEKST_NODB_RO", "", "", "LEVELNAVN_K" + Convert.ToString(Convert.ToInt32(this.s_panlevel) - 1), "", "N", "N", null, "");
						txbtags.Tag = controltags2;
						grp_box.Controls.Add(txbtags);
						txbtags = null;
					}
				}
			}
		}

		/// <summary>
		/// Shared by all double-click-enabled fields. The sender is ignored, so every field opens
		/// the same object: the one whose objid is in the first row of the panel's object table.
		/// </summary>
		private void txb_detfield_DoubleClick(System.Object sender, System.EventArgs e)
		{
			if (this.pan_dataobject.ObjectFound && this.pan_dataobject.DSObject.Tables[this.pan_dataobject.ObjectTableName].Columns.Contains("objid"))
			{
				string subObjectID = this.pan_dataobject.DSObject.Tables[this.pan_dataobject.ObjectTableName].Rows[0]["objid"].ToString();
				// Proceeds only when the objid is non-empty and the table name returned for it
				// contains "utstyr".
				if (subObjectID.Length > 0 && cObject.GetObjectTable(activeconn, subObjectID).IndexOf("utstyr") > -1)
				{
					cJTEvent je_get = new cJTEvent(activeconn);

					ArrayList a_uts = new ArrayList();
					// The event receives a one-element list describing the node as category "U",
					// type "UTSTYR", keyed by the objid.
					WELDEBEX.cNodeType nt_u = new WELDEBEX.cNodeType();
					nt_u.ObjectCategory = "U";
					nt_u.NodeCode = subObjectID;
					nt_u.NodeType = "UTSTYR";
					a_uts.Add(nt_u);

					je_get.PerformEvent("Get", a_uts);
				}
			}
		}
	}
}
