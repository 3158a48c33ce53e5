// The start program: it does the host editor's part and no more. It loads a net from a text file,
// shows it in a FormChild and offers the add-in in that window's menu, as the editor does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using PetriNetBase;
using PetriTool;

namespace AdjacencyAnalysisModule
{
    static class Program
    {
        /// <summary>
        /// One element a line: "place NAME", "transition NAME" or "arc FROM TO [WEIGHT]", where the
        /// weight is 1 when left out. Empty lines are skipped.
        /// </summary>
        static PetriNet LoadNet(string fileName)
        {
            PetriNet net = new PetriNet(Path.GetFileNameWithoutExtension(fileName));
            Dictionary<string, Node> nodes = new Dictionary<string, Node>();
            foreach (string line in File.ReadAllLines(fileName))
            {
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                if (words[0] == "arc")
                {
                    net.Elements.Add(new Arc { Source = nodes[words[1]], Target = nodes[words[2]], Weight = words.Length > 3 ? int.Parse(words[3]) : 1 });
                }
                else
                {
                    Node node = words[0] == "place" ? (Node)new Place() : new Transition();
                    node.Name = words[1];
                    nodes.Add(node.Name, node);
                    net.Elements.Add(node);
                }
            }
            return net;
        }

        [STAThread]
        static void Main(string[] args)
        {
            PetriNet net = LoadNet(args[0]);
            FormChild netWindow = new FormChild(net);
            Type addin = typeof(AdjacencyAnalysis);
            MenuGroupNameAttribute group = (MenuGroupNameAttribute)Attribute.GetCustomAttribute(addin, typeof(MenuGroupNameAttribute));
            MenuItemNameAttribute item = (MenuItemNameAttribute)Attribute.GetCustomAttribute(addin, typeof(MenuItemNameAttribute));
            ToolStripMenuItem groupItem = new ToolStripMenuItem(group.Name);
            groupItem.DropDownItems.Add(item.Name, null, delegate { new AdjacencyAnalysis().Analyze(net, netWindow); });
            MenuStrip menu = new MenuStrip();
            menu.Items.Add(groupItem);
            netWindow.MainMenuStrip = menu;
            netWindow.Controls.Add(menu);
            Application.Run(netWindow);
        }
    }
}
