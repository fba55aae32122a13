using System;

namespace ZallaLin
{
    /// <summary>
    /// Generic class for transferring data Event parameters
    /// </summary>
    public class TEventArgs<T> : EventArgs
    {
        /// <summary>
        /// The value is fixed when the object is built and can only be read afterwards.
        /// </summary>
        T _value;
        /// <summary>
        /// constructor: store data
        /// </summary>
        public TEventArgs(T value) { _value = value; }
        /// <summary>
        /// receiver method, accessor method for data
        /// </summary>
        public T Value { get { return _value; } }
    }
}
