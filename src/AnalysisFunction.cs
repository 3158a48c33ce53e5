/*
 * Runs one analysis function on a BackgroundWorker and mirrors its state in the UI. AddButton
 * places a start button. StartTask adds a status row with name, elapsed time, progress and a Stop
 * link, creates the result InfoForm and starts the worker. The worker calls the function with that
 * form and, when progress refreshing is on, a messenger. On completion the row is removed and
 * either the form is shown or the error is reported. AnalysisMaster must be set first, as
 * AnalysisForm.AddFunction does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace AdjacencyAnalysisModule
{
	public class AnalysisFunction
	{
		public delegate bool BoolFunction(InfoForm infoForm, AnalysisTaskMessenger messenger);

		private string name;
		private string buttontext;
		private Button button;
		private BackgroundWorker bgw;
		private bool running;
		/// <summary>
		/// Setting it disables the button during a run and stamps the start time that RefreshTime
		/// measures from.
		/// </summary>
		private bool Running
		{
			get
			{
				return running;
			}
			set
			{
				running = value;
				if (button != null)
				{
					button.Enabled = !running;
				}
				if (running)
				{
					startTime = DateTime.Now;
				}
			}
		}
		private DateTime startTime;
		
		public AnalysisMaster AnalysisMaster { get; set; }
		
		private BoolFunction boolFunction;
		
		private DataGridViewRow dgvRow;
        private InfoForm lastInfoForm;

		public AnalysisFunction(string name, string buttontext, BoolFunction boolFunction)
		{
			this.name=name;
			this.buttontext=buttontext;
			this.boolFunction = boolFunction;
		}

		internal void AddButton(Control buttonContainer, int width, int height)
		{
			button = new Button();
			button.Width=width;
			button.Height=height;
			button.Text=buttontext;
			button.Click += OnStartTask;
			buttonContainer.Controls.Add(button);
		}

		private void OnStartTask(object sender, EventArgs e)
		{
			StartTask();
		}

		private void OnStopTask(object sender, EventArgs e)
		{
			StopTask();
		}

		internal void StartTask()
		{
			if (Running)
			{
				return;
			}
            
            dgvRow = new DataGridViewRow();
            dgvRow.Cells.Add(new DataGridViewTextBoxCell() { Value = name });
            dgvRow.Cells.Add(new DataGridViewTextBoxCell() { Value = "0:00:00" });
            // Without refresh there is no messenger and so no progress reports, so a placeholder
            // is shown instead of 0 %.
            dgvRow.Cells.Add(new DataGridViewTextBoxCell() { Value = AnalysisMaster.RefreshProgress ? "0 %" : "---" });
            DataGridViewLinkCell dglc = new DataGridViewLinkCell();
            dglc.Value = "Stop";
            dglc.Tag = this;
            dgvRow.Cells.Add(dglc);
            AnalysisMaster.StatusGrid.Rows.Add(dgvRow);

			bgw = new BackgroundWorker();
			bgw.DoWork += new DoWorkEventHandler(bgw_DoWork);
			bgw.WorkerSupportsCancellation = true;
			bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgw_RunWorkerCompleted);
			bgw.ProgressChanged += new ProgressChangedEventHandler(bgw_ProgressChanged);
			bgw.WorkerReportsProgress = true;
			
            // Created on the UI thread before the worker starts. The worker receives it, and it is
            // shown on completion unless the run was cancelled or failed, or Close all closed it.
            lastInfoForm = AnalysisMaster.AnalysisForm.CreateInfoForm();
			bgw.RunWorkerAsync(lastInfoForm);

			// Set after RunWorkerAsync: completion is posted back to this UI thread, so
			// TaskStopped cannot run before Running is true.
			Running = true;
		}

		void bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			RefreshPercent(e.ProgressPercentage);
		}

		void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			TaskStopped();

            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message + " @ AdjacencyAnalysisModule");
            }
            else if (lastInfoForm != null && !lastInfoForm.IsDisposed && !e.Cancelled)
            {
                lastInfoForm.Show();
            }
		}

		void TaskStopped()
		{
			if (!Running)
			{
				return;
			}
			Running = false;

			try
			{
				// Any exception from removing the row is swallowed, so the row reference is still
				// cleared.
				AnalysisMaster.StatusGrid.Rows.Remove(dgvRow);
			}
			catch
			{
			}
			dgvRow = null;
		}

		void bgw_DoWork(object sender, DoWorkEventArgs e)
		{
			InfoForm iform = e.Argument as InfoForm;
            if (iform == null) { throw new Exception("InfoForm is not valid."); }

            // With a null messenger the function has no way to see Stop requests or report
            // progress.
            if (AnalysisMaster.RefreshProgress)
            {
                boolFunction(iform, new AnalysisTaskMessenger(e, bgw));
            }
            else
            {
                boolFunction(iform, null);
            }
		}

		internal void StopTask()
		{
			if (!Running && (bgw == null || !bgw.IsBusy))
			{
				return;
			}

			// Only requests cancellation; the row stays, labelled Stopping, until the function
			// returns and the completion handler removes it.
			bgw.CancelAsync();
			if (dgvRow != null)
			{
				dgvRow.Cells[3].Value = "Stopping";
			}
		}

		private string ToTwoDigitNumberString(int number)
		{
			if (number >= 10)
			{
				return number.ToString();
			}
			else
			{
				return "0" + number.ToString();
			}
		}

		internal void RefreshTime()
		{
			if (running && dgvRow != null)
			{
				TimeSpan ts = DateTime.Now - startTime;
				// Hours are not padded and days are not shown: 1 h 5 min 3 s gives 1:05:03.
				dgvRow.Cells[1].Value = ts.Hours + ":" + ToTwoDigitNumberString(ts.Minutes) + ":" + ToTwoDigitNumberString(ts.Seconds);
			}
		}

		internal void RefreshPercent(int percent)
		{
			if (running && dgvRow != null)
			{
				dgvRow.Cells[2].Value = percent + " %";
			}
		}
	}
}
