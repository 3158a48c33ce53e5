/*
 * Sparse matrix that keeps each row as a SortedList from column index to value, held in an array
 * that has spare slots; a null row or a missing key reads as default(ValueType). Single cells are
 * written through OverwriteItem or AddItem and read through SafeGetItem, which GetItem, GetRow,
 * GetColumn and the elimination helpers build on. Whole-row operations read a dense copy,
 * transform it with the calculator and write it back through ChangeRow, which keeps only entries
 * the calculator does not call zero. MakeUpperTriangularForm drives these operations and repeats
 * each swap and row addition on a second matrix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AdjacencyAnalysisModule
{
    public partial class RareMatrix<ValueType, ValueCalculator>
        where ValueType : IConvertible
        where ValueCalculator : ICalculator<ValueType>, new()
    {
        /// <summary>
        /// Upper bound for both dimensions; the constructor throws for anything larger.
        /// </summary>
        const int MAX = 100000;
        int NCOL, NROW;
        public int Columns { get { return NCOL; } }
        public int Rows { get { return NROW; } }
        /// <summary>
        /// Capacity of the rows array, kept above or equal to NROW; it starts 10 above the row
        /// count and AddRow grows it in steps of 10.
        /// </summary>
        int ARRAYSIZE;

        ValueCalculator calculator = new ValueCalculator();

        /// <summary>
        /// One column-to-value map per row; a null slot means nothing has been stored in that row
        /// yet.
        /// </summary>
        SortedList<int, ValueType>[] rows;

        public RareMatrix(int numberOfColumns, int numberOfRows)
        {

            NCOL = numberOfColumns;
            NROW = numberOfRows;
            if (NCOL > MAX || NROW > MAX) throw new ArgumentOutOfRangeException();
            // The ten spare slots let the first AddRow calls append without reallocating.
            ARRAYSIZE = NROW + 10;
            rows = new SortedList<int, ValueType>[ARRAYSIZE];
        }

        public void OverwriteItem(int columnID, int rowID, ValueType value)
        {
            if (columnID >= NCOL || rowID >= NROW) throw new ArgumentOutOfRangeException();
            SortedList<int, ValueType> row = rows[rowID];
            // Row lists are created lazily on the first write to that row.
            if (row == null) rows[rowID] = row = new SortedList<int, ValueType>();
            if (row.ContainsKey(columnID)) row[columnID] = value;
            else row.Add(columnID, value);
            
        }

        /// <summary>
        /// Adds value to the stored entry through the calculator, so two arcs on one pair sum up.
        /// </summary>
        public void AddItem(int columnID, int rowID, ValueType value)
        {
            ValueType stored;
            // When nothing is stored yet, value is written as given without calling the
            // calculator.
            if (SafeGetItem(columnID, rowID, out stored)) value = calculator.Add(stored, value);
            OverwriteItem(columnID, rowID, value);
        }

        public ValueType GetItem(int columnID, int rowID)
        {
            ValueType v;
            // A missing entry reads as default(ValueType), for example 0 for numeric types.
            if (SafeGetItem(columnID, rowID, out v)) return v;
            return default(ValueType);
            
        }

        public bool SafeGetItem(int columnID, int rowID, out ValueType value)
        {
            value = default(ValueType);
            // Any exception, such as a rowID outside the rows array, is turned into a false result
            // instead of being thrown.
            try
            {
                SortedList<int, ValueType> row = rows[rowID];

                if (row == null) return false;
                if (!row.ContainsKey(columnID)) return false;
                value = row[columnID];
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public ValueType[] GetRow(int rowID)
        {
            ValueType[] result = new ValueType[NCOL];
            // Every column starts at the default, and the stored keys then overwrite their own
            // columns.
            for (int i = 0; i < NCOL; i++) result[i] = default(ValueType);
            if (rows[rowID] != null)
            {
                foreach (KeyValuePair<int, ValueType> kvp in rows[rowID])
                {
                    result[kvp.Key] = kvp.Value;
                }
            }
            return result;
        }

        public ValueType[] GetColumn(int columnID)
        {
            ValueType[] result = new ValueType[NROW];
            for (int i = 0; i < NROW; i++)
            {
                // Rows with no list, or with no key for this column, give the default.
                if ((rows[i] != null) && (rows[i].ContainsKey(columnID))) result[i] = rows[i][columnID];
                else result[i] = default(ValueType);
            }
            return result;
        }

        public void DeleteRow(int rowID)
        {
            // Shifts every later row reference up by one, so row rowID+1 becomes rowID; the array
            // capacity stays the same.
            for (int i = rowID; i < NROW - 1; i++) rows[i] = rows[i + 1];
            // The old last slot still holds its list until the next AddRow replaces it.
            NROW--;
        }

        public void ChangeRow(int rowID, ValueType[] newrow)
        {
            // Needs a dense row of exactly Columns values.
            if (newrow.Length != Columns) throw new ArgumentOutOfRangeException();
            // The whole row is rebuilt, so values the calculator treats as zero are dropped, not
            // stored.
            rows[rowID] = new SortedList<int, ValueType>();
            for (int i = 0; i < Columns; i++)
            {
                if (!calculator.IsZero(newrow[i])) rows[rowID].Add(i, newrow[i]);
            }
        }

        public int AddRow(ValueType[] newrow)
        {
            if (newrow.Length != Columns) throw new ArgumentOutOfRangeException();
            // When full, a 10-slot larger array is allocated and the existing row references are
            // copied over.
            if (Rows >= ARRAYSIZE)
            {
                SortedList<int, ValueType>[] tmp = new SortedList<int, ValueType>[ARRAYSIZE + 10];
                for (int i = 0; i < Rows; i++) tmp[i] = rows[i];
                rows = tmp;
                ARRAYSIZE += 10;
            }
            // Index Rows is the first free slot, because NROW is only incremented afterwards.
            rows[Rows] = new SortedList<int, ValueType>();
            for (int i = 0; i < Columns; i++)
            {
                if (!calculator.IsZero(newrow[i])) rows[Rows].Add(i, newrow[i]);
            }
            NROW++;
            // Returns the new row's index; with 3 rows the row goes to slot 3, NROW becomes 4, and
            // 3 is returned.
            return Rows - 1;
        }

        public void MultiplyRow(int rowID, ValueType value)
        {
            // Working on a dense copy and writing it back through ChangeRow removes any products
            // that become zero.
            ValueType[] row = GetRow(rowID);
            for (int i = 0; i < Columns; i++) row[i] = calculator.Multiple(row[i], value);
            ChangeRow(rowID, row);
        }

        /// <summary>
        /// Adds factor times row sourceRowID to row targetRowID.
        /// </summary>
        void AddRowMultiple(int sourceRowID, int targetRowID, ValueType factor)
        {
            ValueType[] source = GetRow(sourceRowID);
            ValueType[] target = GetRow(targetRowID);
            // target[i] + factor * source[i] for each column, computed on dense copies of both
            // rows.
            for (int i = 0; i < Columns; i++) target[i] = calculator.Add(target[i], calculator.Multiple(factor, source[i]));
            ChangeRow(targetRowID, target);
        }

        /// <summary>
        /// Gaussian elimination to row echelon form; every row switch and row addition is done on
        /// also too. Returns the rank R, and rows R.. are then zero; returns -1 when the messenger
        /// (which may be null) stops the run.
        /// </summary>
        public int MakeUpperTriangularForm(RareMatrix<ValueType, ValueCalculator> also, AnalysisTaskMessenger messenger)
        {
            int rank = 0;
            // rank is the row that receives the next pivot; a column with no nonzero entry at or
            // below that row is skipped and does not raise rank.
            for (int col = 0; col < Columns && rank < Rows; col++)
            {
                // Progress is the share of columns processed, so column 5 of 20 reports 25.
                if (messenger != null && !messenger.Check((int)(col * 100.0 / Columns))) return -1;
                // When the pivot position is zero, the first row below with a nonzero entry in
                // this column is swapped up into the pivot row.
                if (calculator.IsZero(GetItem(col, rank)))
                {
                    if (AllElementsZeroBelow(col, rank)) continue;
                    int found = FindNonZeroItemInColumnBelow(col, rank);
                    SwitchRows(rank, found);
                    also.SwitchRows(rank, found);
                }
                ValueType reciprocal = calculator.Reciprocal(GetItem(col, rank));
                // Each pass clears row j's entry in this column, so the next search can start
                // after j and still find every remaining nonzero row.
                for (int j = FindNonZeroItemInColumnBelow(col, rank); j >= 0; j = FindNonZeroItemInColumnBelow(col, j))
                {
                    // The factor is minus the entry divided by the pivot; with pivot 2 and entry 6
                    // the reciprocal is 0.5, the factor is -3, and 6 + (-3)(2) gives 0.
                    ValueType factor = calculator.Negate(calculator.Multiple(GetItem(col, j), reciprocal));
                    AddRowMultiple(rank, j, factor);
                    also.AddRowMultiple(rank, j, factor);
                }
                rank++;
            }
            // rank counts the pivots found, one per column that produced one.
            return rank;
        }

        public RareMatrix<double, DoubleCalculator> CloneDouble(bool transposed)
        {
            RareMatrix<double, DoubleCalculator> result;
            if (!transposed)
            {
                result = new RareMatrix<double, DoubleCalculator>(Columns, Rows);
                for (int i = 0; i < Rows; i++)
                {
                    if (rows[i] != null)
                    {
                        foreach (KeyValuePair<int, ValueType> kvp in rows[i])
                        {
                            // Each key appears once per row, so AddItem here only writes the value
                            // and never sums.
                            result.AddItem(kvp.Key, i, kvp.Value.ToDouble(null));
                        }
                    }
                }
                return result;
            }

            result = new RareMatrix<double, DoubleCalculator>(Rows, Columns);
            for (int i = 0; i < Rows; i++)
            {
                if (rows[i] != null)
                {
                    foreach (KeyValuePair<int, ValueType> kvp in rows[i])
                    {
                        result.AddItem(i, kvp.Key, kvp.Value.ToDouble(null));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same copy as CloneDouble but keeps ValueType and the calculator.
        /// </summary>
        public RareMatrix<ValueType, ValueCalculator> Clone(bool transposed)
        {
            RareMatrix<ValueType, ValueCalculator> result;
            if (!transposed)
            {
                result = new RareMatrix<ValueType, ValueCalculator>(Columns, Rows);
                for (int i = 0; i < Rows; i++)
                {
                    if (rows[i] != null)
                    {
                        foreach (KeyValuePair<int, ValueType> kvp in rows[i])
                        {
                            result.AddItem(kvp.Key, i, kvp.Value);
                        }
                    }
                }
                return result;
            }

            result = new RareMatrix<ValueType, ValueCalculator>(Rows, Columns);
            for (int i = 0; i < Rows; i++)
            {
                if (rows[i] != null)
                {
                    foreach (KeyValuePair<int, ValueType> kvp in rows[i])
                    {
                        result.AddItem(i, kvp.Key, kvp.Value);
                    }
                }
            }
            return result;
        }
        public void WriteDiag()
        {
            for (int j = 0; j < Rows; j++)
            {
                ValueType[] tmp = GetRow(j);
                for (int i = 0; i < tmp.Length; i++)
                {
                    
                }
            }
        }
        /// <summary>
        /// Builds one text line per row; each value is formatted right-aligned to a width of 2 and
        /// followed by a space, with zeros shown as defaults.
        /// </summary>
        public string WriteMatrix()
        {
            StringBuilder stb = new StringBuilder();
            for (int j = 0; j < Rows; j++)
            {
                ValueType[] tmp = GetRow(j);
                for (int i = 0; i < tmp.Length; i++)
                {
                    stb.Append(string.Format("{0,2} ", tmp[i]));
                }
                stb.AppendLine();
            }
            return stb.ToString();
        }
        /// <summary>
        /// Checks if value in column columnID in rows rowID+1..NROW are all zero.
        /// </summary>
        bool AllElementsZeroBelow(int columnID, int rowID)
        {

            // Values are tested by the calculator, so a double such as 0.4 is not zero.
            for (int j = rowID + 1; j < Rows; j++) if (!calculator.IsZero(GetItem(columnID, j))) return false;
            return true;
        }
        /// <summary>
        /// Finds the rowID of a row under current rowID that contains value in columnID that is non zero
        /// if no such row is found returns -1
        /// </summary>
        int FindNonZeroItemInColumnBelow(int columnID, int rowID)
        {
            // The scan starts strictly below rowID, so the row itself is never returned; -1 means
            // no such row.
            for (int j = rowID + 1; j < Rows; j++) if (!calculator.IsZero(GetItem(columnID, j))) return j;
            return -1;
        }
        /// <summary>
        /// Simply changes row order
        /// </summary>
        void SwitchRows(int rowID1, int rowID2)
        {
            // Only the list references are swapped, including null ones; no entries are copied.
            SortedList<int, ValueType> tmp = rows[rowID1];
            rows[rowID1] = rows[rowID2];
            rows[rowID2] = tmp;
        }
    }
}
