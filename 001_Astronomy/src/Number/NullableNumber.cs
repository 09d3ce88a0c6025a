using System;

namespace Number
{
    /// <summary>
    /// A reference-type wrapper around a T. The wrapper itself can be null, but Value is always a
    /// T.
    /// </summary>
    [Serializable]
    public class NullableNumber<T>: IComparable<T>,IEquatable<T> where T:struct,IComparable<T>, IEquatable<T>
    {
        // A Nullable<T> can be constructed using any value of its
        // underlying type.

		[System.Runtime.TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		public NullableNumber(T value) { Value = value; }

        /// <summary>
        /// Value stays default(T), for example 0 for int.
        /// </summary>
        public NullableNumber() { }
		// Used to convert a Nullable<T> value back to its underlying type T.


		public static explicit operator T(NullableNumber<T> value) { return value.Value; }

        // Used to convert a value of the underlying type T to a Nullable<T>.

        public static implicit operator NullableNumber<T>(T value) { return new NullableNumber<T>(value); }
        public T Value { get; set; }

		#region Object רישה מחלקת
		/// <summary>
		/// Matches both a bare T and another NullableNumber&lt;T&gt;, so new
		/// NullableNumber&lt;int&gt;(3).Equals(3) is true.
		/// </summary>
		public override bool Equals(object other)
		{
            if (other is T)
                return Value.Equals(other);
            else if (!(other is NullableNumber<T>))
                return false;
            else
            {
                return (other as NullableNumber<T>).Value.Equals(Value);
            }
		}
		/// <summary>
		/// Hashes like the bare value, keeping equal values consistent with Equals.
		/// </summary>
		public override int GetHashCode() {return Value.GetHashCode();}

		public override string ToString() { return Value.ToString(); }
		#endregion

        public int CompareTo(T other) { return Value.CompareTo(other); }

        public bool Equals(T other) { return Value.Equals(other);}
    }
}
