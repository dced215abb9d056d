namespace mips_compiler
{
    partial class svg_data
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(svg_data));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.help_2 = new System.Windows.Forms.PictureBox();
            this.help_4 = new System.Windows.Forms.PictureBox();
            this.help_6 = new System.Windows.Forms.PictureBox();
            this.help_7 = new System.Windows.Forms.PictureBox();
            this.help_10 = new System.Windows.Forms.PictureBox();
            this.help_13 = new System.Windows.Forms.PictureBox();
            this.nonSelectableButton1 = new mips_compiler.controls.NonSelectableButton();
            ((System.ComponentModel.ISupportInitialize)(this.help_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.help_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.help_6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.help_7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.help_10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.help_13)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Margin = new System.Windows.Forms.Padding(0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(114, 20);
            this.textBox1.TabIndex = 0;
            this.textBox1.Visible = false;
            // 
            // help_2
            // 
            this.help_2.BackColor = System.Drawing.Color.Transparent;
            this.help_2.Image = ((System.Drawing.Image)(resources.GetObject("help_2.Image")));
            this.help_2.Location = new System.Drawing.Point(629, 46);
            this.help_2.Name = "help_2";
            this.help_2.Size = new System.Drawing.Size(10, 10);
            this.help_2.TabIndex = 12;
            this.help_2.TabStop = false;
            this.help_2.Visible = false;
            // 
            // help_4
            // 
            this.help_4.BackColor = System.Drawing.Color.Transparent;
            this.help_4.Image = ((System.Drawing.Image)(resources.GetObject("help_4.Image")));
            this.help_4.Location = new System.Drawing.Point(196, 46);
            this.help_4.Name = "help_4";
            this.help_4.Size = new System.Drawing.Size(10, 10);
            this.help_4.TabIndex = 13;
            this.help_4.TabStop = false;
            this.help_4.Visible = false;
            // 
            // help_6
            // 
            this.help_6.BackColor = System.Drawing.Color.Transparent;
            this.help_6.Image = ((System.Drawing.Image)(resources.GetObject("help_6.Image")));
            this.help_6.Location = new System.Drawing.Point(398, 193);
            this.help_6.Name = "help_6";
            this.help_6.Size = new System.Drawing.Size(10, 10);
            this.help_6.TabIndex = 14;
            this.help_6.TabStop = false;
            this.help_6.Visible = false;
            // 
            // help_7
            // 
            this.help_7.BackColor = System.Drawing.Color.Transparent;
            this.help_7.Image = ((System.Drawing.Image)(resources.GetObject("help_7.Image")));
            this.help_7.Location = new System.Drawing.Point(672, 193);
            this.help_7.Name = "help_7";
            this.help_7.Size = new System.Drawing.Size(10, 10);
            this.help_7.TabIndex = 15;
            this.help_7.TabStop = false;
            this.help_7.Visible = false;
            // 
            // help_10
            // 
            this.help_10.BackColor = System.Drawing.Color.Transparent;
            this.help_10.Image = ((System.Drawing.Image)(resources.GetObject("help_10.Image")));
            this.help_10.Location = new System.Drawing.Point(142, 348);
            this.help_10.Name = "help_10";
            this.help_10.Size = new System.Drawing.Size(10, 10);
            this.help_10.TabIndex = 16;
            this.help_10.TabStop = false;
            this.help_10.Visible = false;
            // 
            // help_13
            // 
            this.help_13.BackColor = System.Drawing.Color.Transparent;
            this.help_13.Image = ((System.Drawing.Image)(resources.GetObject("help_13.Image")));
            this.help_13.Location = new System.Drawing.Point(521, 285);
            this.help_13.Name = "help_13";
            this.help_13.Size = new System.Drawing.Size(10, 10);
            this.help_13.TabIndex = 17;
            this.help_13.TabStop = false;
            this.help_13.Visible = false;
            // 
            // nonSelectableButton1
            // 
            this.nonSelectableButton1.Location = new System.Drawing.Point(0, 46);
            this.nonSelectableButton1.Name = "nonSelectableButton1";
            this.nonSelectableButton1.Size = new System.Drawing.Size(75, 23);
            this.nonSelectableButton1.TabIndex = 18;
            this.nonSelectableButton1.Text = "nonSelectableButton1";
            this.nonSelectableButton1.UseVisualStyleBackColor = true;
            this.nonSelectableButton1.Visible = false;
            this.nonSelectableButton1.Click += new System.EventHandler(this.nonSelectableButton1_Click);
            // 
            // svg_data
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.nonSelectableButton1);
            this.Controls.Add(this.help_13);
            this.Controls.Add(this.help_10);
            this.Controls.Add(this.help_7);
            this.Controls.Add(this.help_6);
            this.Controls.Add(this.help_4);
            this.Controls.Add(this.help_2);
            this.Controls.Add(this.textBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "svg_data";
            this.Text = "svg_data";
            this.Load += new System.EventHandler(this.svg_data_Load);
            ((System.ComponentModel.ISupportInitialize)(this.help_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.help_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.help_6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.help_7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.help_10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.help_13)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.PictureBox help_2;
        private System.Windows.Forms.PictureBox help_4;
        private System.Windows.Forms.PictureBox help_6;
        private System.Windows.Forms.PictureBox help_7;
        private System.Windows.Forms.PictureBox help_10;
        private System.Windows.Forms.PictureBox help_13;
        private controls.NonSelectableButton nonSelectableButton1;
    }
}
