/*
 * Wraps a RareMatrix as a Petri net incidence matrix in two layouts: AdjacencyMatrix stores
 * transitions as rows and places as columns, and TransposedAdjacencyMatrix stores places as rows
 * and transitions as columns. Both wrappers take the place before the transition in every item
 * accessor, and each swaps the order where its storage needs it. Row operations act on whatever
 * the rows hold in that layout. Clone, TransposedClone and CloneDouble wrap a copy from RareMatrix
 * in a new wrapper. The transposed copy goes into the opposite wrapper type, so its rows keep
 * their meaning.
 */
using System;
using PetriNetBase;
using System.Windows.Forms;

namespace AdjacencyAnalysisModule
{
	public class AdjacencyMatrix<ValueType, ValueCalculator> where ValueType : IConvertible where ValueCalculator: ICalculator<ValueType>, new()
	{
		/// <summary>
		/// The only storage: every member delegates to it, so bounds checks, defaults and
		/// exceptions are whatever RareMatrix does.
		/// </summary>
		private RareMatrix<ValueType, ValueCalculator> matrix;

		public int Transitions
		{
			get
			{
				return matrix.Rows;
			}

		}

		public int Places
		{
			get
			{
				return matrix.Columns;
			}

		}

		/// <summary>
		/// The transposed constructor passes the same two counts in the opposite order, matching
		/// its swapped Rows and Columns mapping.
		/// </summary>
		public AdjacencyMatrix(int numberOfPlaces, int numberOfTransitions)
		{
            matrix = new RareMatrix<ValueType, ValueCalculator>(numberOfPlaces, numberOfTransitions);
		}

        /// <summary>
        /// Keeps the given matrix as storage and reads its rows as transitions; the clone methods
        /// of both wrapper types build their results here.
        /// </summary>
        public AdjacencyMatrix(RareMatrix<ValueType, ValueCalculator> rarematrix)
        {
            matrix = rarematrix;
        }

		/// <summary>
		/// Arguments reach RareMatrix in place, transition order, the column-then-row order GetItem
		/// documents.
		/// </summary>
		public void AddItem(int placeID, int transitionID, ValueType value)
		{
            matrix.AddItem(placeID, transitionID, value);
		}

        public void OverwriteItem(int placeID, int transitionID, ValueType value)
        {
            matrix.OverwriteItem(placeID, transitionID, value);
        }

		/// <summary>
		/// Always returns value, even if it's wrong because of wrong indexing (use safegetitem instead if needed)
		/// </summary>
		/// <param name="place_colID"></param>
		/// <param name="transition_rowID"></param>
		/// <returns></returns>
		public ValueType GetItem(int place_colID, int transition_rowID)
		{
            return matrix.GetItem(place_colID, transition_rowID);
		}

		/// <summary>
		/// Use instead of GetItem when the indices may be out of range; the bool tells whether
		/// value holds a real entry.
		/// </summary>
		public bool SafeGetItem(int placeID, int transitionID, out ValueType value)
		{
			return matrix.SafeGetItem(placeID, transitionID, out value);
		}

		/// <summary>
		/// A row here is one transition's entries across all places; GetColumn gives one place's
		/// entries across all transitions.
		/// </summary>
		public ValueType[] GetRow(int transitionID)
		{
			return matrix.GetRow(transitionID);
		}

		public ValueType[] GetColumn(int placeID)
		{
			return matrix.GetColumn(placeID);
		}

		public void DeleteRow(int transitionID)
		{
			matrix.DeleteRow(transitionID);
		}

		public void MultiplyRow(int transitionID, ValueType value)
		{
			matrix.MultiplyRow(transitionID, value);
		}

		public int AddRow(ValueType[] newrow)
		{
			return matrix.AddRow(newrow);
		}

		public void WriteDiag()
		{
			matrix.WriteDiag();
		}

		public string WriteMatrix()
		{
			return matrix.WriteMatrix();
		}

		/// <summary>
		/// Clone(false) keeps the layout, while TransposedClone passes true and puts the result in
		/// the other wrapper type.
		/// </summary>
		public AdjacencyMatrix<ValueType, ValueCalculator> Clone()
		{
			return new AdjacencyMatrix<ValueType, ValueCalculator>(matrix.Clone(false));
		}

