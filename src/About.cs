/*
 * A fixed-size About dialog whose second label shows the variant text given to the constructor; OK
 * is both the accept and the cancel button, so Enter and Escape both close it.
 */
#region Using directives

using System;
using System.Windows.Forms;

#endregion

namespace DemoApiCSharp
{
	/// <summary>
	/// Shows the program's name and the accounting system's variant text it is given.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		#region Designer
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label VARIANT_LABEL;
		private System.Windows.Forms.Button BN_OK;
		
		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.VARIANT_LABEL = new System.Windows.Forms.Label();
			this.BN_OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(105, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "DemoProjekt";
			// 
			// VARIANT_LABEL
			// 
			this.VARIANT_LABEL.Location = new System.Drawing.Point(12, 40);
			this.VARIANT_LABEL.Name = "VARIANT_LABEL";
			this.VARIANT_LABEL.Size = new System.Drawing.Size(320, 20);
			this.VARIANT_LABEL.TabIndex = 1;
			// 
			// BN_OK
			// 
			this.BN_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BN_OK.Location = new System.Drawing.Point(257, 70);
			this.BN_OK.Name = "BN_OK";
			this.BN_OK.Size = new System.Drawing.Size(75, 23);
			this.BN_OK.TabIndex = 2;
			this.BN_OK.Text = "OK";
			this.BN_OK.UseVisualStyleBackColor = true;
			// 
			// About
			// 
			this.AcceptButton = this.BN_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.BN_OK;
			this.ClientSize = new System.Drawing.Size(344, 105);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.VARIANT_LABEL);
			this.Controls.Add(this.BN_OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		
		#region Constructor
		public About(string variant)
		{
			InitializeComponent();
			VARIANT_LABEL.Text = variant;
		}
		#endregion
	}
}
