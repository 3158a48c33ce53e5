/*
 * Settings AnalysisForm shares with every AnalysisFunction it adds: the status grid, the owning
 * form and whether progress is reported.
 */
using System.Windows.Forms;
using System.Threading;

namespace AdjacencyAnalysisModule
{
	public class AnalysisMaster
	{
		public DataGridView StatusGrid { get; set; }
		
		public ThreadPriority Priority { get; set; }

		public AnalysisForm AnalysisForm { get; set; }

        public bool RefreshProgress { get; set; }
	}
}
