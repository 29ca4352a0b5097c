/*
 * A modal dialog for the two folders a company is opened with. OK copies both boxes into psys and
 * pftg and closes with OK. Avbryt or Escape closes with Cancel and leaves both fields unset, so a
 * caller must check DialogResult before reading them.
 */
#region Using directives

using System;
using System.Windows.Forms;

#endregion

namespace DemoApiCSharp
{
	/// <summary>
	/// Asks for the accounting system's folder and the company's folder; OK hands them on in
	/// psys and pftg.
	/// </summary>
	public class PathSettings : System.Windows.Forms.Form
	{
		#region Designer
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox PSYS_BOX;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox PFTG_BOX;
		private System.Windows.Forms.Button BN_OK;
		private System.Windows.Forms.Button BN_CANCEL;
		
		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.PSYS_BOX = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.PFTG_BOX = new System.Windows.Forms.TextBox();
			this.BN_OK = new System.Windows.Forms.Button();
			this.BN_CANCEL = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(75, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Systemkatalog";
			// 
			// PSYS_BOX
			// 
			this.PSYS_BOX.Location = new System.Drawing.Point(12, 25);
			this.PSYS_BOX.Name = "PSYS_BOX";
			this.PSYS_BOX.Size = new System.Drawing.Size(360, 20);
			this.PSYS_BOX.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 53);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Företagskatalog";
			// 
			// PFTG_BOX
			// 
			this.PFTG_BOX.Location = new System.Drawing.Point(12, 69);
			this.PFTG_BOX.Name = "PFTG_BOX";
			this.PFTG_BOX.Size = new System.Drawing.Size(360, 20);
			this.PFTG_BOX.TabIndex = 3;
			// 
			// BN_OK
			// 
			this.BN_OK.Location = new System.Drawing.Point(216, 101);
			this.BN_OK.Name = "BN_OK";
			this.BN_OK.Size = new System.Drawing.Size(75, 23);
			this.BN_OK.TabIndex = 4;
			this.BN_OK.Text = "OK";
			this.BN_OK.UseVisualStyleBackColor = true;
			this.BN_OK.Click += new System.EventHandler(this.BN_OK_Click);
			// 
			// BN_CANCEL
			// 
			this.BN_CANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BN_CANCEL.Location = new System.Drawing.Point(297, 101);
			this.BN_CANCEL.Name = "BN_CANCEL";
			this.BN_CANCEL.Size = new System.Drawing.Size(75, 23);
			this.BN_CANCEL.TabIndex = 5;
			this.BN_CANCEL.Text = "Avbryt";
			this.BN_CANCEL.UseVisualStyleBackColor = true;
			// 
			// PathSettings
			// 
			this.AcceptButton = this.BN_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.BN_CANCEL;
			this.ClientSize = new System.Drawing.Size(384, 136);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.PSYS_BOX);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.PFTG_BOX);
			this.Controls.Add(this.BN_OK);
			this.Controls.Add(this.BN_CANCEL);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PathSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Öppna företag";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		/// <summary>
		/// The accounting system's folder, set by OK.
		/// </summary>
		public string psys;
		/// <summary>
		/// The company's folder, set by OK.
		/// </summary>
		public string pftg;
		
		#region Constructor
		public PathSettings()
		{
			InitializeComponent();
		}
		#endregion
		
		#region eventHandlers
		void BN_OK_Click(object sender, EventArgs e)
		{
			psys = PSYS_BOX.Text;
			pftg = PFTG_BOX.Text;
			DialogResult = DialogResult.OK;
		}
		#endregion
	}
}
