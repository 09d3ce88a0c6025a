using System.Windows.Forms;


namespace Astronomy
{
	/// <summary>
	/// Calculate the deltaT.
	/// </summary>
	public class deltaT
	{
        /// <summary>
        /// Provides the value for Dalta T
        /// </summary>
        public double Value { get; protected set; }
        protected deltaT() { }
		public deltaT(int days)
		{
            double d2 = days;
			// This is a quadratic in days; at days = 0 it yields 1.171724.
			Value = 2.85185e-13 * d2 * d2 - 1.15647e-6 * d2 + 1.171724;
		}
	}
}
