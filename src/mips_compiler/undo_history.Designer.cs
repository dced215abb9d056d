using mips_compiler.controls;

namespace mips_compiler
{
    partial class undo_history
    {
        

        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private NonSelectableButton nonSelectableButton1;
        private NonSelectableButton nonSelectableButton2;
        public System.Windows.Forms.ListBox listBox1;
        
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.nonSelectableButton2 = new mips_compiler.controls.NonSelectableButton();
            this.nonSelectableButton1 = new mips_compiler.controls.NonSelectableButton();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.CausesValidation = false;
            this.listBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(12, 12);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(137, 238);
            this.listBox1.TabIndex = 0;
            this.listBox1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox1_DrawItem);

            this.listBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBox1_KeyDown);
            // 
            // nonSelectableButton2
            // 
            this.nonSelectableButton2.Location = new System.Drawing.Point(27, 213);
            this.nonSelectableButton2.Name = "nonSelectableButton2";
            this.nonSelectableButton2.Size = new System.Drawing.Size(75, 23);
            this.nonSelectableButton2.TabIndex = 2;
            this.nonSelectableButton2.Text = "nonSelectableButton2";
            this.nonSelectableButton2.UseVisualStyleBackColor = true;
            this.nonSelectableButton2.Visible = false;
            this.nonSelectableButton2.Click += new System.EventHandler(this.nonSelectableButton2_Click);
            // 
            // nonSelectableButton1
            // 
            this.nonSelectableButton1.Location = new System.Drawing.Point(63, 158);
            this.nonSelectableButton1.Name = "nonSelectableButton1";
            this.nonSelectableButton1.Size = new System.Drawing.Size(75, 23);
            this.nonSelectableButton1.TabIndex = 1;
            this.nonSelectableButton1.Text = "nonSelectableButton1";
            this.nonSelectableButton1.UseVisualStyleBackColor = true;
            this.nonSelectableButton1.Visible = false;
            this.nonSelectableButton1.Click += new System.EventHandler(this.nonSelectableButton1_Click);
            // 
            // undo_history
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(159, 261);
            this.Controls.Add(this.nonSelectableButton2);
            this.Controls.Add(this.nonSelectableButton1);
            this.Controls.Add(this.listBox1);
            this.Enabled = false;
            this.Name = "undo_history";
            this.Text = "undo_history";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
