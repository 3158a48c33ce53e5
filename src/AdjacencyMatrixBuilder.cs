/*
 * Turns a PetriNet and its nested subnets into a short-valued incidence matrix with transitions as
 * rows and places as columns. A first pass numbers places and transitions separately from zero,
 * skipping nodes that have a parent reference, and records both directions in dictionaries. The
 * counts then size the matrix, and a second pass fills it from the arcs. The ID dictionaries let
 * callers map matrix indices back to net nodes.
 */
using System.Collections.Generic;
using PetriNetBase;

namespace AdjacencyAnalysisModule
{
    partial class AdjacencyMatrixBuilder
    {
        //place node element is in the column
        //transition node element is in the row
        int place = 0, transition = 0;

        private AdjacencyMatrix<short, ShortCalculator> adjM;
        /// <summary>
        /// A place and a transition can share a number, so an ID means something only together with
        /// the node's type.
        /// </summary>
        private Dictionary<Node, int> dict = new Dictionary<Node, int>();
        private Dictionary<int, Transition> transitionIDdict = new Dictionary<int, Transition>();
        private Dictionary<int, Place> placeIDdict = new Dictionary<int, Place>();
        
        private void BuildDictionary(PetriNet pn)
        {
            foreach (Element e in pn.Elements)
            {
                if (e is Node)
                {
                    Node n = e as Node;
                    if (n is Place && !n.HasParentReference())
                    {
                        dict.Add(n, place);
                        placeIDdict.Add(place, n as Place);
                        place++;
                    }
                    else if (n is Transition && !n.HasParentReference())
                    {
                        dict.Add(n, transition);
                        transitionIDdict.Add(transition, n as Transition);
                        transition++;
                    }
                }
            }

            foreach(PetriNet pnet in pn.Subnets)
            {
                BuildDictionary(pnet);
            }
        }

        /// <summary>
        /// The dictionary pass must run first: its counters size the matrix and its IDs are looked
        /// up for every arc.
        /// </summary>
        public AdjacencyMatrix<short, ShortCalculator> BuildAdjacencyMatrix(PetriNet pn)
        {
            BuildDictionary(pn);
            adjM = new AdjacencyMatrix<short, ShortCalculator>(place, transition);
            AddItemsToAdjacencyMatrix(pn);
            return adjM;
        }

        /// <summary>
        /// For every arc of pn and its subnets, adds -weight at (place, transition) for an arc from
        /// a place and +weight for an arc from a transition. A node with a parent reference counts
        /// as the node it stands for.
        /// </summary>
        private void AddItemsToAdjacencyMatrix(PetriNet pn)
        {
            foreach (Element e in pn.Elements)
            {
                if (e is Arc)
                {
                    Arc arc = e as Arc;
                    Node source = arc.Source, target = arc.Target;
                    while (source.HasParentReference()) source = source.ParentReference;
                    while (target.HasParentReference()) target = target.ParentReference;
                    // Example: if P0, P1 and T0 got IDs 0, 1 and 0, arc P0 to T0 of weight 2 adds
                    // -2 at (0, 0), and arc T0 to P1 of weight 1 adds 1 at (1, 0).
                    if (source is Place)
                    {
                        adjM.AddItem(dict[source], dict[target], (short)-arc.Weight);
                    }
                    else
                    {
                        adjM.AddItem(dict[target], dict[source], (short)arc.Weight);
                    }
                }
            }

            foreach (PetriNet pnet in pn.Subnets)
            {
                AddItemsToAdjacencyMatrix(pnet);
            }
        }

        public Dictionary<int, Transition> TransitionIDDictionary
        {
            get { return transitionIDdict; }
        }

        public Dictionary<int, Place> PlaceIDDictionary
        {
            get { return placeIDdict; }
        }
    }
}
