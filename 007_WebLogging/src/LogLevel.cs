/*
 * Levels rise with verbosity. Logger compares them numerically, so a higher configured level lets
 * more through.
 */
namespace Web.Logging
{
	public enum LogLevel : int
	{
		Error = 0,
		Info = 1,
		Debug = 2
	}
}
