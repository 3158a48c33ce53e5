/*
 * Window that highlights one invariant at a time on a net. Callers register each invariant's node
 * list under a label with AddInvariant. Picking a label in the combo box, or pressing Show, first
 * clears the custom look on the nodes shown before and then paints the chosen nodes with a red
 * visual pack. Closing the form clears the highlight too, and every change asks NetOwner, when
 * set, to redraw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PetriNetBase;
using PetriTool;


namespace AdjacencyAnalysisModule
{
    public partial class ShowInvariants : Form
    {
        /// <summary>
        /// A duplicate label still adds a combo item but keeps the first node list.
        /// </summary>
        Dictionary<string, List<Node>> invDict = new Dictionary<string, List<Node>>();
        List<Node> currentInv = new List<Node>();
        /// <summary>
        /// A single pack instance shared by every highlighted node.
        /// </summary>
        VisualPack customVP = new VisualPack(false);
        public PetriNet PetriNet;
        public FormChild NetOwner;
        public ShowInvariants()
        {
            InitializeComponent();
            customVP.FillColor = Color.Red;
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            if (currentInv != null)
            {
                foreach (Element pl in currentInv) pl.ClearCustomVisualPack();
            }
            if (cbInvariants.SelectedItem == null) return;
            // An unknown label leaves currentInv null, so nothing is highlighted.
            invDict.TryGetValue(cbInvariants.SelectedItem.ToString(), out currentInv);
            if (currentInv != null)
            {
                foreach (Element pl in currentInv) pl.CustomVisualPack = customVP;
            }
            if (NetOwner != null) NetOwner.ForceRedraw();
        }

        public void AddInvariant(List<Node> places, string text)
        {
            cbInvariants.Items.Add(text);
            if (!invDict.ContainsKey(text)) invDict.Add(text, places);
        }

        private void cbInvariants_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnShow_Click(new object(), new EventArgs());
        }

        private void ShowInvariants_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (currentInv != null)
            {
                foreach (Element pl in currentInv) pl.ClearCustomVisualPack();
            }
            if (NetOwner != null) NetOwner.ForceRedraw();
        }
    }
}
