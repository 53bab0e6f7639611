/*
 * An ILogger that does nothing: every method returns without effect, so it can stand in where
 * logging must stay silent.
 */
using System;

namespace Web.Logging
{
	public class TestLogger : ILogger
	{
		// ILogger
		public void Error(Exception exception)
		{
		}

		public void Error(string message, Exception exception = null)
		{
		}

		public void Info(string message)
		{
		}

		public void Debug(string message, bool isEnter = false, bool isExit = false)
		{
		}

		public void Debug(Exception exception)
		{
		}
	}
}
