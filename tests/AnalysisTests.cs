/*
 * Tests the adjacency analysis add-in by building small nets in code and checking the matrices,
 * invariants and listings it produces. Helpers add named nodes and weighted arcs, run the analysis
 * without its window, and read a result window's text once showing it has filled the text box. The
 * tests that drive the analysis window start a Windows Forms timer before the window opens; its
 * ticks run on that window's message loop, click buttons, wait for results with a 20-second limit,
 * and always close the window so the blocking call returns.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PetriNetBase;
using Xunit;

namespace AdjacencyAnalysisModule
{
    public class AnalysisTests
    {
        /// <summary>
        /// Returns the node with its own type, so callers keep a Place or Transition for later
        /// arcs.
        /// </summary>
        static T Add<T>(PetriNet net, T node, string name) where T : Node
        {
            node.Name = name;
            net.Elements.Add(node);
            return node;
        }

        /// <summary>
        /// The weight defaults to 1, as the start program's net files do.
        /// </summary>
        static void Arc(PetriNet net, Node source, Node target, int weight = 1)
        {
            net.Elements.Add(new Arc { Source = source, Target = target, Weight = weight });
        }

        /// <summary>
        /// p1 -> t1 (2), t1 -> p2, p2 -> t2, t2 -> p1 (2): P-invariant p1 + 2 p2, T-invariant t1 + t2.
        /// </summary>
        static PetriNet CycleNet()
        {
            // Rows of the matrix are transitions and columns are places: t1 gives -2 at p1 and 1
            // at p2, and t2 gives 2 at p1 and -1 at p2. So -2·1 + 1·2 = 0 for the P-invariant (1,
            // 2), and rows t1 + t2 sum to zero for the T-invariant.
            PetriNet net = new PetriNet("cycle");
            Place p1 = Add(net, new Place(), "p1"), p2 = Add(net, new Place(), "p2");
            Transition t1 = Add(net, new Transition(), "t1"), t2 = Add(net, new Transition(), "t2");
            Arc(net, p1, t1, 2);
            Arc(net, t1, p2);
            Arc(net, p2, t2);
            Arc(net, t2, p1, 2);
            return net;
        }

        static AdjacencyAnalysis Analysis(PetriNet net)
        {
            AdjacencyAnalysis analysis = new AdjacencyAnalysis();
            // The tests call it with false and then use the analysis object's matrices and methods
            // directly.
            analysis.Analyze(net, null, false);
            return analysis;
        }

        static string[] Lines(InfoForm infoForm)
        {
            // Showing raises Load, which copies the text collected by Write and WriteLine into the
            // text box; before that the box is empty.
            infoForm.Show();
            string[] lines = infoForm.Controls.OfType<TextBox>().Single().Lines;
            infoForm.Close();
            return lines;
        }

        /// <summary>
        /// Runs a Martinez-Silva listing with an owner window that has a handle, as the analysis
        /// window has when the task runs, and gives the result window's lines.
        /// </summary>
        static string[] Listing(PetriNet net, Func<AdjacencyAnalysis, InfoForm, Form, bool> run)
        {
            using (Form owner = new Form())
            {
                // Reading Handle creates the owner's window handle; the variable is not used
                // otherwise.
                IntPtr handle = owner.Handle;
                InfoForm infoForm = new InfoForm();
                Assert.True(run(Analysis(net), infoForm, owner));
                return Lines(infoForm);
            }
        }

        [Fact]
        public void AnalyzeBuildsTheMatrixOfTheRootNetWithSubnetReferencesInTheirPlaceColumn()
        {
            PetriNet root = new PetriNet("root");
            Place p1 = Add(root, new Place(), "p1"), p2 = Add(root, new Place(), "p2");
            Transition t1 = Add(root, new Transition(), "t1");
            Arc(root, p1, t1);
            Arc(root, t1, p2);
            PetriNet subnet = new PetriNet("sub", root);
            // This subnet place refers to p1, so its arcs are counted in p1's column.
            Place reference = Add(subnet, new Place { ParentReference = p1 }, "p1");
            Transition t2 = Add(subnet, new Transition(), "t2");
            Arc(subnet, t2, reference, 3);
            Arc(subnet, reference, t2);

            // The analysis is started from the subnet but builds the matrix of the root net,
            // including the subnet's transition t2.
            AdjacencyAnalysis analysis = Analysis(subnet);

            Assert.Equal(new[] { p1, p2 }, analysis.PlaceIDdict.Values);
            Assert.Equal(new[] { t1, t2 }, analysis.TransitionIDdict.Values);
            // t1's row: -1 at p1 and +1 at p2. t2's row: 3 in minus 1 out at the reference, giving
            // 2 in p1's column, and 0 at p2.
            Assert.Equal(new short[] { -1, 1 }, analysis.AdjacencyMatrix.GetRow(0));
            Assert.Equal(new short[] { 2, 0 }, analysis.AdjacencyMatrix.GetRow(1));
        }

        [Fact]
        public void TheAnalysisWindowRunsATaskWithoutProgressAndCloseAllClosesItsResult()
        {
            string[] buttons = null;
            object progress = null;
            InfoForm result = null;
            bool resultClosed = false;
            DateTime giveUp = DateTime.Now.AddSeconds(20);
            Timer timer = new Timer { Interval = 50 };
            // The first tick that finds the analysis window records its task buttons, turns
            // progress refresh off, starts the T-invariant task and reads the progress cell, which
            // must show "---". Later ticks wait for a result window.
            timer.Tick += delegate
            {
                AnalysisForm form = Application.OpenForms.OfType<AnalysisForm>().FirstOrDefault();
                if (form == null) return;
                if (buttons == null)
                {
                    Button[] tasks = form.Controls.Find("flpTasks", true)[0].Controls.OfType<Button>().ToArray();
                    buttons = tasks.Select(button => button.Text).ToArray();
                    ((CheckBox)form.Controls.Find("cbRefreshProgress", true)[0]).Checked = false;
                    tasks.Single(button => button.Text == "Run Martinez-Silva for T-invariants").PerformClick();
                    progress = ((DataGridView)form.Controls.Find("dgvTask", true)[0]).Rows[0].Cells[2].Value;
                    return;
                }
                result = Application.OpenForms.OfType<InfoForm>().FirstOrDefault();
                // Gives up after 20 seconds without a result, so the window still closes and the
                // NotNull check fails instead of the test hanging.
                if (result == null && DateTime.Now < giveUp) return;
                if (result != null)
                {
                    ((Button)form.Controls.Find("button2", true)[0]).PerformClick();
                    resultClosed = result.IsDisposed;
                }
                timer.Stop();
                form.Close();
            };
            timer.Start();

            // Blocks until the timer closes the analysis window.
            new AdjacencyAnalysis().Analyze(CycleNet(), null);

            timer.Dispose();
            Assert.Equal(new[] { "Save the adjacency matrix in text file", "Save the adjacency matrix in MathML", "Run Martinez-Silva for P-invariants", "Run Martinez-Silva for T-invariants", "Run Cayir-Ucer for P-invariant basis", "Run Cayir-Ucer for T-invariant basis" }, buttons);
            Assert.Equal("---", progress);
            Assert.NotNull(result);
            Assert.True(resultClosed);
        }

        [Fact]
        public void ATaskThatThrowsShowsAMessageBoxAndNoResultWindow()
        {
            AnalysisForm form = new AnalysisForm();
            // The task writes some text before it throws, so the test also checks that this
            // partial output is not shown.
            form.AddFunction(new AnalysisFunction("Fails", "Run Fails", (infoForm, messenger) => { infoForm.WriteLine("partial"); throw new InvalidOperationException("broken"); }));
            DataGridView grid = (DataGridView)form.Controls.Find("dgvTask", true)[0];
            bool started = false, boxShown = false, resultShown = true;
            DateTime giveUp = DateTime.Now.AddSeconds(20);
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                if (!started)
                {
                    started = true;
                    form.Controls.Find("flpTasks", true)[0].Controls.OfType<Button>().Single(button => button.Text == "Run Fails").PerformClick();
                    return;
                }
                // Any other modal window open at this point is taken as the error message box and
                // closed, so the run can go on.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Modal && open != form);
                if (box != null)
                {
                    boxShown = true;
                    box.Close();
                    return;
                }
                // The task's grid row is expected to go once the task has ended. Until then, or
                // for at most 20 seconds, the check waits.
                if (grid.Rows.Count > 0 && DateTime.Now < giveUp) return;
                resultShown = Application.OpenForms.OfType<InfoForm>().Any();
                timer.Stop();
                form.Close();
            };
            timer.Start();

            form.ShowDialog();

            timer.Dispose();
            Assert.True(boxShown);
            Assert.False(resultShown);
        }

        [Fact]
        public void MartinezSilvaPListsWeightedPlaceInvariants()
        {
            // For the cycle net only p1 + 2 p2 is expected, written as weights times place names.
            string[] lines = Listing(CycleNet(), (analysis, infoForm, owner) => analysis.MartinezSilvaP(infoForm, null, owner));

            Assert.Equal(new[] { "{1 × p1, 2 × p2}" }, lines.Where(line => line.StartsWith("{")));

            // In t3's column, p1 + p2 and p3 + p4 combine to the place set of a row that t3's step
            // deletes; the combination is still kept.
            PetriNet net = new PetriNet("kept");
            Place p1 = Add(net, new Place(), "p1"), p2 = Add(net, new Place(), "p2"), p3 = Add(net, new Place(), "p3"), p4 = Add(net, new Place(), "p4");
            Transition t1 = Add(net, new Transition(), "t1"), t2 = Add(net, new Transition(), "t2"), t3 = Add(net, new Transition(), "t3");
            Arc(net, p2, t1);
            Arc(net, p3, t1);
            Arc(net, t1, p1);
            Arc(net, t1, p4);
            Arc(net, p4, t2);
            Arc(net, t2, p3);
            Arc(net, p4, t3);
            Arc(net, t3, p1);
            Arc(net, t3, p2);
            lines = Listing(net, (analysis, infoForm, owner) => analysis.MartinezSilvaP(infoForm, null, owner));

            // Check with the transition rows: t1 gives -1 -2 +1 +2 = 0, t2 gives -2 + 2 = 0 and t3
            // gives -2 + 1 + 1 = 0 for the weights 1, 1, 2, 2.
            Assert.Equal(new[] { "{1 × p1, 1 × p2, 2 × p3, 2 × p4}" }, lines.Where(line => line.StartsWith("{")));
        }

        [Fact]
        public void MartinezSilvaTListsEachTransitionInvariantOnce()
        {
            string[] lines = Listing(CycleNet(), (analysis, infoForm, owner) => analysis.MartinezSilvaT(infoForm, null, owner));

            // Transition invariants are listed by name only, without weights.
            Assert.Equal(new[] { "{t1, t2}" }, lines.Where(line => line.StartsWith("{")));
        }

        [Fact]
        public void PickingAnInvariantFillsItsNodesRedUntilTheWindowCloses()
        {
            PetriNet net = CycleNet();
            // Elements 0 and 1 are p1 and p2, the places of the listed invariant.
            Node[] nodes = { (Node)net.Elements[0], (Node)net.Elements[1] };
            ShowInvariants sif = new ShowInvariants { PetriNet = net, NetOwner = new PetriTool.FormChild(net) };
            sif.AddInvariant(nodes.ToList(), "{1 × p1, 2 × p2}");
            sif.Show();

            // Picking the first entry paints its nodes; the owner window is there so the picked
            // nodes can be redrawn in it.
            sif.Controls.OfType<ComboBox>().Single().SelectedIndex = 0;

            Assert.All(nodes, node => Assert.Equal(System.Drawing.Color.Red, node.CustomVisualPack.FillColor));
            sif.Close();
            // Closing the window must clear every node's custom visual pack again.
            Assert.All(nodes, node => Assert.Null(node.CustomVisualPack));
        }

        [Fact]
        public void CalculateMartinezSilvaPAndTGiveTheInvariantsWithoutTheWindow()
        {
            AdjacencyAnalysis analysis = Analysis(CycleNet());
            System.Collections.Generic.List<System.Collections.Generic.HashSet<int>> places, transitions;

            // A null messenger runs the calculation without progress reports or stop checks.
            Assert.True(analysis.CalculateMartinezSilvaP(null, out places));
            Assert.True(analysis.CalculateMartinezSilvaT(null, out transitions));

            // The sets hold matrix indexes, not nodes: 0 and 1 are p1 and p2, and in the T result
            // t1 and t2.
            Assert.Equal(new[] { 0, 1 }, places.Single().OrderBy(i => i));
            Assert.Equal(new[] { 0, 1 }, transitions.Single().OrderBy(i => i));
        }

        [Fact]
        public void CayirUcerPGivesTheRankAndThePlaceInvariantBasis()
        {
            InfoForm infoForm = new InfoForm();

            Assert.True(Analysis(CycleNet()).CayirUcerPInvariantMethod(infoForm, null));

            string[] lines = Lines(infoForm);
            Assert.Equal("P-Invariant basis", infoForm.Text);
            // The two rows -2 1 and 2 -1 are multiples of each other, so the rank is 1. The basis
            // row is scaled so that p2 has 1 and p1 has 0.5.
            Assert.Contains("A mátrix rangja: 1", lines);
            Assert.Equal("{0.5*p1, p2}", lines.Last(line => line.Length > 0));
        }

        [Fact]
        public void CayirUcerTGivesOneBasisRowWhereAHalfWouldRoundToZero()
        {
            // p1..p3, t1..t4; eliminating leaves -0.5 at both t3 and t4 in p3's column.
            PetriNet net = new PetriNet("basis");
            Place p1 = Add(net, new Place(), "p1"), p2 = Add(net, new Place(), "p2"), p3 = Add(net, new Place(), "p3");
            Transition t1 = Add(net, new Transition(), "t1"), t2 = Add(net, new Transition(), "t2");
            Transition t3 = Add(net, new Transition(), "t3"), t4 = Add(net, new Transition(), "t4");
            // Transition rows over p1..p3 are t1 (-2, -2, 1), t2 (-1, -2, 1), t3 (-1, -1, 0) and
            // t4 (0, 1, -1).
            Arc(net, p1, t1, 2);
            Arc(net, p2, t1, 2);
            Arc(net, t1, p3);
            Arc(net, p1, t2);
            Arc(net, p2, t2, 2);
            Arc(net, t2, p3);
            Arc(net, p1, t3);
            Arc(net, p2, t3);
            Arc(net, p3, t4);
            Arc(net, t4, p2);
            InfoForm infoForm = new InfoForm();

            Assert.True(Analysis(net).CayirUcerTInvariantMethod(infoForm, null));

            string[] lines = Lines(infoForm);
            Assert.Equal("T-Invariant basis", infoForm.Text);
            Assert.Contains("A mátrix rangja: 3", lines);
            // t2 - t3 + t4 gives -1 + 1 = 0 at p1, -2 + 1 + 1 = 0 at p2 and 1 - 1 = 0 at p3. Four
            // transitions and rank 3 leave one basis row.
            Assert.Equal("{t2, -1*t3, t4}", lines.Last(line => line.Length > 0));
        }

        [Fact]
        public void SaveMMLAdjacencyMatrixWritesOneTableRowPerTransition()
        {
            string file = Path.GetTempFileName();
            try
            {
                Assert.True(Analysis(CycleNet()).SaveMMLAdjacencyMatrix(file));

                // The split drops the text before the first table row. Each remaining row becomes
                // its numbers joined by spaces.
                string[] rows = Regex.Split(File.ReadAllText(file), "<mml:mtr>").Skip(1)
                    .Select(row => string.Join(" ", Regex.Matches(row, @"<mml:mn>(-?\d+)</mml:mn>").Cast<Match>().Select(m => m.Groups[1].Value)))
                    .ToArray();
                // One row per transition of the cycle net: t1 is -2 1 and t2 is 2 -1.
                Assert.Equal(new[] { "-2 1", "2 -1" }, rows);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AStoppedTaskEndsWithoutAResult()
        {
            BackgroundWorker worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            // CancelAsync only sets the pending flag here, allowed because the worker supports
            // cancellation. Each calculation must see it at once and return false.
            worker.CancelAsync();
            AnalysisTaskMessenger messenger = new AnalysisTaskMessenger(new DoWorkEventArgs(null), worker);
            AdjacencyAnalysis analysis = Analysis(CycleNet());
            System.Collections.Generic.List<System.Collections.Generic.HashSet<int>> invariants;

            Assert.False(analysis.CalculateMartinezSilvaP(messenger, out invariants));
            Assert.False(analysis.CalculateMartinezSilvaT(messenger, out invariants));
            Assert.False(analysis.CayirUcerTInvariantMethod(new InfoForm(), messenger));
        }

        [Fact]
        public void RareMatrixGrowsPastItsSpareRowsAndDeleteRowMovesLaterRowsUp()
        {
            // Two columns and no starting rows. The 25 added rows hold their index in column 0.
            RareMatrix<short, ShortCalculator> matrix = new RareMatrix<short, ShortCalculator>(2, 0);
            for (short i = 0; i < 25; i++)
            {
                matrix.AddRow(new short[] { i, 0 });
            }
            // After deleting row 3, each later row moves up one place, so row 3 now holds 4 and
            // row 23 holds 24.
            matrix.DeleteRow(3);

            Assert.Equal(24, matrix.Rows);
            Assert.Equal(new short[] { 2, 0 }, matrix.GetRow(2));
            Assert.Equal(new short[] { 4, 0 }, matrix.GetRow(3));
            Assert.Equal(new short[] { 24, 0 }, matrix.GetRow(23));
            // Both calls are expected to throw: 2 equals the column count and 24 equals the row
            // count left after the delete.
            Assert.Throws<ArgumentOutOfRangeException>(() => matrix.OverwriteItem(2, 0, 1));
            Assert.Throws<ArgumentOutOfRangeException>(() => matrix.OverwriteItem(0, 24, 1));
        }

        [Fact]
        public void TransposedCloneAnswersTheSamePlaceAndTransitionIndexes()
        {
            AdjacencyMatrix<short, ShortCalculator> matrix = Analysis(CycleNet()).AdjacencyMatrix;

            TransposedAdjacencyMatrix<short, ShortCalculator> transposed = matrix.TransposedClone();

            // Row 0 of the transposed matrix is p1's column, -2 at t1 and 2 at t2. Item (1, 1) is
            // p2 at t2, which is -1.
            Assert.Equal(new short[] { -2, 2 }, transposed.GetRow(0));
            Assert.Equal(-1, transposed.GetItem(1, 1));
            Assert.Equal(matrix.Places, transposed.Places);
            Assert.Equal(matrix.Transitions, transposed.Transitions);
        }

        [Fact]
        public void BuildingThrowsForANodeListedTwice()
        {
            PetriNet net = CycleNet();
            // p1 now appears twice in the element list, and building the matrix is expected to
            // throw ArgumentException.
            net.Elements.Add(net.Elements[0]);

            Assert.Throws<ArgumentException>(() => new AdjacencyMatrixBuilder().BuildAdjacencyMatrix(net));
        }
    }
}
