/*
 * Gives a running task function access to its BackgroundWorker for cancellation and progress
 * reports.
 */
using System.ComponentModel;

namespace AdjacencyAnalysisModule
{
	public class AnalysisTaskMessenger
	{
		DoWorkEventArgs e;
		BackgroundWorker bgw;

		public AnalysisTaskMessenger(DoWorkEventArgs e, BackgroundWorker bgw)
		{
			this.e = e;
			this.bgw = bgw;
		}

		public bool CancellationPending
		{
			get
			{
				return bgw.CancellationPending;
			}
		}

		public void CancelTask()
		{
			e.Cancel = true;
		}

		public void ReportProgress(int percentProgress)
		{
			bgw.ReportProgress(percentProgress);
		}

		/// <summary>
		/// Call inside a loop: if Stop was pressed it marks the run cancelled and returns false;
		/// otherwise it reports the progress, e.g. 40 %, and returns true.
		/// </summary>
		public bool Check(int progress)
		{
			if (bgw.CancellationPending)
			{
				CancelTask();
				return false;
			}

            bgw.ReportProgress(progress);
			return true;
		}
	}
}
