using System.Windows.Forms;

namespace AdjacencyAnalysisModule
{
    /// <summary>
    /// The result window of one analysis run. The analyses fill it on their worker thread before it
    /// is shown, and it shows everything written to it.
    /// </summary>
    public partial class InfoForm : Form
    {
        public InfoForm()
        {
            InitializeComponent();
        }

        public void SetTitle(string title, string description)
        {
            Text = title;
            lblDescription.Text = description;
        }

        public void Write(string text)
        {
            tbInfo.AppendText(text);
        }

        public void WriteLine(string text)
        {
            Write(text + System.Environment.NewLine);
        }

        public void WriteLine()
        {
            WriteLine("");
        }
    }
}
