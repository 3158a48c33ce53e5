// Stand-in for the host editor's window of one net (namespace PetriTool): no canvas, only each
// node's name in a box, filled with its CustomVisualPack's colour while one is set.
using System.Drawing;
using System.Windows.Forms;
using PetriNetBase;

namespace PetriTool
{
    public class FormChild : Form
    {
        private PetriNet net;

        public FormChild(PetriNet net)
        {
            this.net = net;
            Text = net.Name;
            ClientSize = new Size(600, 160);
            DoubleBuffered = true;
        }

        public void ForceRedraw()
        {
            Invalidate();
        }

        /// <summary>
        /// Places are drawn as ellipses and transitions as rectangles, one row each, in element order.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            int places = 0, transitions = 0;
            foreach (Element element in net.Elements)
            {
                Node node = element as Node;
                if (node == null) continue;
                bool isPlace = node is Place;
                Rectangle box = new Rectangle(20 + 80 * (isPlace ? places++ : transitions++), isPlace ? 40 : 100, 60, 40);
                Brush fill = new SolidBrush(node.CustomVisualPack != null ? node.CustomVisualPack.FillColor : Color.White);
                if (isPlace)
                {
                    e.Graphics.FillEllipse(fill, box);
                    e.Graphics.DrawEllipse(Pens.Black, box);
                }
                else
                {
                    e.Graphics.FillRectangle(fill, box);
                    e.Graphics.DrawRectangle(Pens.Black, box);
                }
                fill.Dispose();
                TextRenderer.DrawText(e.Graphics, node.Name, Font, box, Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
