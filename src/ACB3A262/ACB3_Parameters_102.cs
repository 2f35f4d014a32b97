namespace Torvomex.ACB3A262
{
	/// <summary>
	/// Pairs ACB3_Defaults_102 with ACB3_Limits_102; both are created in the constructor.
	/// </summary>
	public class ACB3_Parameters_102 : ACB3_Parameters
	{
		/// <summary>
		///	Initializes a new instance of the ACB3_Parameters_102 class.
		///</summary>
		public ACB3_Parameters_102()
		{
			_Defaults = new ACB3_Defaults_102();
			_Limits = new ACB3_Limits_102();
		}
	} // ACB3_Parameters_102
} // Torvomex.ACB3A262
