/*
 * Finds place and transition invariants of a Petri net from its adjacency matrix and presents
 * them. Analyze builds the matrix and two index-to-node dictionaries for the root net. Every
 * calculation, display and save method reads that state, so Analyze must run first. The two
 * Martinez-Silva routines handle one matrix column at a time: they combine pairs of rows with
 * opposite-sign entries until that column cancels, and they carry along the set of original rows
 * (and, for places, the weights) behind each row. The Cayir-Ucer methods reduce a double copy to
 * upper triangular form while tracking an identity matrix, then print its trailing rows as a
 * basis.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using PetriNetBase;
using PetriTool;
using System.Linq;


namespace AdjacencyAnalysisModule
{
    /// <summary>
    /// Holds the matrix and dictionaries from the last Analyze call; the calculation methods clone
    /// the matrix before changing anything, so one built matrix serves any number of runs.
    /// </summary>
    [MenuItemName("Invariant analysis")]
    [MenuGroupName("Analysis")]
    [AddinAuthor("Daniel Fenbetra")]
    [ToolVersion("1.2")]
    public class AdjacencyAnalysis
    {
        private bool DEBUG = true;

        public bool Debug
        {
            get { return DEBUG; }
            set { DEBUG = value; }
        }

        /// <summary>
        /// Created in both modes of Analyze; the overloads without a parent form pass it to Invoke
        /// when showing result windows.
        /// </summary>
        private AnalysisForm form;

        /// <summary>
        /// Maps a transition's index in the matrix to its Transition; the display code uses it to
        /// turn result indices into names.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, Transition> TransitionIDdict
        {
            get { return transitionIDdict; }
        }

        /// <summary>
        /// Maps a place's index in the matrix to its Place, used the same way for P-invariant
        /// output.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, Place> PlaceIDdict
        {
            get { return placeIDdict; }
        }

        public AdjacencyMatrix<short, ShortCalculator> AdjacencyMatrix
        {
            get
            {
                return am.Clone();
            }
        }

        private AdjacencyMatrix<short, ShortCalculator> am;
        private System.Collections.Generic.Dictionary<int, Transition> transitionIDdict;
        private System.Collections.Generic.Dictionary<int, Place> placeIDdict;
        /// <summary>
        /// The root net from Analyze; it supplies the default file name in the save dialogs and is
        /// handed to ShowInvariants.
        /// </summary>
        private PetriNet petrinet;
        /// <summary>
        /// Set with "as", so it is null when the owner is not a FormChild; it is only passed on to
        /// ShowInvariants.
        /// </summary>
        private FormChild ownerform;
        
        /// <summary>
        /// Runs the analysis with the dialog shown.
        /// </summary>
        public void Analyze(PetriNet pn, System.Windows.Forms.IWin32Window owner)
        {
            Analyze(pn, owner, true);
        }

        public void Analyze(PetriNet pn, System.Windows.Forms.IWin32Window owner, bool visible)
        {
            ownerform = owner as FormChild;

            // The matrix is built from the root of the net, so a call made on a subnet analyses
            // the whole net.
            pn = pn.GetRootNet();
            petrinet = pn;
            if (visible)
            {
                form = new AnalysisForm();
                // Gives the dialog a reference back to this analysis.
                form.Parent = this;

                // Each registered function is an instance method with the (InfoForm,
                // AnalysisTaskMessenger) signature, so it runs against this object's matrix.
                form.AddFunction(new AnalysisFunction("Martinez-Silva for P-invariants", "Run Martinez-Silva for P-invariants", MartinezSilvaP));
                form.AddFunction(new AnalysisFunction("Martinez-Silva for T-invariants", "Run Martinez-Silva for T-invariants", MartinezSilvaT));
                form.AddFunction(new AnalysisFunction("Cayir-Ucer for P-invariant basis", "Run Cayir-Ucer for P-invariant basis", CayirUcerPInvariantMethod));
                form.AddFunction(new AnalysisFunction("Cayir-Ucer for T-invariant basis", "Run Cayir-Ucer for T-invariant basis", CayirUcerTInvariantMethod));
            }
            else //betöltéskor:
            {
                // In hidden mode a form object still exists, so this.form is non-null for the
                // overloads that default to it, but it gets no functions and is never shown.
                form = new AnalysisForm();
            }

            AdjacencyMatrixBuilder amb = new AdjacencyMatrixBuilder();
            try
            {
                // The matrix and both dictionaries come from the same builder, so their indices
                // agree; if the build throws, am keeps its earlier value.
                am = amb.BuildAdjacencyMatrix(pn);
                transitionIDdict = amb.TransitionIDDictionary;
                placeIDdict = amb.PlaceIDDictionary;
                if (visible)
                {
                    // ShowDialog blocks until the dialog closes, and the functions are only
                    // reachable while it is open, after am has been set.
                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Errors from building or from the dialog are reported in a message box and not
                // rethrown.
                MessageBox.Show(ex.Message + " @ AdjacencyAnalysisModule");
            }
        }

        /// <summary>
        /// Asks for a .txt path, writes one text line per transition row and opens the file;
        /// returns false when the dialog is cancelled or no matrix exists.
        /// </summary>
        public bool SaveAdjacencyMatrix()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Text files|*.txt";
            dialog.FileName = petrinet.Name;
            dialog.RestoreDirectory = true;
            if(dialog.ShowDialog() != DialogResult.OK)
                return false;

            TextWriter tw = new StreamWriter(dialog.FileName);
            try
            {
                if (am != null)
                {
                    for (int i = 0; i < am.Transitions; ++i)
                    {
                        short[] tmp = am.GetRow(i);
                        for (int j = 0; j < tmp.Length; ++j)
                        {
                            // "{0,3}" right-aligns each value in three characters, so 5 is written
                            // as "  5 " and -12 as "-12 ", keeping short values in aligned
                            // columns.
                            tw.Write("{0,3} ", tmp[j]);
                        }
                        tw.WriteLine();
                    }

                    // Closed first so the shell's default program for .txt opens the whole file.
                    tw.Close();
                    System.Diagnostics.Process.Start(dialog.FileName);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            finally
            {
                // Also releases the writer when a write throws; after the Close above it has no
                // further effect.
                tw.Dispose();
            }
        }

        /// <summary>
        /// Writes the matrix as a MathML table, one mtr per transition row and one mn cell per
        /// entry; with no matrix it returns false before any file is created.
        /// </summary>
        public bool SaveMMLAdjacencyMatrix(string filename)
        {
            if (am == null)
            {
                return false;
            }

            using (TextWriter tw = new StreamWriter(filename))
            {
                // An mfenced element with no open or close attributes draws parentheses, so the
                // table appears as a bracketed matrix.
                tw.WriteLine("<mml:math xmlns:mml=\"http://www.w3.org/1998/Math/MathML\" xmlns:m=\"http://schemas.openxmlformats.org/officeDocument/2006/math\"><mml:mfenced separators=\"|\">");
                tw.WriteLine("<mml:mrow><mml:mtable>");
                for (int i = 0; i < am.Transitions; ++i)
                {
                    tw.WriteLine("<mml:mtr>");
                    short[] tmp = am.GetRow(i);
                    for (int j = 0; j < tmp.Length; ++j)
                    {
                        tw.WriteLine("<mml:mtd><mml:mn>{0}</mml:mn></mml:mtd>", tmp[j]);
                    }
                    tw.WriteLine("</mml:mtr>");
                }
                tw.WriteLine("</mml:mtable></mml:mrow></mml:mfenced></mml:math>");
            }

            return true;
        }

        

        /// <summary>
        /// Runs the Martinez-Silva column elimination on a copy of the matrix and returns one set
        /// of transition indices per invariant; returns false only when the messenger asks to stop.
        /// Starts the runtime timer that the display wrapper reads.
        /// </summary>
        public bool CalculateMartinezSilvaT(AnalysisTaskMessenger messenger, out List<HashSet<int>> invariants)
        {
            AnalysisComponentHelper.StartRuntimeTimer();
            // Note that we use TWO ADJACENCY MATRICES:
            // amWork represents the adjacency matrix A that we are analyzing in the iteration
            // amInvariants represents the matrix V that actually represents the invariants that we are looking for
            AdjacencyMatrix<short, ShortCalculator> amWork = am.Clone();
            AdjacencyMatrix<short, ShortCalculator> amInvariants = am.Clone();

            // Starts with one singleton set per row, {0}, {1}, …, so invariants[r] always names
            // the original rows combined into row r.
            invariants = new List<HashSet<int>>();

            for (int i = 0; i < amWork.Transitions; ++i)
            {
                HashSet<int> tmp = new HashSet<int>();
                tmp.Add(i);
                invariants.Add(tmp);
            }

            // The increment makes later passes read through amWork the matrix already reduced for
            // earlier columns.
            for (int i = 0; i < amWork.Places; ++i, amWork = amInvariants)
            {
                if (messenger != null)
                {
                    // Reports progress as a percentage of columns done, e.g. column 5 of 20 gives
                    // 25; a false reply aborts with no result.
                    if (!messenger.Check((int)(i * 100.0 / amWork.Places)))
                    {
                        return false;
                    }
                }

                // Taken before rows are appended, so rows created in this pass are not paired
                // again in the same pass.
                int rows = amInvariants.Transitions;

                System.Console.WriteLine("i={0}, rows={1}", i, rows);
                for (int k = 0; k < rows; ++k)
                {
                    //p-edik sor k-adik elemét vesszük.
                    short aik = amWork.GetItem(i, k);
                    if (aik != 0)
                    {
                        for (int j = 0; j < rows; ++j)
                        {
                            // Skipping j <= k visits each unordered pair once and never pairs a
                            // row with itself.
                            if (j <= k)
                                continue;

                            //p-edik sor j-edik elemét vesszük. 
                            short aij = amWork.GetItem(i, j);

                            // Only opposite signs can cancel; rows with the same sign, or a zero,
                            // are not combined.
                            if ((aik != 0) && (aij != 0) && Math.Sign(aik) != Math.Sign(aij))
                            {
                                // With aik = 2 and aij = -3 the LCM is 6, so c1 = 3 and c2 = 2,
                                // and 3·2 + 2·(-3) = 0 clears column i in the new row.
                                short KKT = MathHelper.LKKT(Math.Abs(aik), Math.Abs(aij));

                                short c1 = (short)Math.Abs(KKT / aik);
                                short c2 = (short)Math.Abs(KKT / aij);

                                short[] aresult = new short[amInvariants.Places];

                                short[] arowik = amInvariants.GetRow(k);
                                short[] arowij = amInvariants.GetRow(j);

                                for (int l = 0; l < amInvariants.Places; ++l)
                                {
                                    aresult[l] = (short)(c1 * arowik[l] + c2 * arowij[l]);
                                }
                                // The new row and its set are appended together, so both lists
                                // keep the same index for the same candidate.
                                amInvariants.AddRow(aresult);

                                HashSet<int> invariant = new HashSet<int>();
                                invariant.UnionWith(invariants[k]);
                                invariant.UnionWith(invariants[j]);

                                invariants.Add(invariant);
                            }
                        }
                    }
                }

                // Runs from the last row down so that deleting a row does not shift the rows still
                // to be checked; rows with a nonzero entry in column i are dropped, and the
                // combinations made above survive because they are zero there.
                for (int j = amInvariants.Transitions; j > 0; --j)
                {
                    if (amInvariants.GetItem(i, j - 1) != 0)
                    {
                        amInvariants.DeleteRow(j - 1);
                        invariants.RemoveAt(j - 1);
                    }
                }
            }
            
            // When the loop completes, every remaining row is zero in all columns processed.
            return true;
        }

        /// <summary>
        /// Same calculation when only the unweighted place sets are wanted.
        /// </summary>
        public bool CalculateMartinezSilvaP(AnalysisTaskMessenger messenger, out List<HashSet<int>> invariants)
        {
            List<HashSet<Tuple<int, short>>> weightedInvariants;
            return CalculateMartinezSilvaP(messenger, out invariants, out weightedInvariants, false);
        }

        /// <summary>
        /// P-invariant version on the transposed matrix: rows are places, and each transition
        /// column n is eliminated in turn. It also tracks integer place weights when
        /// calcWeightedInvs is true.
        /// </summary>
        public bool CalculateMartinezSilvaP(AnalysisTaskMessenger messenger, out List<HashSet<int>> invariants, out List<HashSet<Tuple<int, short>>> weightedInvariants, bool calcWeightedInvs)
        {
            AnalysisComponentHelper.StartRuntimeTimer();
            TransposedAdjacencyMatrix<short, ShortCalculator> amWork = am.TransposedClone();
            TransposedAdjacencyMatrix<short, ShortCalculator> amInvariants = am.TransposedClone();
            // next one is for storing the invariants...
            RareMatrix<short, ShortCalculator> arMatOfWeightedInvariants = new RareMatrix<short, ShortCalculator>(amWork.Places, amWork.Places);
            for (int i = 0; i < amWork.Places; i++)
            {
                arMatOfWeightedInvariants.AddItem(i, i, 1);
            }
            invariants = new List<HashSet<int>>(); 
            for (int i = 0; i < amWork.Places; i++)
            {
                HashSet<int> tmp = new HashSet<int>();
                tmp.Add(i);
                invariants.Add(tmp);
            }

            for (int n = 0; n < amWork.Transitions; ++n, amWork=amInvariants)
            {
                if (messenger != null)
                {
                    // As in the T version, a false reply aborts; weightedInvariants is set first
                    // because an out parameter must be assigned before return.
                    if (!messenger.Check((int)(n * 100.0 / amWork.Transitions)))
                    {
                        weightedInvariants = null;
                        return false;
                    }
                }
                int cols = amInvariants.Places;

                //az n-edik oszlop i-edik eleme
                for (int i = 0; i < cols; ++i)
                {
                    short aij = amWork.GetItem(i, n);
                    if (aij != 0)
                    {
                        for (int j = 0; j < cols; ++j)
                        {
                            // Each unordered pair of place rows is considered once.
                            if (j <= i)
                                continue;

                            //n-edik oszlop j-edik eleme
                            short akj = amWork.GetItem(j, n);

                            if ((aij != 0) && (akj != 0) && Math.Sign(aij) != Math.Sign(akj))
                            {
                                short KKT = MathHelper.LKKT(Math.Abs(aij), Math.Abs(akj));

                                // The same coefficients multiply the weight rows, so with aij = 4
                                // and akj = -6 (LCM 12, c1 = 3, c2 = 2) the weights are combined
                                // as 3·row i + 2·row j.
                                short c1 = (short)Math.Abs(KKT / aij);
                                short c2 = (short)Math.Abs(KKT / akj);

                                short[] aresult = new short[amInvariants.Transitions];
                                short[] arowi = amInvariants.GetRow(i);
                                short[] arowj = amInvariants.GetRow(j);
                                short[] inarresult = new short[arMatOfWeightedInvariants.Columns];
                                short[] inarrowi = arMatOfWeightedInvariants.GetRow(i);
                                short[] inarrowj = arMatOfWeightedInvariants.GetRow(j);

                                HashSet<int> invariant = new HashSet<int>();
                                invariant.UnionWith(invariants[i]);
                                invariant.UnionWith(invariants[j]);

                                for (int l = 0; l < amInvariants.Transitions; ++l)
                                {
                                    aresult[l] = (short)(c1 * arowi[l] + c2 * arowj[l]);

                                }
                                for (int l = 0; l < arMatOfWeightedInvariants.Columns; ++l)
                                {
                                    inarresult[l] = (short)(c1 * inarrowi[l] + c2 * inarrowj[l]);
                                }
                                // A combination whose place set is already present in a row that
                                // stays (zero in column n) is dropped, and so is its weight row,
                                // keeping the three structures aligned.
                                if (!invariants.Where((inv, r) => amInvariants.GetItem(r, n) == 0).Contains(invariant, new AnalysisComponentHelper.HashSetEqualityComparer()))
                                {
                                    amInvariants.AddRow(aresult);
                                    arMatOfWeightedInvariants.AddRow(inarresult);
                                    invariants.Add(invariant);
                                }
                            }
                        }
                    }
                }

                // Átnézzük, hogy van-e 0s oszlop:
                for (int i = amInvariants.Places; i > 0; --i)
                {
                    // Scanning downward keeps indices valid. The matrix, the weight matrix and the
                    // set list lose the same row, so they stay aligned.
                    if (amInvariants.GetItem(i - 1, n) != 0)
                    {
                        amInvariants.DeleteRow(i - 1);
                        arMatOfWeightedInvariants.DeleteRow(i - 1);
                        invariants.RemoveAt(i - 1);
                    }
                }
            }
            // Only nonzero weights are kept as (place index, weight) pairs, so a weight row [2, 0,
            // 1] becomes {(0, 2), (2, 1)}.
            if (calcWeightedInvs)
            {
                weightedInvariants = new List<HashSet<Tuple<int, short>>>();
                for (int i = 0; i < arMatOfWeightedInvariants.Rows; ++i)
                {
                    // az arMatOfWeightedInvariants sorai megadják, hogy melyik hely milyen súllyal szerepel az aktuális invariánsban.
                    HashSet<Tuple<int, short>> tmp = new HashSet<Tuple<int, short>>();
                    short[] mat = arMatOfWeightedInvariants.GetRow(i);
                    for (int j = 0; j < mat.Length; ++j)
                    {
                        if (mat[j] != 0)
                        {
                            tmp.Add(new Tuple<int, short>(j, mat[j]));
                        }
                    }

                    weightedInvariants.Add(tmp);
                }
            }
            else
            {
                weightedInvariants = null;
            }
            System.Console.WriteLine("Martinez-Silva P finished.");
            return true;
        }

        /// <summary>
        /// Shows the results with the analysis dialog as parent.
        /// </summary>
        public bool MartinezSilvaP(InfoForm infoForm, AnalysisTaskMessenger messenger)
        {
            return MartinezSilvaP(infoForm, messenger, this.form);
        }       

        /// <summary>
        /// Computes weighted P-invariants and lists them on infoForm and in a ShowInvariants
        /// window; returns false if the calculation was stopped.
        /// </summary>
        public bool MartinezSilvaP(InfoForm infoForm, AnalysisTaskMessenger messenger, Form parentForm)
        {
            List<HashSet<int>> invariants;
            List<HashSet<Tuple<int, short>>> weightedInvariants;
            if (!CalculateMartinezSilvaP(messenger, out invariants, out weightedInvariants, true))
            {
                return false;
            }
            {
                infoForm.SetTitle("P-Invariants", "List of P-Invariants calculated by Martinez-Silva algorithm");
                // EndRuntimeTimer pairs with the StartRuntimeTimer call in
                // CalculateMartinezSilvaP, so the reported time excludes this display work.
                infoForm.WriteLine(string.Format("Calculation finished in {0}. (places={1}, transitions={2})", AnalysisComponentHelper.EndRuntimeTimer(), placeIDdict.Keys.Count, transitionIDdict.Keys.Count));
                infoForm.WriteLine();
                ShowInvariants sif = new ShowInvariants();
                sif.PetriNet = petrinet;
                sif.NetOwner = ownerform;
                // Kiolvassuk a mátrixból
                foreach (HashSet<Tuple<int, short>> hs in weightedInvariants)
                {
                    List<Tuple<int, short>> arrayForSorting = hs.ToList<Tuple<int, short>>();
                    List<Node> nodeList = new List<Node>();
                    // Tuples compare by Item1 first, so places appear in index order.
                    arrayForSorting.Sort();
                    string invariantString = "{";
                    for (int i = 0; i < arrayForSorting.Count; i++)
                    {
                        int act = arrayForSorting[i].Item1;
                        short element = arrayForSorting[i].Item2;
                        nodeList.Add(placeIDdict[act]);
                        // Builds text such as "{2 × p1, 1 × p3}", weight before place name.
                        invariantString += element + " × " + placeIDdict[act].Name + (i < arrayForSorting.Count - 1 ? ", " : "");
                    }
                    invariantString += "}";
                    infoForm.WriteLine(invariantString);
                    sif.AddInvariant(nodeList, invariantString);
                }

                // Invoke runs the Show call on the thread that owns parentForm, since this method
                // may be called from another thread.
                parentForm.Invoke((MethodInvoker)delegate
                    {
                        sif.Show(parentForm);
                    });

                return true;
            }
        }

        public bool MartinezSilvaT(InfoForm infoForm, AnalysisTaskMessenger messenger)
        {
            return MartinezSilvaT(infoForm, messenger, this.form);
        }

        /// <summary>
        /// Computes T-invariant sets and lists them by transition name, then shows them in a
        /// ShowInvariants window; returns false if the calculation was stopped.
        /// </summary>
        public bool MartinezSilvaT(InfoForm infoForm, AnalysisTaskMessenger messenger, Form parentForm)
        {
            List<HashSet<int>> invariants;
            if (!CalculateMartinezSilvaT(messenger, out invariants))
            {
                return false;
            }
            else 
            {
                infoForm.SetTitle("T-Invariants", "List of T-Invariants calculated by Martinez-Silva algorithm");
                infoForm.WriteLine(string.Format("Calculation finished in {0}. (places={1}, transitions={2})", AnalysisComponentHelper.EndRuntimeTimer(), placeIDdict.Keys.Count, transitionIDdict.Keys.Count));
                infoForm.WriteLine();
                // First pass writes the sorted names to infoForm; the second pass below builds the
                // node lists and labels for the window.
                foreach (HashSet<int> set in invariants)
                {
                    List<int> setList = set.ToList<int>();
                    setList.Sort();

                    infoForm.Write("{");
                    for (int i = 0; i < setList.Count; ++i)
                    {
                        infoForm.Write(transitionIDdict[setList[i]].Name + (i<setList.Count-1?", ":""));
                    }
                    infoForm.WriteLine("}");
                }
                ShowInvariants sif = new ShowInvariants();
                sif.PetriNet = petrinet;
                sif.NetOwner = ownerform;
                foreach (HashSet<int> set in invariants)
                {
                    List<int> setList = set.ToList<int>();
                    List<Node> nodeList = new List<Node>();
                    setList.Sort();

                    string invariantString = "{";
                    for (int i = 0; i < setList.Count; ++i)
                    {
                        nodeList.Add(transitionIDdict[setList[i]]);
                        invariantString += transitionIDdict[setList[i]].Name + (i < setList.Count - 1 ? ", " : "");
                    }
                    invariantString += "}";
                    sif.AddInvariant(nodeList, invariantString);
                }
                
                parentForm.Invoke((MethodInvoker)delegate
                {
                    sif.Show(parentForm);
                });

                return true;
            }
        }

        /// <summary>
        /// Finds a T-invariant basis: row operations reduce a double copy of the matrix to upper
        /// triangular form. Each operation is applied to an identity matrix too, and the last n - R
        /// rows of that matrix are printed.
        /// </summary>
        public bool CayirUcerTInvariantMethod(InfoForm infoForm, AnalysisTaskMessenger messenger)
        {
            // Works in double because the triangular reduction divides.
            AdjacencyMatrix<double, DoubleCalculator> work = am.CloneDouble();
            int n = work.Transitions;
            int R = -1; // rank of matrix A;

            RareMatrix<double, DoubleCalculator> I = new RareMatrix<double, DoubleCalculator>(n, n);

            for (int i = 0; i < n; ++i)
            {
                I.AddItem(i, i, 1.0);
            }

            R = work.MakeUpperTriangularForm(I, messenger);
            // A negative rank is treated as a stopped run, and nothing is printed.
            if (R < 0)
            {
                return false;
            }

            infoForm.SetTitle("T-Invariant basis", "T-Invariant basis (S. Cayir and M. Ucer's method)");
            infoForm.WriteLine("Az A mátrix (szomszédossági mátrix) kezdő állapota:");
            infoForm.WriteLine(am.WriteMatrix());
            infoForm.WriteLine();
            infoForm.WriteLine("Az A mátrix végső állapota:");
            infoForm.WriteLine(work.WriteMatrix());
            infoForm.WriteLine();
            infoForm.WriteLine("Az ID mátrix végső állapota:");
            string idmat = I.WriteMatrix();
            infoForm.WriteLine(idmat);
            infoForm.WriteLine("Ebből az utolsó n-R sor jelenti a T-invariánsok bázisát, ahol R a mátrix rangja.");
            infoForm.WriteLine("A mátrix rangja: " + R.ToString());
            infoForm.WriteLine();
            infoForm.WriteLine("Az ID mátrix invariánsokat megadó része:");

            // Advances pos to the R-th line break; with R = 2 it ends on the break after row 1, so
            // the substring starts where row 2 begins. With R = 0 the whole text is kept.
            int pos = 0;
            for (int i = 0; i < R; ++i)
            {
                pos = idmat.IndexOf(Environment.NewLine, pos + 1);
            }
            infoForm.WriteLine(idmat.Substring(pos));

            for (int i = R; i < I.Rows; ++i)
            {
                double[] data = I.GetRow(i);
                infoForm.Write("{");
                bool first = true;
                for (int j = 0; j < data.Length; ++j)
                {
                    if (data[j] != 0)
                    {
                        if (first)
                        {
                            first = false;
                        }
                        else
                        {
                            infoForm.Write(", ");
                        }

                        // A coefficient of exactly 1.0 is left out, so a row [1, 0, -2] prints as
                        // "{t0, -2*t2}" using the transitions' names.
                        if (data[j] != 1.0)
                        {
                            infoForm.Write("" + data[j] + "*");
                        }
                        infoForm.Write(transitionIDdict[j].Name);
                    }
                }
                infoForm.WriteLine("}");
            }

            return true;
        }

        /// <summary>
        /// Same method on the transposed matrix, giving a P-invariant basis indexed by place.
        /// </summary>
        public bool CayirUcerPInvariantMethod(InfoForm infoForm, AnalysisTaskMessenger messenger)
        {
            TransposedAdjacencyMatrix<double, DoubleCalculator> work = am.TransposedClone().CloneDouble();
            int n = work.Places;
            int R = -1; // rank of matrix A;
            RareMatrix<double, DoubleCalculator> I = new RareMatrix<double, DoubleCalculator>(n, n);

            for (int i = 0; i < n; ++i)
            {
                I.AddItem(i, i, 1.0);
            }

            R = work.MakeUpperTriangularForm(I, messenger);
            if (R < 0)
            {
                return false;
            }

            infoForm.SetTitle("P-Invariant basis", "P-Invariant basis (S. Cayir and M. Ucer's method)");
            infoForm.WriteLine("Az A mátrix (szomszédossági mátrix) kezdő állapota:");
            infoForm.WriteLine(am.WriteMatrix());
            infoForm.WriteLine();
            infoForm.WriteLine("Az A mátrix végső állapota:");
            infoForm.WriteLine(work.WriteMatrix());
            infoForm.WriteLine();
            infoForm.WriteLine("Az ID mátrix végső állapota:");
            string idmat = I.WriteMatrix();
            infoForm.WriteLine(idmat);
            infoForm.WriteLine("Ebből az utolsó n-R sor jelenti a P-invariánsok bázisát, ahol R a mátrix rangja.");
            infoForm.WriteLine("A mátrix rangja: " + R.ToString());
            infoForm.WriteLine();
            infoForm.WriteLine("Az ID mátrix invariánsokat megadó része:");

            // Same line-break walk as in the T version, skipping the first R rows of the printed
            // I.
            int pos = 0;
            for (int i = 0; i < R; ++i)
            {
                pos = idmat.IndexOf(Environment.NewLine, pos + 1);
            }
            infoForm.WriteLine(idmat.Substring(pos));

            for (int i = R; i < I.Rows; ++i)
            {
                double[] data = I.GetRow(i);
                infoForm.Write("{");
                bool first = true;
                for (int j = 0; j < data.Length; ++j)
                {
                    if (data[j] != 0)
                    {
                        if (first)
                        {
                            first = false;
                        }
                        else
                        {
                            infoForm.Write(", ");
                        }

                        if (data[j] != 1.0)
                        {
                            infoForm.Write("" + data[j] + "*");
                        }
                        infoForm.Write(placeIDdict[j].Name);
                    }
                }
                infoForm.WriteLine("}");
            }

            return true;
        }

        /// <summary>
        /// Asks for an .xml path and writes the MathML matrix there; cancelling does nothing.
        /// </summary>
        internal void SaveMMLAdjacencyMatrixAsk()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "XML files (*.xml)|*.xml";
            dialog.FileName = petrinet.Name;
            dialog.RestoreDirectory = true;
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            SaveMMLAdjacencyMatrix(dialog.FileName);
        }
    }
}
