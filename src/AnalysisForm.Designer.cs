using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
namespace AdjacencyAnalysisModule
{
    partial class AnalysisForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.btnSaveAdjMatrix = new Button();
            this.cbDebug = new CheckBox();
            this.dgvTask = new System.Windows.Forms.DataGridView();
            this.taskName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskRunningTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskPercCompleted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskStop = new System.Windows.Forms.DataGridViewLinkColumn();
            this.flpTasks = new System.Windows.Forms.FlowLayoutPanel();
            this.button2 = new Button();
            this.refreshTimer = new Timer(this.components);
            this.cbRefreshProgress = new System.Windows.Forms.CheckBox();
            this.btnSaveAdjMatrixMML = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTask)).BeginInit();
            this.flpTasks.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSaveAdjMatrix
            // 
            this.btnSaveAdjMatrix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveAdjMatrix.Location = new System.Drawing.Point(3, 3);
            this.btnSaveAdjMatrix.Name = "btnSaveAdjMatrix";
            this.btnSaveAdjMatrix.Size = new System.Drawing.Size(350, 32);
            this.btnSaveAdjMatrix.TabIndex = 0;
            this.btnSaveAdjMatrix.Text = "Save the adjacency matrix in text file";
            this.btnSaveAdjMatrix.UseVisualStyleBackColor = true;
            this.btnSaveAdjMatrix.Click += new System.EventHandler(this.btnSaveAdjMatrix_Click);
            // 
            // cbDebug
            // 
            this.cbDebug.AutoSize = true;
            this.cbDebug.Location = new System.Drawing.Point(303, 7);
            this.cbDebug.Name = "cbDebug";
            this.cbDebug.Size = new System.Drawing.Size(58, 17);
            this.cbDebug.TabIndex = 1;
            this.cbDebug.Text = "Debug";
            this.cbDebug.UseVisualStyleBackColor = true;
            this.cbDebug.Visible = false;
            // 
            // dgvTask
            // 
            this.dgvTask.AllowUserToAddRows = false;
            this.dgvTask.AllowUserToDeleteRows = false;
            this.dgvTask.AllowUserToResizeRows = false;
            this.dgvTask.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvTask.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTask.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.taskName,
            this.taskRunningTime,
            this.taskPercCompleted,
            this.taskStop});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTask.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTask.GridColor = System.Drawing.SystemColors.ControlLight;
            this.dgvTask.Location = new System.Drawing.Point(0, 32);
            this.dgvTask.MultiSelect = false;
            this.dgvTask.Name = "dgvTask";
            this.dgvTask.ReadOnly = true;
            this.dgvTask.RowHeadersVisible = false;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.dgvTask.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTask.RowTemplate.Height = 20;
            this.dgvTask.ScrollBars = ScrollBars.Vertical;
            this.dgvTask.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTask.Size = new System.Drawing.Size(361, 98);
            this.dgvTask.TabIndex = 3;
            // 
            // taskName
            // 
            this.taskName.FillWeight = 150F;
            this.taskName.HeaderText = "Name";
            this.taskName.Name = "taskName";
            this.taskName.ReadOnly = true;
            // 
            // taskRunningTime
            // 
            this.taskRunningTime.FillWeight = 90F;
            this.taskRunningTime.HeaderText = "Running time";
            this.taskRunningTime.Name = "taskRunningTime";
            this.taskRunningTime.ReadOnly = true;
            // 
            // taskPercCompleted
            // 
            this.taskPercCompleted.FillWeight = 50F;
            this.taskPercCompleted.HeaderText = "Progress";
            this.taskPercCompleted.Name = "taskPercCompleted";
            this.taskPercCompleted.ReadOnly = true;
            // 
            // taskStop
            // 
            this.taskStop.FillWeight = 50F;
            this.taskStop.HeaderText = "";
            this.taskStop.Name = "taskStop";
            this.taskStop.ReadOnly = true;
            // 
            // flpTasks
            // 
            this.flpTasks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.flpTasks.Controls.Add(this.btnSaveAdjMatrix);
            this.flpTasks.Controls.Add(this.btnSaveAdjMatrixMML);
            this.flpTasks.Location = new System.Drawing.Point(12, 12);
            this.flpTasks.Name = "flpTasks";
            this.flpTasks.Size = new System.Drawing.Size(361, 235);
            this.flpTasks.TabIndex = 4;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(0, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "Close all";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 1000;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // cbRefreshProgress
            // 
            this.cbRefreshProgress.AutoSize = true;
            this.cbRefreshProgress.Checked = true;
            this.cbRefreshProgress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbRefreshProgress.Location = new System.Drawing.Point(172, 7);
            this.cbRefreshProgress.Name = "cbRefreshProgress";
            this.cbRefreshProgress.Size = new System.Drawing.Size(106, 17);
            this.cbRefreshProgress.TabIndex = 1;
            this.cbRefreshProgress.Text = "Refresh progress";
            this.cbRefreshProgress.UseVisualStyleBackColor = true;
            this.cbRefreshProgress.CheckedChanged += new System.EventHandler(this.cbRefreshProgress_CheckedChanged);
            // 
            // btnSaveAdjMatrixMML
            // 
            this.btnSaveAdjMatrixMML.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveAdjMatrixMML.Location = new System.Drawing.Point(3, 41);
            this.btnSaveAdjMatrixMML.Name = "btnSaveAdjMatrixMML";
            this.btnSaveAdjMatrixMML.Size = new System.Drawing.Size(350, 32);
            this.btnSaveAdjMatrixMML.TabIndex = 0;
            this.btnSaveAdjMatrixMML.Text = "Save the adjacency matrix in MathML";
            this.btnSaveAdjMatrixMML.UseVisualStyleBackColor = true;
            this.btnSaveAdjMatrixMML.Click += new System.EventHandler(this.btnSaveAdjMatrixMML_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.cbDebug);
            this.panel1.Controls.Add(this.cbRefreshProgress);
            this.panel1.Controls.Add(this.dgvTask);
            this.panel1.Location = new System.Drawing.Point(12, 253);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(361, 139);
            this.panel1.TabIndex = 6;
            // 
            // AnalysisForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(385, 404);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.flpTasks);
            this.Name = "AnalysisForm";
            this.Text = "Invariant analysis";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AnalysisForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTask)).EndInit();
            this.flpTasks.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Button btnSaveAdjMatrix;
        private CheckBox cbDebug;
        private DataGridView dgvTask;
        private FlowLayoutPanel flpTasks;
        private Button button2;
        private Timer refreshTimer;
        private DataGridViewTextBoxColumn taskName;
        private DataGridViewTextBoxColumn taskRunningTime;
        private DataGridViewTextBoxColumn taskPercCompleted;
        private DataGridViewLinkColumn taskStop;
        private CheckBox cbRefreshProgress;
        private Button btnSaveAdjMatrixMML;
        private Panel panel1;
    }
}
