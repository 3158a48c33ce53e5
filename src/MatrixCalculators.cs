/*
 * Supplies the element arithmetic that the generic matrix types use, picked by type parameter as
 * in AdjacencyMatrix<short, ShortCalculator>. One class does plain double arithmetic, and the
 * other casts each short result back to short.
 */
using System;

namespace AdjacencyAnalysisModule
{
    /// <summary>
    /// Double számokhoz illesztett számoló algoritmus.
    /// </summary>
    public class DoubleCalculator : ICalculator<double>
    {
        public double Add(double val1, double val2)
        {
            return val1 + val2;
        }

        public double Subtract(double val1, double val2)
        {
            return val1 - val2;
        }

        public double Multiple(double val1, double val2)
        {
            return val1 * val2;
        }

        public double Divide(double val1, double val2)
        {
            return val1 / val2;
        }

        public double Reciprocal(double val)
        {
            return 1.0 / val;
        }

        public double Negate(double val)
        {
            return -val;
        }

        /// <summary>
        /// Exact comparison with no tolerance, so Eq(0.1 + 0.2, 0.3) is false.
        /// </summary>
        public bool Eq(double val1, double val2)
        {
            return val1 == val2;
        }

        public bool IsZero(double val)
        {
            return val == 0;
        }
    }

    /// <summary>
    /// Short számokhoz illesztett számoló algoritmus.
    /// </summary>
    public class ShortCalculator : ICalculator<short>
    {
        /// <summary>
        /// In an unchecked context the cast wraps, so Add(32767, 1) gives -32768.
        /// </summary>
        public short Add(short val1, short val2)
        {
            return (short)(val1 + val2);
        }

        public short Subtract(short val1, short val2)
        {
            return (short)(val1 - val2);
        }

        public short Multiple(short val1, short val2)
        {
            return (short)(val1 * val2);
        }

        /// <summary>
        /// Integer division truncates toward zero: 7 / 2 gives 3 and -7 / 2 gives -3.
        /// </summary>
        public short Divide(short val1, short val2)
        {
            return (short)(val1 / val2);
        }

        /// <summary>
        /// The cast truncates the double quotient, so 1 and -1 return themselves and any value of
        /// magnitude 2 or more returns 0.
        /// </summary>
        public short Reciprocal(short val)
        {
            return (short)(1.0 / val);
        }

        public short Negate(short val)
        {
            return (short)-val;
        }

        public bool Eq(short val1, short val2)
        {
            return val1 == val2;
        }

        public bool IsZero(short val)
        {
            return val == 0;
        }
    }
}
