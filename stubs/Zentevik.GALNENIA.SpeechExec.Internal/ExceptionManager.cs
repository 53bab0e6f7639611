// Stand-in for the exception publishing of the maker's internal library (not available).
using System;

namespace Zentevik.GALNENIA.SpeechExec.Internal.ExceptionManagement
{
	public static class ExceptionManager
	{
		public static string ExceptionString(Exception exception)
		{
			return exception == null ? "" : exception.ToString();
		}

		/// <summary>Publishing means writing the exception to the log.</summary>
		public static void Publish(Exception exception)
		{
			Logging.Logger.LogError(ExceptionString(exception));
		}
	}
}
