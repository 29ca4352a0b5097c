/*
 * Collects a customer invoice in a dialog. Row fields are typed into boxes and moved into the list
 * view one row at a time. Spara then builds an API record from the two header boxes and every
 * listed row, and adds it. Quantities and price go through Number when a row is listed and again
 * on save, so a non-numeric entry ends up as 0. A failed add shows the API's error text and keeps
 * the dialog open; a successful one closes it with OK.
 */
#region Using directives

using System;
using System.Windows.Forms;
using AdkNetWrapper;

#endregion

namespace DemoApiCSharp
{
	/// <summary>
	/// New customer invoice: a customer number, a reference and rows, added through the API on
	/// Spara. The API gives the invoice its number, customer name, dates and total.
	/// </summary>
	public class NewCInv : System.Windows.Forms.Form
	{
		#region Designer
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox KUNDNR_BOX;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox ERREF_BOX;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox ARTNR_BOX;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox BEN_BOX;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox BESTANT_BOX;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox LEVANT_BOX;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox PRIS_BOX;
		private System.Windows.Forms.Button BN_ADDROW;
		private System.Windows.Forms.ListView ROWLIST;
		private System.Windows.Forms.ColumnHeader Artnr;
		private System.Windows.Forms.ColumnHeader Ben;
		private System.Windows.Forms.ColumnHeader Bstant;
		private System.Windows.Forms.ColumnHeader Levant;
		private System.Windows.Forms.ColumnHeader Pris;
		private System.Windows.Forms.Button BN_SAVE;
		private System.Windows.Forms.Button BN_CANCEL;
		
		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.KUNDNR_BOX = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.ERREF_BOX = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ARTNR_BOX = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.BEN_BOX = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.BESTANT_BOX = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.LEVANT_BOX = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.PRIS_BOX = new System.Windows.Forms.TextBox();
			this.BN_ADDROW = new System.Windows.Forms.Button();
			this.ROWLIST = new System.Windows.Forms.ListView();
			this.Artnr = new System.Windows.Forms.ColumnHeader();
			this.Ben = new System.Windows.Forms.ColumnHeader();
			this.Bstant = new System.Windows.Forms.ColumnHeader();
			this.Levant = new System.Windows.Forms.ColumnHeader();
			this.Pris = new System.Windows.Forms.ColumnHeader();
			this.BN_SAVE = new System.Windows.Forms.Button();
			this.BN_CANCEL = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Kundnr";
			// 
			// KUNDNR_BOX
			// 
			this.KUNDNR_BOX.Location = new System.Drawing.Point(12, 25);
			this.KUNDNR_BOX.Name = "KUNDNR_BOX";
			this.KUNDNR_BOX.Size = new System.Drawing.Size(150, 20);
			this.KUNDNR_BOX.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(170, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(58, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Er referens";
			// 
			// ERREF_BOX
			// 
			this.ERREF_BOX.Location = new System.Drawing.Point(170, 25);
			this.ERREF_BOX.Name = "ERREF_BOX";
			this.ERREF_BOX.Size = new System.Drawing.Size(150, 20);
			this.ERREF_BOX.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 55);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(31, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Artnr";
			// 
			// ARTNR_BOX
			// 
			this.ARTNR_BOX.Location = new System.Drawing.Point(12, 71);
			this.ARTNR_BOX.Name = "ARTNR_BOX";
			this.ARTNR_BOX.Size = new System.Drawing.Size(80, 20);
			this.ARTNR_BOX.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(98, 55);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(58, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "Benämning";
			// 
			// BEN_BOX
			// 
			this.BEN_BOX.Location = new System.Drawing.Point(98, 71);
			this.BEN_BOX.Name = "BEN_BOX";
			this.BEN_BOX.Size = new System.Drawing.Size(180, 20);
			this.BEN_BOX.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(284, 55);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(46, 13);
			this.label5.TabIndex = 8;
			this.label5.Text = "Best ant";
			// 
			// BESTANT_BOX
			// 
			this.BESTANT_BOX.Location = new System.Drawing.Point(284, 71);
			this.BESTANT_BOX.Name = "BESTANT_BOX";
			this.BESTANT_BOX.Size = new System.Drawing.Size(55, 20);
			this.BESTANT_BOX.TabIndex = 9;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(345, 55);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(43, 13);
			this.label6.TabIndex = 10;
			this.label6.Text = "Lev ant";
			// 
			// LEVANT_BOX
			// 
			this.LEVANT_BOX.Location = new System.Drawing.Point(345, 71);
			this.LEVANT_BOX.Name = "LEVANT_BOX";
			this.LEVANT_BOX.Size = new System.Drawing.Size(55, 20);
			this.LEVANT_BOX.TabIndex = 11;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(406, 55);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(25, 13);
			this.label7.TabIndex = 12;
			this.label7.Text = "Pris";
			// 
			// PRIS_BOX
			// 
			this.PRIS_BOX.Location = new System.Drawing.Point(406, 71);
			this.PRIS_BOX.Name = "PRIS_BOX";
			this.PRIS_BOX.Size = new System.Drawing.Size(70, 20);
			this.PRIS_BOX.TabIndex = 13;
			// 
			// BN_ADDROW
			// 
			this.BN_ADDROW.Location = new System.Drawing.Point(12, 97);
			this.BN_ADDROW.Name = "BN_ADDROW";
			this.BN_ADDROW.Size = new System.Drawing.Size(100, 23);
			this.BN_ADDROW.TabIndex = 14;
			this.BN_ADDROW.Text = "Lägg till rad";
			this.BN_ADDROW.UseVisualStyleBackColor = true;
			this.BN_ADDROW.Click += new System.EventHandler(this.BN_ADDROW_Click);
			// 
			// ROWLIST
			// 
			this.ROWLIST.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			        	this.Artnr,
			        	this.Ben,
			        	this.Bstant,
			        	this.Levant,
			        	this.Pris});
			this.ROWLIST.FullRowSelect = true;
			this.ROWLIST.GridLines = true;
			this.ROWLIST.Location = new System.Drawing.Point(12, 126);
			this.ROWLIST.MultiSelect = false;
			this.ROWLIST.Name = "ROWLIST";
			this.ROWLIST.Size = new System.Drawing.Size(496, 160);
			this.ROWLIST.TabIndex = 15;
			this.ROWLIST.UseCompatibleStateImageBehavior = false;
			this.ROWLIST.View = System.Windows.Forms.View.Details;
			// 
			// Artnr
			// 
			this.Artnr.Text = "Artnr";
			this.Artnr.Width = 80;
			// 
			// Ben
			// 
			this.Ben.Text = "Benämning";
			this.Ben.Width = 220;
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
			// Pris
			// 
			this.Pris.Text = "Pris";
			this.Pris.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Pris.Width = 70;
			// 
			// BN_SAVE
			// 
			this.BN_SAVE.Location = new System.Drawing.Point(352, 295);
			this.BN_SAVE.Name = "BN_SAVE";
			this.BN_SAVE.Size = new System.Drawing.Size(75, 23);
			this.BN_SAVE.TabIndex = 16;
			this.BN_SAVE.Text = "Spara";
			this.BN_SAVE.UseVisualStyleBackColor = true;
			this.BN_SAVE.Click += new System.EventHandler(this.BN_SAVE_Click);
			// 
			// BN_CANCEL
			// 
			this.BN_CANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BN_CANCEL.Location = new System.Drawing.Point(433, 295);
			this.BN_CANCEL.Name = "BN_CANCEL";
			this.BN_CANCEL.Size = new System.Drawing.Size(75, 23);
			this.BN_CANCEL.TabIndex = 17;
			this.BN_CANCEL.Text = "Avbryt";
			this.BN_CANCEL.UseVisualStyleBackColor = true;
			// 
			// NewCInv
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.BN_CANCEL;
			this.ClientSize = new System.Drawing.Size(520, 330);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.KUNDNR_BOX);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.ERREF_BOX);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.ARTNR_BOX);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.BEN_BOX);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.BESTANT_BOX);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.LEVANT_BOX);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.PRIS_BOX);
			this.Controls.Add(this.BN_ADDROW);
			this.Controls.Add(this.ROWLIST);
			this.Controls.Add(this.BN_SAVE);
			this.Controls.Add(this.BN_CANCEL);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewCInv";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Ny faktura";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		
		#region Constructor
		public NewCInv()
		{
			InitializeComponent();
		}
		#endregion
		
		#region Method
		/// <summary>
		/// A number box's value; a text that does not parse counts as 0.
		/// </summary>
		static Double Number(string text)
		{
			Double d;
			Double.TryParse(text, out d);
			return d;
		}
		#endregion
		
		#region eventHandlers
		void BN_ADDROW_Click(object sender, EventArgs e)
		{
			TextBox[] boxes = { ARTNR_BOX, BEN_BOX, BESTANT_BOX, LEVANT_BOX, PRIS_BOX };
			ListViewItem item = new ListViewItem(ARTNR_BOX.Text);
			item.SubItems.Add(BEN_BOX.Text);
			// Only the last three boxes (ordered, delivered, price) are numeric, so starting at 2
			// keeps article number and name as typed. For example, a delivered quantity of "x" is
			// listed as "0".
			for (int i = 2; i < boxes.Length; i++) {
				item.SubItems.Add(Number(boxes[i].Text).ToString());
			}
			ROWLIST.Items.Add(item);
			foreach (TextBox box in boxes) {
				box.Text = "";
			}
		}
		
		void BN_SAVE_Click(object sender, EventArgs e)
		{
			Int32 pData = Api.AdkCreateData((int) ktypes.KRECTYPE_CINVOICE);
			string str = KUNDNR_BOX.Text;
			Api.AdkSetStr(pData, (Int32) ktypes.SQL_CINV_KUNDNR, ref str);
			str = ERREF_BOX.Text;
			Api.AdkSetStr(pData, (Int32) ktypes.SQL_CINV_ERREF, ref str);
			// The row count has to be set before the loop, because AdkGetData only hands out row
			// handles for indexes below it.
			Api.AdkSetDouble(pData, (Int32) ktypes.CINV_ROW_COUNT, ROWLIST.Items.Count);
			Int32 rowAdress = 0;
			for (int i = 0; i < ROWLIST.Items.Count; i++) {
				ListViewItem.ListViewSubItemCollection row = ROWLIST.Items[i].SubItems;
				// Each pass puts a fresh handle to row i of pData into rowAdress, and the fields
				// below are written into that row.
				Api.AdkGetData(pData, (Int32) ktypes.CINV_ROW, i, ref rowAdress);
				str = row[0].Text;
				Api.AdkSetStr(rowAdress, (Int32) ktypes.SQL_CINVROW_ARTNR, ref str);
				str = row[1].Text;
				Api.AdkSetStr(rowAdress, (Int32) ktypes.SQL_CINVROW_BEN, ref str);
				Api.AdkSetDouble(rowAdress, (Int32) ktypes.SQL_CINVROW_BESTANT, Number(row[2].Text));
				Api.AdkSetDouble(rowAdress, (Int32) ktypes.SQL_CINVROW_LEVANT, Number(row[3].Text));
				Api.AdkSetDouble(rowAdress, (Int32) ktypes.SQL_CINVROW_PRIS, Number(row[4].Text));
			}
			Api.ADKERROR error = Api.AdkAdd(pData);
			// The handle is freed either way; a failed add leaves the dialog open for a correction.
			Api.AdkDeleteStruct(pData);
			if (error.lRc != 0) {
				// The error text is read into a buffer of 200 characters, so at most 199
				// characters come back.
				string s = new string(' ', 200);
				Int32 size = 0;
				Api.AdkGetErrorText(ref error, size, ref s, 200);
				MessageBox.Show(s);
				return;
			}
			DialogResult = DialogResult.OK;
		}
		#endregion
	}
}
