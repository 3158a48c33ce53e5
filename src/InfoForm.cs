using System;
using System.Text;
using System.Windows.Forms;

namespace AdjacencyAnalysisModule
{
    /// <summary>
    /// The result window of one analysis run. The analyses write to it on their worker thread
    /// before it is shown, so the text is collected here and put into the text box when the window
    /// loads.
    /// </summary>
    public partial class InfoForm : Form
    {
        private StringBuilder text = new StringBuilder();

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
            this.text.Append(text);
        }

        public void WriteLine(string text)
        {
            this.text.AppendLine(text);
        }

        public void WriteLine()
        {
            text.AppendLine();
        }

        private void InfoForm_Load(object sender, EventArgs e)
        {
            tbInfo.Text = text.ToString();
        }
    }
}
