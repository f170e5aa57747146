/*
 * Shows a fixed-size About dialog with two tabs: the first has a splash image, the version,
 * warranty text and a link, and the second has credits. The constructor sets the image and appends
 * the version only after InitializeComponent has created the labels.
 */
using System;
using System.Windows.Forms;

namespace Nortemex
{
	public class AboutForm : Form
	{
		private System.ComponentModel.IContainer components;
		private Label labelAntlrCredits;
		private Label labelAntlr;
		private Label labelSplash;
		private Panel panelMain;
		private Label labelNetFrontendCredits;
		private Label labelL9CutCredits;
		private Label labelL9Cut;
		private Label labelLevel9Credits3;
		private Label labelLevel9Credits2;
		private Label labelLevel9Credits1;
		private Label labelNortemex;
		private Label labelNetFrontend;
		private TabPage tabPageCredits;
		private Label labelVersion;
		private TextBox textBoxWarranty;
		private LinkLabel labelLink;
		private TabPage tabPageNortemex;
		private TabControl tabControl;

		public AboutForm()
		{
			InitializeComponent();

			labelSplash.Image = Images.Get(Images.Stock.Splash_300x93);

			// Appends to the designer text, giving "Version 0.9.6", and the same version to the
			// credits label below.
			labelVersion.Text += " " + Config.PROGRAM_VERSION;
			labelNetFrontend.Text += " " + Config.PROGRAM_VERSION;
		}

