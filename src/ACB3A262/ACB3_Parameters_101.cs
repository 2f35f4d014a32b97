/*
 * Pairs a new ACB3_Defaults_101 with a new ACB3_Limits_101 when constructed.
 */
namespace Torvomex.ACB3A262
{
    public class ACB3_Parameters_101 : ACB3_Parameters
    {
        public ACB3_Parameters_101()
        {
            _Defaults = new ACB3_Defaults_101();
            _Limits = new ACB3_Limits_101();
        }
    }
}
