/*
 * Shows a fixed-size dialog that lists each command's name in bold blue Courier, padded to a
 * shared column, followed by its info text. The list is rebuilt from the collection given to the
 * constructor whenever LoggedIn is set or AuthChg is called. Commands flagged SecretHelp appear
 * only while logged in. Closing the dialog hides it rather than disposing it, so the same instance
 * can be shown again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using SelraTo.Laser;

namespace SelraTo.Gui
{
	public class LogCliHelp : Form
	{
		private System.ComponentModel.IContainer components;
		private GroupBox groupBox1;
		private Button buttonClose;
		private RichTextBox richTextBoxCliHelp;
		private bool loggedIn;
		private ICollection<CommandInfo> _commands;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.richTextBoxCliHelp = new System.Windows.Forms.RichTextBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.richTextBoxCliHelp);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(329, 279);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Valid Commands";
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(139, 306);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 1;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// richTextBoxCliHelp
			// 
			this.richTextBoxCliHelp.BackColor = System.Drawing.SystemColors.Control;
			this.richTextBoxCliHelp.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBoxCliHelp.Location = new System.Drawing.Point(6, 19);
			this.richTextBoxCliHelp.Name = "richTextBoxCliHelp";
			this.richTextBoxCliHelp.ReadOnly = true;
			this.richTextBoxCliHelp.Size = new System.Drawing.Size(317, 254);
			this.richTextBoxCliHelp.TabIndex = 0;
			this.richTextBoxCliHelp.Text = "";
			// 
			// LogCliHelp
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(353, 341);
			this.ControlBox = false;
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "LogCliHelp";
			this.Text = "Log Command Line Help";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogCliHelp_FormClosing);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		public bool LoggedIn
		{
			set
			{
				loggedIn = value;
				FillHelpList();
			}
		}

		public LogCliHelp(bool loggedin, ICollection<CommandInfo> commands)
		{
			InitializeComponent();
			loggedIn = loggedin;
			_commands = commands;
			FillHelpList();
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			this.Hide();
		}

		private void LogCliHelp_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only a user close is cancelled; other close reasons still proceed after the form
			// hides.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
			}
			this.Hide();
		}

		private void FillHelpList()
		{

			richTextBoxCliHelp.Clear();
			int maxlen = 0;
			int tmplen;
			foreach (CommandInfo ci in _commands)
			{
				tmplen = ci.Name.Length;
				if (tmplen > maxlen)
				{
					maxlen = tmplen;
				}
			}
			// The column is two wider than the longest name. For example, a longest name of 8
			// gives maxlen 10, so "help" gets 6 spaces. Padding is cut from a fixed run of spaces,
			// so maxlen must not exceed that run's length.
			maxlen = maxlen + 2;
			Font savedFont;
			Color savedColor;
			Font bold = new Font("Courier New", 10, FontStyle.Bold);
			foreach (CommandInfo ci in _commands)
			{
				// This reduces to "loggedIn or not SecretHelp".
				if ((loggedIn == false && ci.SecretHelp == false) || loggedIn == true)
				{
					// The current selection format is saved, and restored after the name, so the
					// info text keeps the box's normal font and colour.
					savedFont = richTextBoxCliHelp.SelectionFont;
					savedColor = richTextBoxCliHelp.SelectionColor;
					richTextBoxCliHelp.SelectionFont = bold;
					richTextBoxCliHelp.SelectionColor = Color.Blue;
					string s = ci.Name;
					int l = s.Length;
					s = s + "                                ".Substring(0, maxlen - l);
					richTextBoxCliHelp.AppendText(s);
					richTextBoxCliHelp.SelectionFont = savedFont;
					richTextBoxCliHelp.SelectionColor = savedColor;
					richTextBoxCliHelp.AppendText(ci.Info + "\r");
				}
			}
			richTextBoxCliHelp.Find("?");
			richTextBoxCliHelp.DeselectAll();
		}

		public void AuthChg()
		{
			FillHelpList();
		}
	}
}
