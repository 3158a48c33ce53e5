/*
 * Hosts the analysis tasks. Each AnalysisFunction added gets the form's shared AnalysisMaster and
 * a start button in the task panel, and running tasks appear as rows in the status grid. A timer
 * refreshes every task's running time, and a row's Stop link cancels that task. Closing the form
 * cancels all tasks and closes the result forms they created.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

namespace AdjacencyAnalysisModule
{
	public partial class AnalysisForm : Form
	{
		/// <summary>
		/// Must be set before either save button is clicked, since both handlers call it.
		/// </summary>
		public AdjacencyAnalysis Parent { get; set; }
		
		List<AnalysisFunction> functionList = new List<AnalysisFunction>();
		
		AnalysisMaster analysisMaster = new AnalysisMaster();

        List<InfoForm> infoForms = new List<InfoForm>();

		public AnalysisForm()
		{
			InitializeComponent();

			analysisMaster.Priority = ThreadPriority.Normal;
			
			// AnalysisFunction adds its status rows to this grid and reads RefreshProgress
			// whenever a task starts.
			analysisMaster.StatusGrid = dgvTask;
			analysisMaster.AnalysisForm = this;
            analysisMaster.RefreshProgress = true;
			
			dgvTask.CellContentClick += new DataGridViewCellEventHandler(dgvTask_CellContentClick);
			refreshTimer.Start();
		}

		void dgvTask_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// The Stop link cell's Tag holds the owning AnalysisFunction, set in StartTask.
			if (e.ColumnIndex == taskStop.Index)
			{
				AnalysisFunction af=dgvTask[e.ColumnIndex, e.RowIndex].Tag as AnalysisFunction;
				
				if (af != null)
				{
					af.StopTask();
				}
			}
		}

		void AnalysisForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			foreach (AnalysisFunction af in functionList)
			{
				af.StopTask();
			}
		    CloseInfoForms();
		}

		public void AddFunction(AnalysisFunction af)
		{
			functionList.Add(af);
			af.AnalysisMaster = analysisMaster;
			af.AddButton(flpTasks, 350, 32);
		}

		private void button2_Click(object sender, EventArgs e)
		{
		    CloseInfoForms();
		}

        /// <summary>
        /// Each task run creates its result form here, so Close all and form closing can reach it
        /// later.
        /// </summary>
        public InfoForm CreateInfoForm()
        {
            InfoForm infoForm = new InfoForm();
            infoForms.Add(infoForm);

            return infoForm;
        }

        public void CloseInfoForms()
        {
            foreach (InfoForm infoForm in infoForms)
            {
                if (infoForm != null)
                {
                    infoForm.Close();
                }
            }
        }

        private void btnSaveAdjMatrix_Click(object sender, EventArgs e)
        {
            Parent.SaveAdjacencyMatrix();
        }

        /// <summary>
        /// System.Windows.Forms.Timer ticks on the UI thread, so RefreshTime can write grid cells
        /// directly.
        /// </summary>
        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            foreach (AnalysisFunction af in functionList)
            {
                af.RefreshTime();
            }
        }

        private void cbRefreshProgress_CheckedChanged(object sender, EventArgs e)
        {
            analysisMaster.RefreshProgress = cbRefreshProgress.Checked;
        }

        private void btnSaveAdjMatrixMML_Click(object sender, EventArgs e)
        {
            Parent.SaveMMLAdjacencyMatrixAsk();
        }

        private delegate object ObjectRetTypeDelegate();
	}
}
