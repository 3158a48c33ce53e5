namespace AdjacencyAnalysisModule
{
    partial class ShowInvariants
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
            this.btnShow = new System.Windows.Forms.Button();
            this.cbInvariants = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btnShow
            // 
            this.btnShow.Location = new System.Drawing.Point(285, 12);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(75, 23);
            this.btnShow.TabIndex = 0;
            this.btnShow.Text = "Show";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // cbInvariants
            // 
            this.cbInvariants.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInvariants.FormattingEnabled = true;
            this.cbInvariants.Location = new System.Drawing.Point(13, 13);
            this.cbInvariants.Name = "cbInvariants";
            this.cbInvariants.Size = new System.Drawing.Size(266, 21);
            this.cbInvariants.TabIndex = 1;
            this.cbInvariants.SelectedIndexChanged += new System.EventHandler(this.cbInvariants_SelectedIndexChanged);
            // 
            // ShowInvariants
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 54);
            this.Controls.Add(this.cbInvariants);
            this.Controls.Add(this.btnShow);
            this.Name = "ShowInvariants";
            this.Text = "Show invariants on the net";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShowInvariants_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.ComboBox cbInvariants;
    }
}