		public TransposedAdjacencyMatrix<ValueType, ValueCalculator> TransposedClone()
		{
			return new TransposedAdjacencyMatrix<ValueType, ValueCalculator>(matrix.Clone(true));
		}

		/// <summary>
		/// Converts entries to double in the same layout so the copy uses DoubleCalculator
		/// arithmetic.
		/// </summary>
		public AdjacencyMatrix<double, DoubleCalculator> CloneDouble()
		{
			return new AdjacencyMatrix<double, DoubleCalculator>(matrix.CloneDouble(false));
		}

		public int MakeUpperTriangularForm(RareMatrix<ValueType, ValueCalculator> also, AnalysisTaskMessenger messenger)
		{
			return matrix.MakeUpperTriangularForm(also, messenger);
		}
	}

	public class TransposedAdjacencyMatrix<ValueType, ValueCalculator> where ValueType : IConvertible where ValueCalculator : ICalculator<ValueType>, new()
	{
		private RareMatrix<ValueType, ValueCalculator> matrix;

		public int Transitions
		{
			get
			{
				return matrix.Columns;
			}

		}

		public int Places
		{
			get
			{
				return matrix.Rows;
			}

		}

		public TransposedAdjacencyMatrix(int numberOfPlaces, int numberOfTransitions)
		{
			matrix = new RareMatrix<ValueType, ValueCalculator>(numberOfTransitions, numberOfPlaces);
		}

		public TransposedAdjacencyMatrix(RareMatrix<ValueType, ValueCalculator> rarematrix)
		{
			matrix = rarematrix;
		}

		/// <summary>
		/// Swapped to transition, place before delegating because this storage keeps places as
		/// rows.
		/// </summary>
		public void AddItem(int placeID, int transitionID, ValueType value)
		{
            matrix.AddItem(transitionID, placeID, value);
		}

        public void OverwriteItem(int placeID, int transitionID, ValueType value)
        {
            matrix.OverwriteItem(transitionID, placeID, value);
        }

		/// <summary>
		/// Always returns value, even if it's wrong because of wrong indexing (use safegetitem instead if needed)
		/// </summary>
		/// <param name="placeID"></param>
		/// <param name="transitionID"></param>
		/// <returns></returns>
		public ValueType GetItem(int placeID, int transitionID)
		{
            return matrix.GetItem(transitionID, placeID);
		}

		public bool SafeGetItem(int placeID, int transitionID, out ValueType value)
		{
			return matrix.SafeGetItem(transitionID, placeID, out value);
		}

		/// <summary>
		/// Here a row is one place's entries across all transitions, so DeleteRow, MultiplyRow and
		/// AddRow act on places.
		/// </summary>
		public ValueType[] GetRow(int placeID)
		{
			return matrix.GetRow(placeID);
		}

		public ValueType[] GetColumn(int transitionID)
		{
			return matrix.GetColumn(transitionID);
		}

		public void DeleteRow(int placeID)
		{
			matrix.DeleteRow(placeID);
		}

		public void MultiplyRow(int placeID, ValueType value)
		{
			matrix.MultiplyRow(placeID, value);
		}

		public int AddRow(ValueType[] newrow)
		{
			return matrix.AddRow(newrow);
		}

		public void WriteDiag()
		{
			matrix.WriteDiag();
		}

		public string WriteMatrix()
		{
			return matrix.WriteMatrix();
		}

		public TransposedAdjacencyMatrix<ValueType, ValueCalculator> Clone()
		{
			return new TransposedAdjacencyMatrix<ValueType, ValueCalculator>(matrix.Clone(false));
		}

		public AdjacencyMatrix<ValueType, ValueCalculator> TransposedClone()
		{
			return new AdjacencyMatrix<ValueType, ValueCalculator>(matrix.Clone(true));
		}

		public TransposedAdjacencyMatrix<double, DoubleCalculator> CloneDouble()
		{
			return new TransposedAdjacencyMatrix<double, DoubleCalculator>(matrix.CloneDouble(false));
		}

		public int MakeUpperTriangularForm(RareMatrix<ValueType, ValueCalculator> also, AnalysisTaskMessenger messenger)
		{
			return matrix.MakeUpperTriangularForm(also, messenger);
		}
	}
}
