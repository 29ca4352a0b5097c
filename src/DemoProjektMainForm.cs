/*
 * A Windows Forms front end that opens a company through the Api wrapper and edits its customers
 * and customer invoices through two record handles. OpenFtg_Click opens the company from paths
 * chosen in a PathSettings dialog, then creates pData for customers and pData2 for invoices;
 * CloseFtg_Click and the exit item free them. Customer handlers copy values between the text boxes
 * and pData, then add, update, delete or move its cursor. Invoice handlers walk pData2 into
 * FKT_LIST and, when one is selected, find that invoice and list its rows. Every Api result lands
 * in the shared error field, and the action buttons stay disabled while no company is open.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AdkNetWrapper;

#endregion

namespace DemoApiCSharp
{
	public class DemoProjektMainForm : System.Windows.Forms.Form
	{
		#region Designer
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TextBox KUND_TELEFON_BOX;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox KUND_NAMN_BOX;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox KUND_KUNDNR_BOX;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox KUND_KINFOGR;
		private System.Windows.Forms.TextBox KUND_KORTNAMN_BOX;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox KUND_ORGNR_BOX;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox KUND_EU;
		private System.Windows.Forms.CheckBox KUND_EXPORT;
		private System.Windows.Forms.GroupBox KUND_KUNDERGR;
		private System.Windows.Forms.GroupBox KUND_ACTGR;
		private System.Windows.Forms.Button KUND_BN_NEXT;
		private System.Windows.Forms.Button KUND_BN_FIRST;
		private System.Windows.Forms.Button KUND_BN_ADD;
		private System.Windows.Forms.ListView KUNDLISTA;
		private System.Windows.Forms.ColumnHeader Kundnr;
		private System.Windows.Forms.ColumnHeader Kundnamn;
		private System.Windows.Forms.ColumnHeader Tel;
		private System.Windows.Forms.MenuStrip MainMenu;
		private System.Windows.Forms.ToolStripMenuItem administrationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem OpenFtg;
		private System.Windows.Forms.ToolStripMenuItem CloseFtg;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem avslutaToolStripMenuItem;
		private System.Windows.Forms.Button KUND_BN_SHOW;
		private System.Windows.Forms.Button KUND_BN_UPDATE;
		private System.Windows.Forms.Button KUND_BN_DELETE;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.GroupBox KFKT_ACTGR;
		private System.Windows.Forms.GroupBox KFKT_FKTSGR;
		private System.Windows.Forms.GroupBox KFKT_FAKTGR;
		private System.Windows.Forms.ListView FKT_LIST;
		private System.Windows.Forms.ColumnHeader FKTNR;
		private System.Windows.Forms.ColumnHeader FKTKUND;
		private System.Windows.Forms.ColumnHeader FKTDATE;
		private System.Windows.Forms.ColumnHeader FKTKR;
		private System.Windows.Forms.ColumnHeader FKTBET;
		private System.Windows.Forms.GroupBox KFKT_RADGR;
		private System.Windows.Forms.GroupBox KFKT_KUNDGR;
		private System.Windows.Forms.Button KFKT_BN_LIST;
		private System.Windows.Forms.Button KFKT_BN_NEW;
		private System.Windows.Forms.TextBox KFKT_KUNDNR_BOX;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox KFKT_ERREF_BOX;
		private System.Windows.Forms.Button KFKT_BN_DEL;
		private System.Windows.Forms.ListView FKT_ROWLIST;
		private System.Windows.Forms.ColumnHeader Artnr;
		private System.Windows.Forms.ColumnHeader Ben;
		private System.Windows.Forms.ColumnHeader Bstant;
		private System.Windows.Forms.ColumnHeader Levant;
		private System.Windows.Forms.TextBox KFKT_KUNDNAMN_BOX;
		private System.Windows.Forms.Label label8;

		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Builds the Kund and Kundfaktura tabs and the menu, and wires every button, list and menu
		/// click handler. MinimumSize and MaximumSize are both 640x550, which together with
		/// FixedSingle keeps the form at one size.
		/// </summary>
		private void InitializeComponent() {
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.KUND_KUNDERGR = new System.Windows.Forms.GroupBox();
			this.KUNDLISTA = new System.Windows.Forms.ListView();
			this.Kundnr = new System.Windows.Forms.ColumnHeader();
			this.Kundnamn = new System.Windows.Forms.ColumnHeader();
			this.Tel = new System.Windows.Forms.ColumnHeader();
			this.KUND_ACTGR = new System.Windows.Forms.GroupBox();
			this.KUND_BN_DELETE = new System.Windows.Forms.Button();
			this.KUND_BN_UPDATE = new System.Windows.Forms.Button();
			this.KUND_BN_SHOW = new System.Windows.Forms.Button();
			this.KUND_BN_NEXT = new System.Windows.Forms.Button();
			this.KUND_BN_FIRST = new System.Windows.Forms.Button();
			this.KUND_BN_ADD = new System.Windows.Forms.Button();
			this.KUND_KINFOGR = new System.Windows.Forms.GroupBox();
			this.KUND_KORTNAMN_BOX = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.KUND_ORGNR_BOX = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.KUND_EU = new System.Windows.Forms.CheckBox();
			this.KUND_EXPORT = new System.Windows.Forms.CheckBox();
			this.KUND_KUNDNR_BOX = new System.Windows.Forms.TextBox();
			this.KUND_TELEFON_BOX = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.KUND_NAMN_BOX = new System.Windows.Forms.TextBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.KFKT_ACTGR = new System.Windows.Forms.GroupBox();
			this.KFKT_BN_DEL = new System.Windows.Forms.Button();
			this.KFKT_BN_LIST = new System.Windows.Forms.Button();
			this.KFKT_BN_NEW = new System.Windows.Forms.Button();
			this.KFKT_FKTSGR = new System.Windows.Forms.GroupBox();
			this.FKT_LIST = new System.Windows.Forms.ListView();
			this.FKTNR = new System.Windows.Forms.ColumnHeader();
			this.FKTKUND = new System.Windows.Forms.ColumnHeader();
			this.FKTDATE = new System.Windows.Forms.ColumnHeader();
			this.FKTKR = new System.Windows.Forms.ColumnHeader();
			this.FKTBET = new System.Windows.Forms.ColumnHeader();
			this.KFKT_FAKTGR = new System.Windows.Forms.GroupBox();
			this.KFKT_RADGR = new System.Windows.Forms.GroupBox();
			this.KFKT_KUNDGR = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.KFKT_ERREF_BOX = new System.Windows.Forms.TextBox();
			this.KFKT_KUNDNR_BOX = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.MainMenu = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.avslutaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.administrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.OpenFtg = new System.Windows.Forms.ToolStripMenuItem();
			this.CloseFtg = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.FKT_ROWLIST = new System.Windows.Forms.ListView();
			this.Artnr = new System.Windows.Forms.ColumnHeader();
			this.Ben = new System.Windows.Forms.ColumnHeader();
			this.Bstant = new System.Windows.Forms.ColumnHeader();
			this.Levant = new System.Windows.Forms.ColumnHeader();
			this.label8 = new System.Windows.Forms.Label();
			this.KFKT_KUNDNAMN_BOX = new System.Windows.Forms.TextBox();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.KUND_KUNDERGR.SuspendLayout();
			this.KUND_ACTGR.SuspendLayout();
			this.KUND_KINFOGR.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.KFKT_ACTGR.SuspendLayout();
			this.KFKT_FKTSGR.SuspendLayout();
			this.KFKT_FAKTGR.SuspendLayout();
			this.KFKT_RADGR.SuspendLayout();
			this.KFKT_KUNDGR.SuspendLayout();
			this.MainMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(12, 27);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(608, 477);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.KUND_KUNDERGR);
			this.tabPage1.Controls.Add(this.KUND_ACTGR);
			this.tabPage1.Controls.Add(this.KUND_KINFOGR);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(600, 451);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Kund";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// KUND_KUNDERGR
			// 
			this.KUND_KUNDERGR.Controls.Add(this.KUNDLISTA);
			this.KUND_KUNDERGR.Location = new System.Drawing.Point(4, 154);
			this.KUND_KUNDERGR.Name = "KUND_KUNDERGR";
			this.KUND_KUNDERGR.Size = new System.Drawing.Size(590, 291);
			this.KUND_KUNDERGR.TabIndex = 8;
			this.KUND_KUNDERGR.TabStop = false;
			this.KUND_KUNDERGR.Text = "Kunder";
			// 
			// KUNDLISTA
			// 
			this.KUNDLISTA.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			        	this.Kundnr,
			        	this.Kundnamn,
			        	this.Tel});
			this.KUNDLISTA.Location = new System.Drawing.Point(6, 19);
			this.KUNDLISTA.MultiSelect = false;
			this.KUNDLISTA.Name = "KUNDLISTA";
			this.KUNDLISTA.Size = new System.Drawing.Size(578, 266);
			this.KUNDLISTA.TabIndex = 0;
			this.KUNDLISTA.UseCompatibleStateImageBehavior = false;
			this.KUNDLISTA.View = System.Windows.Forms.View.Details;
			// 
			// Kundnr
			// 
			this.Kundnr.Text = "Kundnummer";
			this.Kundnr.Width = 80;
			// 
			// Kundnamn
			// 
			this.Kundnamn.Text = "Namn";
			this.Kundnamn.Width = 300;
			// 
			// Tel
			// 
			this.Tel.Text = "Tel";
			this.Tel.Width = 150;
			this.KUNDLISTA.SelectedIndexChanged += new System.EventHandler(this.KUNDLISTA_SelectedIndexChanged);
			// 
			// KUND_ACTGR
			// 
			this.KUND_ACTGR.Controls.Add(this.KUND_BN_DELETE);
			this.KUND_ACTGR.Controls.Add(this.KUND_BN_UPDATE);
			this.KUND_ACTGR.Controls.Add(this.KUND_BN_SHOW);
			this.KUND_ACTGR.Controls.Add(this.KUND_BN_NEXT);
			this.KUND_ACTGR.Controls.Add(this.KUND_BN_FIRST);
			this.KUND_ACTGR.Controls.Add(this.KUND_BN_ADD);
			this.KUND_ACTGR.Location = new System.Drawing.Point(424, 8);
			this.KUND_ACTGR.Name = "KUND_ACTGR";
			this.KUND_ACTGR.Size = new System.Drawing.Size(170, 140);
			this.KUND_ACTGR.TabIndex = 7;
			this.KUND_ACTGR.TabStop = false;
			this.KUND_ACTGR.Text = "Åtgärd";
			// 
			// KUND_BN_DELETE
			// 
			this.KUND_BN_DELETE.Location = new System.Drawing.Point(87, 19);
			this.KUND_BN_DELETE.Name = "KUND_BN_DELETE";
			this.KUND_BN_DELETE.Size = new System.Drawing.Size(75, 23);
			this.KUND_BN_DELETE.TabIndex = 7;
			this.KUND_BN_DELETE.Text = "Ta bort";
			this.KUND_BN_DELETE.UseVisualStyleBackColor = true;
			this.KUND_BN_DELETE.Click += new System.EventHandler(this.KUND_BN_DELETE_Click);
			// 
			// KUND_BN_UPDATE
			// 
			this.KUND_BN_UPDATE.Location = new System.Drawing.Point(87, 47);
			this.KUND_BN_UPDATE.Name = "KUND_BN_UPDATE";
			this.KUND_BN_UPDATE.Size = new System.Drawing.Size(75, 23);
			this.KUND_BN_UPDATE.TabIndex = 6;
			this.KUND_BN_UPDATE.Text = "Uppdatera";
			this.KUND_BN_UPDATE.UseVisualStyleBackColor = true;
			this.KUND_BN_UPDATE.Click += new System.EventHandler(this.KUND_BN_UPDATE_Click);
			// 
			// KUND_BN_SHOW
			// 
			this.KUND_BN_SHOW.Location = new System.Drawing.Point(87, 77);
			this.KUND_BN_SHOW.Name = "KUND_BN_SHOW";
			this.KUND_BN_SHOW.Size = new System.Drawing.Size(75, 23);
			this.KUND_BN_SHOW.TabIndex = 4;
			this.KUND_BN_SHOW.Text = "Visa kunder";
			this.KUND_BN_SHOW.UseVisualStyleBackColor = true;
			this.KUND_BN_SHOW.Click += new System.EventHandler(this.KUND_BN_SHOW_Click);
			// 
			// KUND_BN_NEXT
			// 
			this.KUND_BN_NEXT.Location = new System.Drawing.Point(6, 77);
			this.KUND_BN_NEXT.Name = "KUND_BN_NEXT";
			this.KUND_BN_NEXT.Size = new System.Drawing.Size(75, 23);
			this.KUND_BN_NEXT.TabIndex = 2;
			this.KUND_BN_NEXT.Text = "Nästa";
			this.KUND_BN_NEXT.UseVisualStyleBackColor = true;
			this.KUND_BN_NEXT.Click += new System.EventHandler(this.KUND_BN_NEXT_Click);
			// 
			// KUND_BN_FIRST
			// 
			this.KUND_BN_FIRST.Location = new System.Drawing.Point(6, 48);
			this.KUND_BN_FIRST.Name = "KUND_BN_FIRST";
			this.KUND_BN_FIRST.Size = new System.Drawing.Size(75, 23);
			this.KUND_BN_FIRST.TabIndex = 1;
			this.KUND_BN_FIRST.Text = "Första";
			this.KUND_BN_FIRST.UseVisualStyleBackColor = true;
			this.KUND_BN_FIRST.Click += new System.EventHandler(this.KUND_BN_FIRST_Click);
			// 
			// KUND_BN_ADD
			// 
			this.KUND_BN_ADD.Location = new System.Drawing.Point(6, 19);
			this.KUND_BN_ADD.Name = "KUND_BN_ADD";
			this.KUND_BN_ADD.Size = new System.Drawing.Size(75, 23);
			this.KUND_BN_ADD.TabIndex = 0;
			this.KUND_BN_ADD.Text = "Lägg till";
			this.KUND_BN_ADD.UseVisualStyleBackColor = true;
			this.KUND_BN_ADD.Click += new System.EventHandler(this.KUND_BN_ADD_Click);
			// 
			// KUND_KINFOGR
			// 
			this.KUND_KINFOGR.Controls.Add(this.KUND_KORTNAMN_BOX);
			this.KUND_KINFOGR.Controls.Add(this.label5);
			this.KUND_KINFOGR.Controls.Add(this.KUND_ORGNR_BOX);
			this.KUND_KINFOGR.Controls.Add(this.label4);
			this.KUND_KINFOGR.Controls.Add(this.KUND_EU);
			this.KUND_KINFOGR.Controls.Add(this.KUND_EXPORT);
			this.KUND_KINFOGR.Controls.Add(this.KUND_KUNDNR_BOX);
			this.KUND_KINFOGR.Controls.Add(this.KUND_TELEFON_BOX);
			this.KUND_KINFOGR.Controls.Add(this.label1);
			this.KUND_KINFOGR.Controls.Add(this.label3);
			this.KUND_KINFOGR.Controls.Add(this.label2);
			this.KUND_KINFOGR.Controls.Add(this.KUND_NAMN_BOX);
			this.KUND_KINFOGR.Location = new System.Drawing.Point(7, 7);
			this.KUND_KINFOGR.Name = "KUND_KINFOGR";
			this.KUND_KINFOGR.Size = new System.Drawing.Size(401, 141);
			this.KUND_KINFOGR.TabIndex = 6;
			this.KUND_KINFOGR.TabStop = false;
			this.KUND_KINFOGR.Text = "Kunduppgifter";
			// 
			// KUND_KORTNAMN_BOX
			// 
			this.KUND_KORTNAMN_BOX.Location = new System.Drawing.Point(139, 75);
			this.KUND_KORTNAMN_BOX.Name = "KUND_KORTNAMN_BOX";
			this.KUND_KORTNAMN_BOX.Size = new System.Drawing.Size(165, 20);
			this.KUND_KORTNAMN_BOX.TabIndex = 11;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(136, 58);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(52, 13);
			this.label5.TabIndex = 10;
			this.label5.Text = "Kortnamn";
			// 
			// KUND_ORGNR_BOX
			// 
			this.KUND_ORGNR_BOX.Location = new System.Drawing.Point(139, 35);
			this.KUND_ORGNR_BOX.Name = "KUND_ORGNR_BOX";
			this.KUND_ORGNR_BOX.Size = new System.Drawing.Size(165, 20);
			this.KUND_ORGNR_BOX.TabIndex = 9;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(136, 18);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(61, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "Orgnummer";
			// 
			// KUND_EU
			// 
			this.KUND_EU.AutoSize = true;
			this.KUND_EU.Location = new System.Drawing.Point(323, 57);
			this.KUND_EU.Name = "KUND_EU";
			this.KUND_EU.Size = new System.Drawing.Size(69, 17);
			this.KUND_EU.TabIndex = 7;
			this.KUND_EU.Text = "EU-Kund";
			this.KUND_EU.UseVisualStyleBackColor = true;
			// 
			// KUND_EXPORT
			// 
			this.KUND_EXPORT.AutoSize = true;
			this.KUND_EXPORT.Location = new System.Drawing.Point(323, 35);
			this.KUND_EXPORT.Name = "KUND_EXPORT";
			this.KUND_EXPORT.Size = new System.Drawing.Size(56, 17);
			this.KUND_EXPORT.TabIndex = 6;
			this.KUND_EXPORT.Text = "Export";
			this.KUND_EXPORT.UseVisualStyleBackColor = true;
			// 
			// KUND_KUNDNR_BOX
			// 
			this.KUND_KUNDNR_BOX.Location = new System.Drawing.Point(6, 35);
			this.KUND_KUNDNR_BOX.Name = "KUND_KUNDNR_BOX";
			this.KUND_KUNDNR_BOX.Size = new System.Drawing.Size(126, 20);
			this.KUND_KUNDNR_BOX.TabIndex = 1;
			// 
			// KUND_TELEFON_BOX
			// 
			this.KUND_TELEFON_BOX.Location = new System.Drawing.Point(6, 114);
			this.KUND_TELEFON_BOX.Name = "KUND_TELEFON_BOX";
			this.KUND_TELEFON_BOX.Size = new System.Drawing.Size(126, 20);
			this.KUND_TELEFON_BOX.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(69, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Kundnummer";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 98);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(43, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Telefon";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 58);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(35, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Namn";
			// 
			// KUND_NAMN_BOX
			// 
			this.KUND_NAMN_BOX.Location = new System.Drawing.Point(6, 75);
			this.KUND_NAMN_BOX.Name = "KUND_NAMN_BOX";
			this.KUND_NAMN_BOX.Size = new System.Drawing.Size(126, 20);
			this.KUND_NAMN_BOX.TabIndex = 3;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.KFKT_ACTGR);
			this.tabPage2.Controls.Add(this.KFKT_FKTSGR);
			this.tabPage2.Controls.Add(this.KFKT_FAKTGR);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(600, 451);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Kundfaktura";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// KFKT_ACTGR
			// 
			this.KFKT_ACTGR.Controls.Add(this.KFKT_BN_DEL);
			this.KFKT_ACTGR.Controls.Add(this.KFKT_BN_LIST);
			this.KFKT_ACTGR.Controls.Add(this.KFKT_BN_NEW);
			this.KFKT_ACTGR.Location = new System.Drawing.Point(505, 6);
			this.KFKT_ACTGR.Name = "KFKT_ACTGR";
			this.KFKT_ACTGR.Size = new System.Drawing.Size(88, 255);
			this.KFKT_ACTGR.TabIndex = 2;
			this.KFKT_ACTGR.TabStop = false;
			this.KFKT_ACTGR.Text = "Åtgärd";
			// 
			// KFKT_BN_DEL
			// 
			this.KFKT_BN_DEL.Location = new System.Drawing.Point(6, 48);
			this.KFKT_BN_DEL.Name = "KFKT_BN_DEL";
			this.KFKT_BN_DEL.Size = new System.Drawing.Size(75, 23);
			this.KFKT_BN_DEL.TabIndex = 4;
			this.KFKT_BN_DEL.Text = "Ta bort";
			this.KFKT_BN_DEL.UseVisualStyleBackColor = true;
			this.KFKT_BN_DEL.Click += new System.EventHandler(this.KFKT_BN_DEL_Click);
			// 
			// KFKT_BN_LIST
			// 
			this.KFKT_BN_LIST.Location = new System.Drawing.Point(6, 77);
			this.KFKT_BN_LIST.Name = "KFKT_BN_LIST";
			this.KFKT_BN_LIST.Size = new System.Drawing.Size(75, 23);
			this.KFKT_BN_LIST.TabIndex = 2;
			this.KFKT_BN_LIST.Text = "Lista";
			this.KFKT_BN_LIST.UseVisualStyleBackColor = true;
			this.KFKT_BN_LIST.Click += new System.EventHandler(this.KFKT_BN_LIST_Click);
			// 
			// KFKT_BN_NEW
			// 
			this.KFKT_BN_NEW.Location = new System.Drawing.Point(6, 19);
			this.KFKT_BN_NEW.Name = "KFKT_BN_NEW";
			this.KFKT_BN_NEW.Size = new System.Drawing.Size(75, 23);
			this.KFKT_BN_NEW.TabIndex = 0;
			this.KFKT_BN_NEW.Text = "Ny faktura";
			this.KFKT_BN_NEW.UseVisualStyleBackColor = true;
			this.KFKT_BN_NEW.Click += new System.EventHandler(this.KFKT_BN_NEW_Click);
			// 
			// KFKT_FKTSGR
			// 
			this.KFKT_FKTSGR.Controls.Add(this.FKT_LIST);
			this.KFKT_FKTSGR.Location = new System.Drawing.Point(7, 267);
			this.KFKT_FKTSGR.Name = "KFKT_FKTSGR";
			this.KFKT_FKTSGR.Size = new System.Drawing.Size(587, 181);
			this.KFKT_FKTSGR.TabIndex = 1;
			this.KFKT_FKTSGR.TabStop = false;
			this.KFKT_FKTSGR.Text = "Fakturor";
			// 
			// FKT_LIST
			// 
			this.FKT_LIST.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			        	this.FKTNR,
			        	this.FKTKUND,
			        	this.FKTDATE,
			        	this.FKTKR,
			        	this.FKTBET});
			this.FKT_LIST.Location = new System.Drawing.Point(7, 19);
			this.FKT_LIST.Name = "FKT_LIST";
			this.FKT_LIST.Size = new System.Drawing.Size(574, 154);
			this.FKT_LIST.TabIndex = 0;
			this.FKT_LIST.UseCompatibleStateImageBehavior = false;
			this.FKT_LIST.View = System.Windows.Forms.View.Details;
			// 
			// FKTNR
			// 
			this.FKTNR.Text = "Fakturanr";
			this.FKTNR.Width = 80;
			// 
			// FKTKUND
			// 
			this.FKTKUND.Text = "Kund";
			this.FKTKUND.Width = 200;
			// 
			// FKTDATE
			// 
			this.FKTDATE.Text = "Fakturadatum";
			this.FKTDATE.Width = 80;
			// 
			// FKTKR
			// 
			this.FKTKR.Text = "Totalt kr";
			this.FKTKR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.FKTKR.Width = 70;
			// 
			// FKTBET
			// 
			this.FKTBET.Text = "Förfallodatum";
			this.FKTBET.Width = 85;
			this.FKT_LIST.SelectedIndexChanged += new System.EventHandler(this.FKT_LIST_SelectedIndexChanged);
			// 
			// KFKT_FAKTGR
			// 
			this.KFKT_FAKTGR.Controls.Add(this.KFKT_RADGR);
			this.KFKT_FAKTGR.Controls.Add(this.KFKT_KUNDGR);
			this.KFKT_FAKTGR.Location = new System.Drawing.Point(6, 6);
			this.KFKT_FAKTGR.Name = "KFKT_FAKTGR";
			this.KFKT_FAKTGR.Size = new System.Drawing.Size(493, 256);
			this.KFKT_FAKTGR.TabIndex = 0;
			this.KFKT_FAKTGR.TabStop = false;
			this.KFKT_FAKTGR.Text = "Faktura";
			// 
			// KFKT_RADGR
			// 
			this.KFKT_RADGR.Controls.Add(this.FKT_ROWLIST);
			this.KFKT_RADGR.Location = new System.Drawing.Point(8, 93);
			this.KFKT_RADGR.Name = "KFKT_RADGR";
			this.KFKT_RADGR.Size = new System.Drawing.Size(479, 157);
			this.KFKT_RADGR.TabIndex = 1;
			this.KFKT_RADGR.TabStop = false;
			this.KFKT_RADGR.Text = "Rader";
			// 
			// KFKT_KUNDGR
			// 
			this.KFKT_KUNDGR.Controls.Add(this.KFKT_KUNDNAMN_BOX);
			this.KFKT_KUNDGR.Controls.Add(this.label8);
			this.KFKT_KUNDGR.Controls.Add(this.label7);
			this.KFKT_KUNDGR.Controls.Add(this.KFKT_ERREF_BOX);
			this.KFKT_KUNDGR.Controls.Add(this.KFKT_KUNDNR_BOX);
			this.KFKT_KUNDGR.Controls.Add(this.label6);
			this.KFKT_KUNDGR.Location = new System.Drawing.Point(8, 20);
			this.KFKT_KUNDGR.Name = "KFKT_KUNDGR";
			this.KFKT_KUNDGR.Size = new System.Drawing.Size(479, 66);
			this.KFKT_KUNDGR.TabIndex = 0;
			this.KFKT_KUNDGR.TabStop = false;
			this.KFKT_KUNDGR.Text = "Kund";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(323, 20);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(58, 13);
			this.label7.TabIndex = 3;
			this.label7.Text = "Er referens";
			// 
			// KFKT_ERREF_BOX
			// 
			this.KFKT_ERREF_BOX.Location = new System.Drawing.Point(326, 37);
			this.KFKT_ERREF_BOX.Name = "KFKT_ERREF_BOX";
			this.KFKT_ERREF_BOX.ReadOnly = true;
			this.KFKT_ERREF_BOX.Size = new System.Drawing.Size(147, 20);
			this.KFKT_ERREF_BOX.TabIndex = 2;
			// 
			// KFKT_KUNDNR_BOX
			// 
			this.KFKT_KUNDNR_BOX.Location = new System.Drawing.Point(7, 37);
			this.KFKT_KUNDNR_BOX.Name = "KFKT_KUNDNR_BOX";
			this.KFKT_KUNDNR_BOX.ReadOnly = true;
			this.KFKT_KUNDNR_BOX.Size = new System.Drawing.Size(152, 20);
			this.KFKT_KUNDNR_BOX.TabIndex = 1;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(7, 20);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(41, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = "Kundnr";
			// 
			// MainMenu
			// 
			this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        	this.fileToolStripMenuItem,
			        	this.administrationToolStripMenuItem});
			this.MainMenu.Location = new System.Drawing.Point(0, 0);
			this.MainMenu.Name = "MainMenu";
			this.MainMenu.Size = new System.Drawing.Size(634, 24);
			this.MainMenu.TabIndex = 1;
			this.MainMenu.Text = "Meny";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        	this.avslutaToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// avslutaToolStripMenuItem
			// 
			this.avslutaToolStripMenuItem.Name = "avslutaToolStripMenuItem";
			this.avslutaToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
			this.avslutaToolStripMenuItem.Text = "A&vsluta";
			this.avslutaToolStripMenuItem.Click += new System.EventHandler(this.avslutaToolStripMenuItem_Click);
			// 
			// administrationToolStripMenuItem
			// 
			this.administrationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        	this.OpenFtg,
			        	this.CloseFtg,
			        	this.toolStripSeparator1,
			        	this.aboutToolStripMenuItem});
			this.administrationToolStripMenuItem.Name = "administrationToolStripMenuItem";
			this.administrationToolStripMenuItem.Size = new System.Drawing.Size(87, 20);
			this.administrationToolStripMenuItem.Text = "&Administration";
			// 
			// OpenFtg
			// 
			this.OpenFtg.Name = "OpenFtg";
			this.OpenFtg.Size = new System.Drawing.Size(156, 22);
			this.OpenFtg.Text = "&Öppna företag";
			this.OpenFtg.Click += new System.EventHandler(this.OpenFtg_Click);
			// 
			// CloseFtg
			// 
			this.CloseFtg.Name = "CloseFtg";
			this.CloseFtg.Size = new System.Drawing.Size(156, 22);
			this.CloseFtg.Text = "&Stäng företag";
			this.CloseFtg.Click += new System.EventHandler(this.CloseFtg_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(153, 6);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
			this.aboutToolStripMenuItem.Text = "Ab&out";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// FKT_ROWLIST
			// 
			this.FKT_ROWLIST.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			        	this.Artnr,
			        	this.Ben,
			        	this.Bstant,
			        	this.Levant});
			this.FKT_ROWLIST.FullRowSelect = true;
			this.FKT_ROWLIST.GridLines = true;
			this.FKT_ROWLIST.Location = new System.Drawing.Point(7, 19);
			this.FKT_ROWLIST.MultiSelect = false;
			this.FKT_ROWLIST.Name = "FKT_ROWLIST";
			this.FKT_ROWLIST.Size = new System.Drawing.Size(466, 127);
			this.FKT_ROWLIST.TabIndex = 0;
			this.FKT_ROWLIST.UseCompatibleStateImageBehavior = false;
			this.FKT_ROWLIST.View = System.Windows.Forms.View.Details;
			// 
			// Artnr
			// 
			this.Artnr.Text = "Artnr";
			this.Artnr.Width = 80;
			// 
			// Ben
			// 
			this.Ben.Text = "Benämning";
			this.Ben.Width = 237;
			// 
			// Bstant
			// 
			this.Bstant.Text = "Best ant";
			this.Bstant.Width = 63;
			// 
			// Levant
			// 
			this.Levant.Text = "Lev ant";
			this.Levant.Width = 56;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(162, 20);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(58, 13);
			this.label8.TabIndex = 4;
			this.label8.Text = "Kundnamn";
			// 
			// KFKT_KUNDNAMN_BOX
			// 
			this.KFKT_KUNDNAMN_BOX.Location = new System.Drawing.Point(165, 37);
			this.KFKT_KUNDNAMN_BOX.Name = "KFKT_KUNDNAMN_BOX";
			this.KFKT_KUNDNAMN_BOX.ReadOnly = true;
			this.KFKT_KUNDNAMN_BOX.Size = new System.Drawing.Size(155, 20);
			this.KFKT_KUNDNAMN_BOX.TabIndex = 5;
			// 
			// DemoProjektMainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(634, 518);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.MainMenu);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MainMenuStrip = this.MainMenu;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(640, 550);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(640, 550);
			this.Name = "DemoProjektMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DemoProjekt";
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.KUND_KUNDERGR.ResumeLayout(false);
			this.KUND_ACTGR.ResumeLayout(false);
			this.KUND_KINFOGR.ResumeLayout(false);
			this.KUND_KINFOGR.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.KFKT_ACTGR.ResumeLayout(false);
			this.KFKT_FKTSGR.ResumeLayout(false);
			this.KFKT_FAKTGR.ResumeLayout(false);
			this.KFKT_RADGR.ResumeLayout(false);
			this.KFKT_KUNDGR.ResumeLayout(false);
			this.KFKT_KUNDGR.PerformLayout();
			this.MainMenu.ResumeLayout(false);
			this.MainMenu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		/// <summary>
		/// Customer record handle from AdkCreateData; zero means no company is open, and close,
		/// a failed open and exit only free it when non-zero.
		/// </summary>
		private int  pData;
		/// <summary>
		/// Invoice record handle from AdkCreateData. It is created and freed alongside pData, and
		/// zero means it is unset.
		/// </summary>
		private int  pData2;
		/// <summary>
		/// Holds the result of the most recent Api call. Handlers treat a non-zero lRc as an error
		/// and pass the whole struct to AdkGetErrorText for the message.
		/// </summary>
		private Api.ADKERROR error;
		/// <summary>
		/// Becomes true the first time the customer list is shown and is not reset afterwards. Once
		/// it is true, add, update and delete also rebuild KUNDLISTA.
		/// </summary>
		private Boolean bShowed;
		/// <summary>
		/// Variant text from AdkGetVariant, passed to the About dialog. It stays empty until an
		/// open succeeds and the variant query also succeeds.
		/// </summary>
		private string adminVariant;
		
		#region Constructor
		public DemoProjektMainForm()
		{
			InitializeComponent();
			pData = 0;
			pData2 = 0;
			// All action buttons start disabled because both handles are zero until a company is
			// opened.
			ChangeEnable(false);
			// With full-row select, a click on any column focuses the row, and the handlers then
			// read FocusedItem.Text, which is the first column.
			KUNDLISTA.FullRowSelect = true;
			FKT_LIST.FullRowSelect = true;
			bShowed = false;
			adminVariant = "";
			
		}
		#endregion
		
		
		#region Method
		/// <summary>
		/// Switches all nine customer and invoice action buttons together. The menu items are not
		/// touched, so opening and closing a company stay available.
		/// </summary>
		private void ChangeEnable(Boolean enable){
			KUND_BN_ADD.Enabled = enable;
			KUND_BN_DELETE.Enabled = enable;
			KUND_BN_FIRST.Enabled = enable;
			KUND_BN_NEXT.Enabled = enable;
			KUND_BN_SHOW.Enabled = enable;
			KUND_BN_UPDATE.Enabled = enable;
			
			KFKT_BN_NEW.Enabled = enable;
			KFKT_BN_LIST.Enabled = enable;
			KFKT_BN_DEL.Enabled = enable;
		}
		#endregion
		
		#region eventHandlers
		void OpenFtg_Click(object sender, EventArgs e)
		{
			PathSettings pathDialog = new PathSettings();
			if (pathDialog.ShowDialog(this) != DialogResult.Cancel){
                string psys = pathDialog.psys;
                string pftg = pathDialog.pftg;
                // The paths are copied out of the dialog before it is disposed, and the copies are
                // what AdkOpen receives by ref.
                pathDialog.Dispose();
                error = Api.AdkOpen(ref psys, ref pftg);
                if (error.lRc != 0)
                {
                    // AdkGetErrorText writes the message into this 200-space buffer. The 200
                    // matches the length argument passed with it, and the same pattern recurs in
                    // every error branch below.
                    string s = new string(' ', 200);
                    Int32 size = 0;
                    Api.AdkGetErrorText(ref error, size, ref s, 200);
                    MessageBox.Show(s);
                    // A failed open frees the handles, unsets them and disables the buttons, also when
                    // a company was open before.
                    if (pData != 0){
                        Api.AdkDeleteStruct(pData);
                        Api.AdkDeleteStruct(pData2);
                    }
                    pData = 0;
                    pData2 = 0;
                    ChangeEnable(false);
                    return;
                }

                Int32 variant = 0;
                Int32 sub_variant = 0;
                string str = new string(' ', 50);
                // On failure, adminVariant keeps its previous value and the open still goes ahead.
                error = Api.AdkGetVariant(ref variant, ref sub_variant, ref str, 50, ref psys);
                if (error.lRc == 0)
                {
                    // Store variant info.
                    adminVariant = str;
                }

                // Create data
                pData = Api.AdkCreateData((int)ktypes.KRECTYPE_CUST);
                pData2 = Api.AdkCreateData((int)ktypes.KRECTYPE_CINVOICE);
                // The buttons are enabled only after both handles exist, so every handler can
                // assume non-zero handles.
                ChangeEnable(true);
			}
		}
		
		void CloseFtg_Click(object sender, EventArgs e)
		{
			// The handles are freed and reset here; reopening a company creates new ones.
			if (pData != 0){
				Api.AdkDeleteStruct(pData);
				Api.AdkDeleteStruct(pData2);
			}
			pData = 0;
			pData2 = 0;
			// AdkClose is called whether or not a company is open. Disabling the buttons
			// afterwards stops handlers from using the freed handles.
			Api.AdkClose();
			ChangeEnable(false);
		}
		
		void avslutaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Each handle is checked and freed on its own, so an error freeing pData is reported
			// and pData2 is still freed.
			if (pData != 0){
                error = Api.AdkDeleteStruct(pData);
                if (error.lRc != 0)
                {
                    string s = new string(' ', 200);
                    Int32 size = 0;
                    Api.AdkGetErrorText(ref error, size, ref s, 200);
                    MessageBox.Show(s);
                }
			}
			if (pData2 != 0){
                error = Api.AdkDeleteStruct(pData2);
                if (error.lRc != 0)
                {
                    string s = new string(' ', 200);
                    Int32 size = 0;
                    Api.AdkGetErrorText(ref error, size, ref s, 200);
                    MessageBox.Show(s);
                }
			}
            // The company is closed after both handles are freed, and then the form is disposed
            // and closed.
            Api.AdkClose();
			Dispose();
			Close();
		}
		
		#region customer
		/// <summary>
		/// Rebuilds the customer list by walking pData from the first record until the cursor
		/// reports not-found or another error.
		/// </summary>
		void ShowKundList(){
			KUNDLISTA.Items.Clear();
			// Any error from AdkFirst is shown, and the loop then does not run.
			error = Api.AdkFirst(pData);
			if (error.lRc != 0)
            {
                string s = new string(' ', 200);
                Int32 size = 0;
                Api.AdkGetErrorText(ref error, size, ref s, 200);
                MessageBox.Show(s);
            }
            // Used as the image index of each row, so the first customer gets 0, the second 1, and
            // so on.
            Int32 count = 0;
            // The loop stops on the not-found code or any other error code from AdkNext.
            while (error.lRc == 0){
				// Each field is read into a fresh space-filled buffer whose length equals the size
				// argument: 16 for the number, 50 for the name and 20 for the phone.
				string nr = new string(' ', 16);
				Api.AdkGetStr(pData, (Int32)ktypes.SQl_KUND_KUNDNR, ref nr, 16);
				string namn = new string(' ', 50);
				Api.AdkGetStr(pData, (Int32)ktypes.SQL_KUND_NAMN, ref namn, 50);
				string tel = new string(' ', 20);
				Api.AdkGetStr(pData, (Int32)ktypes.SQl_KUND_TELEFON, ref tel, 20);
				ListViewItem item = new ListViewItem(nr, count);
				item.SubItems.Add(namn);
				item.SubItems.Add(tel);
				KUNDLISTA.Items.Add(item);
            	// This advances the same pData cursor that First, Next and Find2 use, so after a
            	// listing the cursor sits wherever the walk stopped.
            	error = Api.AdkNext(pData);
            	count++;
            }
		}
		
		/// <summary>
		/// Copies the record the pData cursor currently holds into the customer boxes. It is called
		/// after First, Next, a find and a delete.
		/// </summary>
		void SetDataToFieldKund(){
			string nr = new string(' ', 16);
			Api.AdkGetStr(pData, (Int32) ktypes.SQl_KUND_KUNDNR, ref nr, 16);
			KUND_KUNDNR_BOX.Text = nr;
			
			string namn = new string(' ', 50);
			Api.AdkGetStr(pData, (Int32) ktypes.SQL_KUND_NAMN, ref namn, 50);
			KUND_NAMN_BOX.Text = namn;
			
			string orgnr = new string(' ', 14);
			Api.AdkGetStr(pData, (Int32) ktypes.SQL_KUND_ORGNR, ref orgnr, 14);
			KUND_ORGNR_BOX.Text = orgnr;
			
			string tel = new string(' ', 20);
			Api.AdkGetStr(pData, (Int32) ktypes.SQl_KUND_TELEFON, ref tel, 20);
			KUND_TELEFON_BOX.Text = tel;
			
			string kortnamn = new string(' ', 16);
			Api.AdkGetStr(pData, (Int32) ktypes.SQl_KUND_KORTNAMN, ref kortnamn, 16);
			KUND_KORTNAMN_BOX.Text = kortnamn;

			// The value is reused for both flags, and any non-zero value checks the box, so 1
			// shows checked and 0 unchecked.
			Int32 flag = 0;
			Api.AdkGetBool(pData, (Int32)ktypes.SQL_KUND_EUKUND, ref flag);
			KUND_EU.Checked = flag == 0 ? false : true;
			
			Api.AdkGetBool(pData, (Int32)ktypes.SQL_KUND_EXPORTKUND, ref flag);
			KUND_EXPORT.Checked = flag == 0 ? false : true;
		}
		
		/// <summary>
		/// Writes all five text boxes and both checkboxes into pData, the checkboxes as 1 or 0.
		/// Add, update and delete call it first, so the record they act on comes from the form.
		/// </summary>
		void GetDataFromFieldKund(){
			string str = KUND_KUNDNR_BOX.Text;
			Api.AdkSetStr(pData, (Int32) ktypes.SQl_KUND_KUNDNR, ref str);
			str = KUND_NAMN_BOX.Text;
			Api.AdkSetStr(pData, (Int32) ktypes.SQL_KUND_NAMN, ref str);
			str = KUND_ORGNR_BOX.Text;
			Api.AdkSetStr(pData, (Int32) ktypes.SQL_KUND_ORGNR, ref str);
			str = KUND_TELEFON_BOX.Text;
			Api.AdkSetStr(pData, (Int32) ktypes.SQl_KUND_TELEFON, ref str);
			str = KUND_KORTNAMN_BOX.Text;
			Api.AdkSetStr(pData, (Int32) ktypes.SQl_KUND_KORTNAMN, ref str);
			Int32 flag = KUND_EU.Checked ? 1 : 0;
			Api.AdkSetBool(pData, (Int32)ktypes.SQL_KUND_EUKUND, flag);
			flag = KUND_EXPORT.Checked ? 1 : 0;
			Api.AdkSetBool(pData, (Int32)ktypes.SQL_KUND_EXPORTKUND, flag);
		}
		
		void KUND_BN_SHOW_Click(object sender, EventArgs e)
		{
			ShowKundList();
			bShowed = true;
		}
		/// <summary>
		/// FocusedItem can be null while the selection changes, and then nothing is looked up.
		/// </summary>
		void KUNDLISTA_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (KUNDLISTA.FocusedItem != null){
				string kundnr = KUNDLISTA.FocusedItem.Text;
				// The customer number is set to the list row's text, shown in the first column,
				// before the lookup by the customer-number key.
				Api.AdkSetStr(pData, (Int32) ktypes.SQl_KUND_KUNDNR, ref kundnr);
				error = Api.AdkFind2(pData, (Int32) KeyNumbers.custKey_kundnr);
				if (error.lRc != 0){
					string s = new string(' ', 200);
                	Int32 size = 0;
                	Api.AdkGetErrorText(ref error, size, ref s, 200);
                	MessageBox.Show(s);
				}
				// The fields are filled even after a failed find, from whatever pData then holds.
				SetDataToFieldKund();
			}
		}
		/// <summary>
		/// Moves the shared pData cursor one record forward from wherever the last listing, find or
		/// First left it. On any error the boxes keep their old values.
		/// </summary>
		void KUND_BN_NEXT_Click(object sender, EventArgs e)
		{
			error = Api.AdkNext(pData);
			if (error.lRc != 0){
					string s = new string(' ', 200);
                	Int32 size = 0;
                	Api.AdkGetErrorText(ref error, size, ref s, 200);
                	MessageBox.Show(s);
                	return;
				}
				SetDataToFieldKund();
		}
		/// <summary>
		/// Moves pData to the first record and shows it, leaving the boxes unchanged if that fails.
		/// </summary>
		void KUND_BN_FIRST_Click(object sender, EventArgs e)
		{
			error = Api.AdkFirst(pData);
			if (error.lRc != 0){
					string s = new string(' ', 200);
                	Int32 size = 0;
                	Api.AdkGetErrorText(ref error, size, ref s, 200);
                	MessageBox.Show(s);
                	return;
				}
				SetDataToFieldKund();			
		}
		void KUND_BN_ADD_Click(object sender, EventArgs e)
		{
			// The record added is whatever the boxes hold at the click.
			GetDataFromFieldKund();
			error = Api.AdkAdd(pData);
			if (error.lRc != 0){
					string s = new string(' ', 200);
                	Int32 size = 0;
                	Api.AdkGetErrorText(ref error, size, ref s, 200);
                	MessageBox.Show(s);
                	return;
				}
			// The list is rebuilt only if it has been shown before, and only after a successful
			// add.
			if (bShowed){
				ShowKundList();
			}
		}
		void KUND_BN_UPDATE_Click(object sender, EventArgs e)
		{
			GetDataFromFieldKund();
			// The update uses the field values just copied into pData.
			error = Api.AdkUpdate(pData);
			if (error.lRc != 0){
					string s = new string(' ', 200);
                	Int32 size = 0;
                	Api.AdkGetErrorText(ref error, size, ref s, 200);
                	MessageBox.Show(s);
                	return;
				}
			if (bShowed){
				ShowKundList();
			}
		}
		void KUND_BN_DELETE_Click(object sender, EventArgs e)
		{
			// The boxes are copied into pData first, so the delete acts on what the form shows.
			GetDataFromFieldKund();
			error = Api.AdkDelete(pData);
			if (error.lRc != 0){
					string s = new string(' ', 200);
                	Int32 size = 0;
                	Api.AdkGetErrorText(ref error, size, ref s, 200);
                	MessageBox.Show(s);
                	return;
				}
			// After a delete the customer handle is freed, and a new one is made and moved to the
			// first record to refill the fields.
			Api.AdkDeleteStruct(pData);
			pData = Api.AdkCreateData((Int32) ktypes.KRECTYPE_CUST);
			error = Api.AdkFirst(pData);
			if (error.lRc != 0){
					string s = new string(' ', 200);
                	Int32 size = 0;
                	Api.AdkGetErrorText(ref error, size, ref s, 200);
                	MessageBox.Show(s);
				}
				// The fields are refilled even when AdkFirst fails, for example after deleting the
				// last customer.
				SetDataToFieldKund();
			if (bShowed){
				ShowKundList();
			}
		}
		#endregion
		#region CustomerInv
		/// <summary>
		/// Rebuilds FKT_LIST by walking pData2 from the first invoice. Each getter also assigns
		/// error, but AdkNextEx runs last in the loop body, so only its result decides whether the
		/// loop goes on.
		/// </summary>
		void ShowFktList(){
			FKT_LIST.Items.Clear();
			error = Api.AdkFirstEx(pData2, 0);
			if (error.lRc != 0){
					string s = new string(' ', 200);
                	Int32 size = 0;
                	Api.AdkGetErrorText(ref error, size, ref s, 200);
                	MessageBox.Show(s);
				}
			Int32 count = 0;
			while (error.lRc == 0){
				Double fakturanr = 0;
				error = Api.AdkGetDouble(pData2, (Int32) ktypes.SQL_CINV_FAKTURANR, ref fakturanr); 
				string kundnamn = new string(' ', 50);
				error = Api.AdkGetStr(pData2, (Int32) ktypes.SQL_CINV_KUNDNAMN, ref kundnamn, 50);
				Int32 datum = 0;
				// The invoice date goes under Fakturadatum and the due date under Förfallodatum,
				// matching the column order in FKT_LIST.
				error = Api.AdkGetDate(pData2, (Int32) ktypes.SQL_CINV_FAKTURADATUM, ref datum);
				// Dates come back as integers and AdkLongToDate formats them into an 11-character
				// buffer. The due date reuses datum after the invoice date has been formatted.
				string datumStr = new string(' ', 11);
				error = Api.AdkLongToDate(datum, ref datumStr, 11);
				Double kr = 0;
				error = Api.AdkGetDouble(pData2, (Int32) ktypes.SQL_CINV_TOTALTOREAD, ref kr);
				
				error = Api.AdkGetDate(pData2, (Int32) ktypes.SQL_CINV_FORFALLODATUM, ref datum);
				string bet = new string(' ', 11);
				error = Api.AdkLongToDate(datum, ref bet, 11);
				
				// The invoice number is a double shown with ToString.
				// FKT_LIST_SelectedIndexChanged and KFKT_BN_DEL_Click parse this text back with
				// the same current culture, so 1234 shows as "1234" and finds 1234 again.
				ListViewItem item = new ListViewItem(fakturanr.ToString(), count);
				item.SubItems.Add(kundnamn);
				item.SubItems.Add(datumStr);
				item.SubItems.Add(kr.ToString());
				item.SubItems.Add(bet);
				FKT_LIST.Items.Add(item);
				error = Api.AdkNextEx(pData2, 0);
				count++;
			}
		}
		/// <summary>
		/// Fills the read-only header boxes from the current invoice in pData2, then lists its
		/// rows.
		/// </summary>
		void SetDataToFieldKFkt(){
			string kundnr = new string(' ', 16);
			error = Api.AdkGetStr(pData2, (Int32) ktypes.SQL_CINV_KUNDNR, ref kundnr, 16);
			KFKT_KUNDNR_BOX.Text = kundnr;
			string kundnamn = new string(' ', 50);
			Api.AdkGetStr(pData2, (Int32) ktypes.SQL_CINV_KUNDNAMN, ref kundnamn, 50);
			KFKT_KUNDNAMN_BOX.Text = kundnamn;
			string ereferens = new string(' ', 25);
			Api.AdkGetStr(pData2, (Int32) ktypes.SQL_CINV_ERREF, ref ereferens, 25);
			KFKT_ERREF_BOX.Text = ereferens;
			
			Double rows = 0;
			// The row count arrives as a double. The loop runs while i is below it, so a count of
			// 3 reads rows 0, 1 and 2.
			Api.AdkGetDouble(pData2, (Int32) ktypes.CINV_ROW_COUNT, ref rows);
			Int32 rowAdress = 0;
			FKT_ROWLIST.Items.Clear();
			for (int i = 0; i < rows; i++)
			{
			    // AdkGetData returns a handle to row i in rowAdress, and the row's fields are read
			    // through that handle. After an error message the row is still read and added.
			    error = Api.AdkGetData(pData2, (Int32) ktypes.CINV_ROW, i, ref rowAdress);
                if (error.lRc != 0)
                {
                    string s = new string(' ', 200);
                    Int32 size = 0;
                    Api.AdkGetErrorText(ref error, size, ref s, 200);
                    MessageBox.Show(s);
                }
			    string artnr = new string(' ', 16);
			    Api.AdkGetStr(rowAdress, (Int32) ktypes.SQL_CINVROW_ARTNR, ref artnr, 16);
			    ListViewItem item = new ListViewItem(artnr, i);
			    string ben = new string(' ', 60);
			    Api.AdkGetStr(rowAdress, (Int32) ktypes.SQL_CINVROW_BEN, ref ben, 60);
			    item.SubItems.Add(ben);
			    // v is reused, first for the ordered quantity and then for the delivered quantity.
			    Double v = 0;
			    Api.AdkGetDouble(rowAdress, (Int32) ktypes.SQL_CINVROW_BESTANT, ref v);
			    item.SubItems.Add(v.ToString());
			    Api.AdkGetDouble(rowAdress, (Int32) ktypes.SQL_CINVROW_LEVANT, ref v);
			    item.SubItems.Add(v.ToString());
			    FKT_ROWLIST.Items.Add(item);
			}
		}
		
		void FKT_LIST_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (FKT_LIST.FocusedItem != null){
				string nummer = FKT_LIST.FocusedItem.Text;
				double d;
				// The parse result is not checked. If parsing fails, d is 0 and invoice number 0
				// is searched for.
				Double.TryParse(nummer, out d);
				try{
				error = Api.AdkSetDouble(pData2, (Int32) ktypes.SQL_CINV_FAKTURANR, d);
				error = Api.AdkFind2(pData2, (Int32) KeyNumbers.CInvKey_FakturaNr);
				if (error.lRc != 0){
					string s = new string(' ', 200);
						Int32 size = 0;
						Api.AdkGetErrorText(ref error, size, ref s, 200);
						MessageBox.Show(s);
				}
				SetDataToFieldKFkt();
				}catch{
					MessageBox.Show("Problem med typkonvertering");
				}
			}
		}
		
		void KFKT_BN_NEW_Click(object sender, EventArgs e)
		{
			// The header and row views are cleared before the dialog opens, so they do not show an
			// earlier invoice.
			FKT_ROWLIST.Items.Clear();
			KFKT_ERREF_BOX.Text = "";
			KFKT_KUNDNR_BOX.Text = "";
			KFKT_KUNDNAMN_BOX.Text = "";
			NewCInv newCInvForm = new NewCInv();
			DialogResult res = newCInvForm.ShowDialog(this);
			newCInvForm.Dispose();
			
			// The invoice list is refreshed unless the dialog returned Cancel.
			if (res != DialogResult.Cancel){
				ShowFktList();
			}
		}
		
		void KFKT_BN_LIST_Click(object sender, EventArgs e)
		{
			ShowFktList();
		}
		
		void KFKT_BN_DEL_Click(object sender, EventArgs e)
		{
			if (FKT_LIST.FocusedItem != null){
				string nummer = FKT_LIST.FocusedItem.Text;
				double d;
				Double.TryParse(nummer, out d);
				// Any exception here is swallowed, and the list is rebuilt afterwards whether or
				// not the delete succeeded.
				try{
					error = Api.AdkSetDouble(pData2, (Int32) ktypes.SQL_CINV_FAKTURANR, d);
					error = Api.AdkDelete(pData2);
					if (error.lRc != 0){
						string s = new string(' ', 200);
							Int32 size = 0;
							Api.AdkGetErrorText(ref error, size, ref s, 200);
							MessageBox.Show(s);
					}
					// A new invoice handle replaces pData2 after every delete attempt; the
					// previous handle is freed first.
					Api.AdkDeleteStruct(pData2);
					pData2 = Api.AdkCreateData((int) ktypes.KRECTYPE_CINVOICE);
				}catch{
				}
				ShowFktList();
			}else{
				MessageBox.Show("Du måste markera en faktura");
			}
		}
		#endregion
		
		void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Shows the variant text read at open, or an empty string if none was stored.
			About form = new About(adminVariant);
			form.ShowDialog();
		}
		
		#endregion
		
	}
}
