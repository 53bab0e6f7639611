/*
 * Logging contract with error, info and debug entries, implemented by Logger and TestLogger.
 */
using System;

namespace Web.Logging
{
	public interface ILogger
	{
		void Error(Exception exception);

		void Error(string message, Exception exception = null);

		void Info(string message);

		void Debug(string message, bool isEnter = false, bool isExit = false);

		void Debug(Exception exception);
	}
}
