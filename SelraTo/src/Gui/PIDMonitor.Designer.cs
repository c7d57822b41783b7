namespace SelraTo.Gui
{
   partial class PIDMonitor
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.buttonReset = new System.Windows.Forms.Button();
         this.buttonClose = new System.Windows.Forms.Button();
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.buttonGet = new System.Windows.Forms.Button();
         this.label3 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.textBoxKd = new System.Windows.Forms.TextBox();
         this.textBoxKi = new System.Windows.Forms.TextBox();
         this.textBoxKp = new System.Windows.Forms.TextBox();
         this.groupBox2 = new System.Windows.Forms.GroupBox();
         this.label4 = new System.Windows.Forms.Label();
         this.label5 = new System.Windows.Forms.Label();
         this.label6 = new System.Windows.Forms.Label();
         this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
         this.labelMaxTemp = new System.Windows.Forms.Label();
         this.labelMinTemp = new System.Windows.Forms.Label();
         this.label7 = new System.Windows.Forms.Label();
         this.label8 = new System.Windows.Forms.Label();
         this.label9 = new System.Windows.Forms.Label();
         this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
         this.buttonSaveImage = new System.Windows.Forms.Button();
         this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
         this.usGraph1 = new Graph.UsGraph();
         this.groupBox1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.usGraph1)).BeginInit();
         this.SuspendLayout();
         // 
         // buttonReset
         // 
         this.buttonReset.Location = new System.Drawing.Point(60, 418);
         this.buttonReset.Name = "buttonReset";
         this.buttonReset.Size = new System.Drawing.Size(75, 23);
         this.buttonReset.TabIndex = 1;
         this.buttonReset.Text = "Reset";
         this.buttonReset.UseVisualStyleBackColor = true;
         this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
         // 
         // buttonClose
         // 
         this.buttonClose.Location = new System.Drawing.Point(292, 418);
         this.buttonClose.Name = "buttonClose";
         this.buttonClose.Size = new System.Drawing.Size(75, 23);
         this.buttonClose.TabIndex = 2;
         this.buttonClose.Text = "Close";
         this.buttonClose.UseVisualStyleBackColor = true;
         this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
         // 
         // groupBox1
         // 
         this.groupBox1.Controls.Add(this.buttonGet);
         this.groupBox1.Controls.Add(this.label3);
         this.groupBox1.Controls.Add(this.label2);
         this.groupBox1.Controls.Add(this.label1);
         this.groupBox1.Controls.Add(this.textBoxKd);
         this.groupBox1.Controls.Add(this.textBoxKi);
         this.groupBox1.Controls.Add(this.textBoxKp);
         this.groupBox1.Location = new System.Drawing.Point(176, 285);
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.Size = new System.Drawing.Size(221, 127);
         this.groupBox1.TabIndex = 3;
         this.groupBox1.TabStop = false;
         this.groupBox1.Text = "PID constants";
         // 
         // buttonGet
         // 
         this.buttonGet.Location = new System.Drawing.Point(136, 36);
         this.buttonGet.Name = "buttonGet";
         this.buttonGet.Size = new System.Drawing.Size(68, 23);
         this.buttonGet.TabIndex = 7;
         this.buttonGet.Text = "Get";
         this.buttonGet.UseVisualStyleBackColor = true;
         this.buttonGet.Click += new System.EventHandler(this.buttonGet_Click);
         // 
         // label3
         // 
         this.label3.AutoSize = true;
         this.label3.Location = new System.Drawing.Point(15, 90);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(20, 13);
         this.label3.TabIndex = 5;
         this.label3.Text = "Kd";
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(15, 56);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(16, 13);
         this.label2.TabIndex = 4;
         this.label2.Text = "Ki";
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(15, 21);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(20, 13);
         this.label1.TabIndex = 3;
         this.label1.Text = "Kp";
         // 
         // textBoxKd
         // 
         this.textBoxKd.Location = new System.Drawing.Point(41, 87);
         this.textBoxKd.Name = "textBoxKd";
         this.textBoxKd.Size = new System.Drawing.Size(79, 20);
         this.textBoxKd.TabIndex = 2;
         this.textBoxKd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxKd_KeyPress);
         // 
         // textBoxKi
         // 
         this.textBoxKi.Location = new System.Drawing.Point(41, 53);
         this.textBoxKi.Name = "textBoxKi";
         this.textBoxKi.Size = new System.Drawing.Size(79, 20);
         this.textBoxKi.TabIndex = 1;
         this.textBoxKi.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxKi_KeyPress);
         // 
         // textBoxKp
         // 
         this.textBoxKp.Location = new System.Drawing.Point(41, 19);
         this.textBoxKp.Name = "textBoxKp";
         this.textBoxKp.Size = new System.Drawing.Size(79, 20);
         this.textBoxKp.TabIndex = 0;
         this.textBoxKp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxKp_KeyPress);
         // 
         // groupBox2
         // 
         this.groupBox2.Location = new System.Drawing.Point(37, 285);
         this.groupBox2.Name = "groupBox2";
         this.groupBox2.Size = new System.Drawing.Size(133, 127);
         this.groupBox2.TabIndex = 4;
         this.groupBox2.TabStop = false;
         this.groupBox2.Text = "TEC selection";
         // 
         // label4
         // 
         this.label4.AutoSize = true;
         this.label4.Location = new System.Drawing.Point(196, 255);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(47, 13);
         this.label4.TabIndex = 5;
         this.label4.Text = "10s/DIV";
         // 
         // label5
         // 
         this.label5.AutoSize = true;
         this.label5.Location = new System.Drawing.Point(34, 255);
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size(13, 13);
         this.label5.TabIndex = 6;
         this.label5.Text = "0";
         // 
         // label6
         // 
         this.label6.AutoSize = true;
         this.label6.Location = new System.Drawing.Point(372, 255);
         this.label6.Name = "label6";
         this.label6.Size = new System.Drawing.Size(25, 13);
         this.label6.TabIndex = 7;
         this.label6.Text = "120";
         // 
         // vScrollBar1
         // 
         this.vScrollBar1.LargeChange = 8;
         this.vScrollBar1.Location = new System.Drawing.Point(400, 12);
         this.vScrollBar1.Maximum = 70;
         this.vScrollBar1.Minimum = 8;
         this.vScrollBar1.Name = "vScrollBar1";
         this.vScrollBar1.Size = new System.Drawing.Size(17, 240);
         this.vScrollBar1.SmallChange = 2;
         this.vScrollBar1.TabIndex = 8;
         this.vScrollBar1.Value = 16;
         this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
         // 
         // labelMaxTemp
         // 
         this.labelMaxTemp.AutoSize = true;
         this.labelMaxTemp.ForeColor = System.Drawing.Color.Orange;
         this.labelMaxTemp.Location = new System.Drawing.Point(12, 12);
         this.labelMaxTemp.Name = "labelMaxTemp";
         this.labelMaxTemp.Size = new System.Drawing.Size(23, 13);
         this.labelMaxTemp.TabIndex = 9;
         this.labelMaxTemp.Text = "32°";
         // 
         // labelMinTemp
         // 
         this.labelMinTemp.AutoSize = true;
         this.labelMinTemp.ForeColor = System.Drawing.Color.Orange;
         this.labelMinTemp.Location = new System.Drawing.Point(12, 239);
         this.labelMinTemp.Name = "labelMinTemp";
         this.labelMinTemp.Size = new System.Drawing.Size(23, 13);
         this.labelMinTemp.TabIndex = 10;
         this.labelMinTemp.Text = "16°";
         // 
         // label7
         // 
         this.label7.AutoSize = true;
         this.label7.ForeColor = System.Drawing.Color.Olive;
         this.label7.Location = new System.Drawing.Point(10, 128);
         this.label7.Name = "label7";
         this.label7.Size = new System.Drawing.Size(21, 13);
         this.label7.TabIndex = 11;
         this.label7.Text = "0%";
         // 
         // label8
         // 
         this.label8.AutoSize = true;
         this.label8.ForeColor = System.Drawing.Color.Olive;
         this.label8.Location = new System.Drawing.Point(7, 188);
         this.label8.Name = "label8";
         this.label8.Size = new System.Drawing.Size(30, 13);
         this.label8.TabIndex = 12;
         this.label8.Text = "-50%";
         // 
         // label9
         // 
         this.label9.AutoSize = true;
         this.label9.ForeColor = System.Drawing.Color.Olive;
         this.label9.Location = new System.Drawing.Point(10, 68);
         this.label9.Name = "label9";
         this.label9.Size = new System.Drawing.Size(27, 13);
         this.label9.TabIndex = 13;
         this.label9.Text = "50%";
         // 
         // buttonSaveImage
         // 
         this.buttonSaveImage.Location = new System.Drawing.Point(176, 418);
         this.buttonSaveImage.Name = "buttonSaveImage";
         this.buttonSaveImage.Size = new System.Drawing.Size(75, 23);
         this.buttonSaveImage.TabIndex = 14;
         this.buttonSaveImage.Text = "Save Image";
         this.buttonSaveImage.UseVisualStyleBackColor = true;
         this.buttonSaveImage.Click += new System.EventHandler(this.buttonSaveImage_Click);
         // 
         // saveFileDialog1
         // 
         this.saveFileDialog1.DefaultExt = "png";
         this.saveFileDialog1.Filter = "Png Image|*.png|Jpeg Image|*.jpg|Gif Image|*.gif|Bitmap Image|*.bmp";
         this.saveFileDialog1.Title = "Save an Image File";
         // 
         // usGraph1
         // 
         this.usGraph1.BackColor = System.Drawing.Color.Black;
         this.usGraph1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.usGraph1.GridColor = System.Drawing.Color.Gray;
         this.usGraph1.Location = new System.Drawing.Point(37, 12);
         this.usGraph1.Name = "usGraph1";
         this.usGraph1.Size = new System.Drawing.Size(360, 240);
         this.usGraph1.Style = Graph.UsGraph.GridStyle.Dotted;
         this.usGraph1.TabIndex = 0;
         this.usGraph1.TabStop = false;
         this.usGraph1.XMax = 120F;
         this.usGraph1.XMin = 0F;
         this.usGraph1.XTick = 10F;
         this.usGraph1.YMax = 32F;
         this.usGraph1.YMin = 16F;
         this.usGraph1.YTick = 2F;
         // 
         // PIDMonitor
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(427, 451);
         this.Controls.Add(this.buttonSaveImage);
         this.Controls.Add(this.label9);
         this.Controls.Add(this.label8);
         this.Controls.Add(this.label7);
         this.Controls.Add(this.labelMinTemp);
         this.Controls.Add(this.labelMaxTemp);
         this.Controls.Add(this.vScrollBar1);
         this.Controls.Add(this.label6);
         this.Controls.Add(this.label5);
         this.Controls.Add(this.label4);
         this.Controls.Add(this.groupBox2);
         this.Controls.Add(this.groupBox1);
         this.Controls.Add(this.buttonClose);
         this.Controls.Add(this.buttonReset);
         this.Controls.Add(this.usGraph1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.Name = "PIDMonitor";
         this.Text = "PID Monitor";
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PIDMonitor_FormClosing);
         this.Paint += new System.Windows.Forms.PaintEventHandler(this.PIDMonitor_Paint);
         this.groupBox1.ResumeLayout(false);
         this.groupBox1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.usGraph1)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion

      private Graph.UsGraph usGraph1;
      private System.Windows.Forms.Button buttonReset;
      private System.Windows.Forms.Button buttonClose;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.GroupBox groupBox2;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.TextBox textBoxKd;
      private System.Windows.Forms.TextBox textBoxKi;
      private System.Windows.Forms.TextBox textBoxKp;
      private System.Windows.Forms.Button buttonGet;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.Label label6;
      private System.Windows.Forms.VScrollBar vScrollBar1;
      private System.Windows.Forms.Label labelMaxTemp;
      private System.Windows.Forms.Label labelMinTemp;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.Label label8;
      private System.Windows.Forms.Label label9;
      private System.Windows.Forms.ToolTip toolTip1;
      private System.Windows.Forms.Button buttonSaveImage;
      private System.Windows.Forms.SaveFileDialog saveFileDialog1;
   }
}
