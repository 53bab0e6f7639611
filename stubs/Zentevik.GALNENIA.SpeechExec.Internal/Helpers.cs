// Stand-in for small helpers of the maker's internal library (not available) that the start-up
// information of Zentevik.GALNENIA.SpeechExec.Trace reads.
using System;

namespace Zentevik.GALNENIA.SpeechExec.Internal
{
	public static class OSFriendlyNameHelper
	{
		public static string FriendlyName => Environment.OSVersion.VersionString;
	}

	public static class DpiHelper
	{
		/// <summary>A web server has no display: no scaling.</summary>
		public static double GetScaleFactor(bool perMonitor)
		{
			return 1.0;
		}
	}

	public static class StartupTimeLogFlag
	{
		public static bool AssemblyInfoHasBeenLogged;
	}
}
