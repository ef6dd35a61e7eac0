/*
 * Provides a fixed-length, array-backed vector that is generic over its element type, plus a
 * double version with dot product, element-wise addition and subtraction, and a squared length.
 * Every binary operation checks that both operands have the same Count and throws
 * ArgumentException otherwise. Results are new vectors, and the operands are left unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ThirdPartyMatrix
{
    public class Vector<T> : IEnumerable<T> {
        protected T[] _items;
        

        /// <summary>
        /// Copies the sequence into a new array, so later changes to the source do not reach the
        /// vector.
        /// </summary>
        public Vector(IEnumerable<T> items)
        {
            _items = items.ToArray();
        }

        /// <summary>
        /// Fills all n slots with the same value; for reference types, every slot refers to one
        /// object.
        /// </summary>
        public Vector(int n, T defaultValue) {
            _items = new T[n];
            for (int i = 0; i < n; i++) _items[i] = defaultValue;
        }


        public T this[int index]
        {
            get { return _items[index]; }
            set { _items[index] = value; }
        }

        public int Count
        {
            get { return _items.Length; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return ((IEnumerable<T>)_items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class VectorD : Vector<double>
    {
        public VectorD(IEnumerable<double> items) : base(items)
        {
        }

        public VectorD(int n, double defaultValue = 0) : base(n, defaultValue)
        {
        }

        /// <summary>
        /// Sum of products of matching elements: (1,2,3) with (4,5,6) gives 4 + 10 + 18 = 32.
        /// </summary>
        public static double Dot(VectorD a, VectorD b) {
            if(a.Count != b.Count) throw new ArgumentException("a.Count!=b.Count");
            double sum = 0;
            for(int i= 0 ;i<a.Count;i++) sum+= a[i]*b[i];
            return sum;
        }
        public static VectorD operator +(VectorD a, VectorD b) {
            if(a.Count != b.Count) throw new ArgumentException("a.Count!=b.Count");
            VectorD retVal = new VectorD(a.Count, 0);
            for (int i = 0; i < a.Count; i++) retVal[i] = a[i] + b[i];
            return retVal;
        }
        public static VectorD operator -(VectorD a, VectorD b) {
            if(a.Count != b.Count) throw new ArgumentException("a.Count!=b.Count");
            VectorD retVal = new VectorD(a.Count, 0);
            for (int i = 0; i < a.Count; i++) retVal[i] = a[i] - b[i];
            return retVal;
        }

        /// <summary>
        /// Returns the sum of squared components with no square root taken, so (3,4) gives 25
        /// rather than 5.
        /// </summary>
        public double Magnitude() {
            double retVal = 0;
            for (int i = 0; i < Count; i++) {
                retVal += _items[i] * _items[i];
            }
            return retVal;
        }

        /// <summary>
        /// Squared magnitude of the difference: (1,1) and (4,5) differ by (3,4) and give 25.
        /// </summary>
        public static double Distance(VectorD a, VectorD b) {
            if (a.Count != b.Count) throw new ArgumentException("a.Count!=b.Count");
            return (a - b).Magnitude();
        }
    }
}
