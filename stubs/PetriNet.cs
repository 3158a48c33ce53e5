// Stand-in for the host editor's net model (namespace PetriNetBase): a plain replacement with only
// the members that the add-in and the start program use, so that they build and run without the
// editor.
using System.Collections.Generic;
using System.Drawing;

namespace PetriNetBase
{
    public class PetriNet
    {
        public string Name { get; set; }
        public List<Element> Elements { get; } = new List<Element>();
        public List<PetriNet> Subnets { get; } = new List<PetriNet>();
        private PetriNet parent;

        /// <summary>
        /// A net made with a parent is one of the parent's subnets.
        /// </summary>
        public PetriNet(string name, PetriNet parent = null)
        {
            Name = name;
            this.parent = parent;
            if (parent != null) parent.Subnets.Add(this);
        }

        public PetriNet GetRootNet()
        {
            return parent == null ? this : parent.GetRootNet();
        }
    }

    public class Element
    {
        public VisualPack CustomVisualPack { get; set; }

        public void ClearCustomVisualPack()
        {
            CustomVisualPack = null;
        }
    }

    public class Node : Element
    {
        public string Name { get; set; }

        /// <summary>
        /// The node of an outer net that this node of a subnet stands for, or null.
        /// </summary>
        public Node ParentReference { get; set; }

        public bool HasParentReference()
        {
            return ParentReference != null;
        }
    }

    public class Place : Node
    {
    }

    public class Transition : Node
    {
    }

    public class Arc : Element
    {
        public Node Source { get; set; }
        public Node Target { get; set; }
        public int Weight { get; set; } = 1;
    }

    public class VisualPack
    {
        public VisualPack(bool inherited)
        {
        }

        public Color FillColor { get; set; }
    }
}
