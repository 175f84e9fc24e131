/*
 * Declares an exception type that adds nothing beyond a parameterless base constructor.
 */
namespace iSyncrWiFi
{
	class AbortException : System.Exception
	{
		public AbortException() : base()
		{
		}
	}
}
