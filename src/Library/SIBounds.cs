using System;

namespace Torvomex.Library
    {
    /// <summary>
    /// The upper and lower limit of a setting; a value on either limit is in range.
    /// </summary>
    public struct SIBounds<T> where T : IComparable<T>
        {
        #region variables

        private T m_Upper;
        private T m_Lower;

        #endregion

        /// <summary>
        /// The upper limit comes first. If the arguments are swapped so that upper is below lower,
        /// InRange is false for every value.
        /// </summary>
        public SIBounds(T upper, T lower)
            {
            m_Upper = upper;
            m_Lower = lower;
            }

        public bool InRange(T value)
            {
            return value.CompareTo(m_Lower) >= 0 && value.CompareTo(m_Upper) <= 0;
            }
        }
    }