		/// <summary>
		/// Launches the link label's own text. Any launch failure is swallowed, so a failed click
		/// does nothing.
		/// </summary>
		private void LabelLinkLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start(labelLink.Text);
			}
			catch (Exception)
			{
				// nothing happens
			}
		}

		/// <summary>
		/// Frees the designer container only on explicit disposal, not from a finalizer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds, nests and positions the controls with layout suspended, then resumes layout once
		/// at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageNortemex = new System.Windows.Forms.TabPage();
			this.labelSplash = new System.Windows.Forms.Label();
			this.labelLink = new System.Windows.Forms.LinkLabel();
			this.textBoxWarranty = new System.Windows.Forms.TextBox();
			this.labelVersion = new System.Windows.Forms.Label();
			this.tabPageCredits = new System.Windows.Forms.TabPage();
			this.labelAntlr = new System.Windows.Forms.Label();
			this.labelAntlrCredits = new System.Windows.Forms.Label();
			this.labelNetFrontend = new System.Windows.Forms.Label();
			this.labelNortemex = new System.Windows.Forms.Label();
			this.labelLevel9Credits1 = new System.Windows.Forms.Label();
			this.labelLevel9Credits2 = new System.Windows.Forms.Label();
			this.labelLevel9Credits3 = new System.Windows.Forms.Label();
			this.labelL9Cut = new System.Windows.Forms.Label();
			this.labelL9CutCredits = new System.Windows.Forms.Label();
			this.labelNetFrontendCredits = new System.Windows.Forms.Label();
			this.panelMain = new System.Windows.Forms.Panel();
			this.tabControl.SuspendLayout();
			this.tabPageNortemex.SuspendLayout();
			this.tabPageCredits.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageNortemex);
			this.tabControl.Controls.Add(this.tabPageCredits);
			this.tabControl.Location = new System.Drawing.Point(4, 4);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(328, 287);
			this.tabControl.TabIndex = 13;
			// 
			// tabPageNortemex
			// 
			this.tabPageNortemex.Controls.Add(this.labelSplash);
			this.tabPageNortemex.Controls.Add(this.labelLink);
			this.tabPageNortemex.Controls.Add(this.textBoxWarranty);
			this.tabPageNortemex.Controls.Add(this.labelVersion);
			this.tabPageNortemex.Location = new System.Drawing.Point(4, 22);
			this.tabPageNortemex.Name = "tabPageNortemex";
			this.tabPageNortemex.Size = new System.Drawing.Size(320, 261);
			this.tabPageNortemex.TabIndex = 0;
			this.tabPageNortemex.Text = "Nortemex.Net";
			// 
			// labelSplash
			// 
			this.labelSplash.Location = new System.Drawing.Point(8, 6);
			this.labelSplash.Name = "labelSplash";
			this.labelSplash.Size = new System.Drawing.Size(304, 102);
			this.labelSplash.TabIndex = 14;
			// 
			// labelLink
			// 
			this.labelLink.Location = new System.Drawing.Point(92, 204);
			this.labelLink.Name = "labelLink";
			this.labelLink.Size = new System.Drawing.Size(131, 18);
			this.labelLink.TabIndex = 13;
			this.labelLink.TabStop = true;
			this.labelLink.Text = "http://www.braretix.example";
			this.labelLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LabelLinkLinkClicked);
			// 
			// textBoxWarranty
			// 
			this.textBoxWarranty.BackColor = System.Drawing.SystemColors.Control;
			this.textBoxWarranty.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxWarranty.Location = new System.Drawing.Point(12, 144);
			this.textBoxWarranty.Multiline = true;
			this.textBoxWarranty.Name = "textBoxWarranty";
			this.textBoxWarranty.ReadOnly = true;
			this.textBoxWarranty.Size = new System.Drawing.Size(296, 60);
			this.textBoxWarranty.TabIndex = 12;
			this.textBoxWarranty.Text = "Nortemex.Net comes with ABSOLUTELY NO WARRANTY. This is free software, and you are " +
                "welcome to redistribute it under certain conditions; see the GNU General Public" +
                " License for more details.";
			// 
			// labelVersion
			// 
			this.labelVersion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelVersion.Location = new System.Drawing.Point(24, 112);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(266, 24);
			this.labelVersion.TabIndex = 11;
			this.labelVersion.Text = "Version";
			this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabPageCredits
			// 
			this.tabPageCredits.Controls.Add(this.labelAntlr);
			this.tabPageCredits.Controls.Add(this.labelAntlrCredits);
			this.tabPageCredits.Controls.Add(this.labelNetFrontend);
			this.tabPageCredits.Controls.Add(this.labelNortemex);
			this.tabPageCredits.Controls.Add(this.labelLevel9Credits1);
			this.tabPageCredits.Controls.Add(this.labelLevel9Credits2);
			this.tabPageCredits.Controls.Add(this.labelLevel9Credits3);
			this.tabPageCredits.Controls.Add(this.labelL9Cut);
			this.tabPageCredits.Controls.Add(this.labelL9CutCredits);
			this.tabPageCredits.Controls.Add(this.labelNetFrontendCredits);
			this.tabPageCredits.Location = new System.Drawing.Point(4, 22);
			this.tabPageCredits.Name = "tabPageCredits";
			this.tabPageCredits.Size = new System.Drawing.Size(320, 261);
			this.tabPageCredits.TabIndex = 1;
			this.tabPageCredits.Text = "Credits";
			// 
			// labelAntlr
			// 
			this.labelAntlr.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelAntlr.Location = new System.Drawing.Point(4, 157);
			this.labelAntlr.Name = "labelAntlr";
			this.labelAntlr.Size = new System.Drawing.Size(216, 16);
			this.labelAntlr.TabIndex = 16;
			this.labelAntlr.Text = "ANTLR Parser Generator 3.1.3";
			// 
			// labelAntlrCredits
			// 
			this.labelAntlrCredits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelAntlrCredits.Location = new System.Drawing.Point(4, 176);
			this.labelAntlrCredits.Name = "labelAntlrCredits";
			this.labelAntlrCredits.Size = new System.Drawing.Size(296, 16);
			this.labelAntlrCredits.TabIndex = 17;
			this.labelAntlrCredits.Text = "Copyright  © Roger Blake and others";
			// 
			// labelNetFrontend
			// 
			this.labelNetFrontend.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelNetFrontend.Location = new System.Drawing.Point(82, 211);
			this.labelNetFrontend.Name = "labelNetFrontend";
			this.labelNetFrontend.Size = new System.Drawing.Size(234, 15);
			this.labelNetFrontend.TabIndex = 11;
			this.labelNetFrontend.Text = "Nortemex.Net Version";
			this.labelNetFrontend.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelNortemex
			// 
			this.labelNortemex.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelNortemex.Location = new System.Drawing.Point(4, 8);
			this.labelNortemex.Name = "labelNortemex";
			this.labelNortemex.Size = new System.Drawing.Size(216, 18);
			this.labelNortemex.TabIndex = 1;
			this.labelNortemex.Text = "Level 9 Interpreter Version 5.1";
			// 
			// labelLevel9Credits1
			// 
			this.labelLevel9Credits1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelLevel9Credits1.Location = new System.Drawing.Point(4, 28);
			this.labelLevel9Credits1.Name = "labelLevel9Credits1";
			this.labelLevel9Credits1.Size = new System.Drawing.Size(296, 15);
			this.labelLevel9Credits1.TabIndex = 2;
			this.labelLevel9Credits1.Text = "Copyright © 1996-2011 Martin Hale and contributors.";
			// 
			// labelLevel9Credits2
			// 
			this.labelLevel9Credits2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelLevel9Credits2.Location = new System.Drawing.Point(4, 45);
			this.labelLevel9Credits2.Name = "labelLevel9Credits2";
			this.labelLevel9Credits2.Size = new System.Drawing.Size(296, 15);
			this.labelLevel9Credits2.TabIndex = 3;
			this.labelLevel9Credits2.Text = "Contributions from Peter Lang, Colin Marsh";
			// 
			// labelLevel9Credits3
			// 
			this.labelLevel9Credits3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelLevel9Credits3.Location = new System.Drawing.Point(4, 62);
			this.labelLevel9Credits3.Name = "labelLevel9Credits3";
			this.labelLevel9Credits3.Size = new System.Drawing.Size(296, 16);
			this.labelLevel9Credits3.TabIndex = 4;
			this.labelLevel9Credits3.Text = "Owen Fisk, Karl Weber and Obvenor Brasarex";
			// 
			// labelL9Cut
			// 
			this.labelL9Cut.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelL9Cut.Location = new System.Drawing.Point(172, 100);
			this.labelL9Cut.Name = "labelL9Cut";
			this.labelL9Cut.Size = new System.Drawing.Size(144, 16);
			this.labelL9Cut.TabIndex = 9;
			this.labelL9Cut.Text = "L9Cut Version 3.13";
			this.labelL9Cut.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelL9CutCredits
			// 
			this.labelL9CutCredits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelL9CutCredits.Location = new System.Drawing.Point(20, 121);
			this.labelL9CutCredits.Name = "labelL9CutCredits";
			this.labelL9CutCredits.Size = new System.Drawing.Size(296, 15);
			this.labelL9CutCredits.TabIndex = 10;
			this.labelL9CutCredits.Text = "Copyleft 1996 - 2002 by Neil Ross";
			this.labelL9CutCredits.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelNetFrontendCredits
			// 
			this.labelNetFrontendCredits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelNetFrontendCredits.Location = new System.Drawing.Point(20, 231);
			this.labelNetFrontendCredits.Name = "labelNetFrontendCredits";
			this.labelNetFrontendCredits.Size = new System.Drawing.Size(296, 16);
			this.labelNetFrontendCredits.TabIndex = 12;
			this.labelNetFrontendCredits.Text = "Copyright © 2004 - 2011 Obvenor Brasarex";
			this.labelNetFrontendCredits.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// panelMain
			// 
			this.panelMain.BackColor = System.Drawing.Color.Transparent;
			this.panelMain.Controls.Add(this.tabControl);
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMain.Location = new System.Drawing.Point(0, 0);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(336, 294);
			this.panelMain.TabIndex = 2;
			// 
			// AboutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(336, 294);
			this.Controls.Add(this.panelMain);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.tabControl.ResumeLayout(false);
			this.tabPageNortemex.ResumeLayout(false);
			this.tabPageNortemex.PerformLayout();
			this.tabPageCredits.ResumeLayout(false);
			this.panelMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
