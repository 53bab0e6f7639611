/*
 * Thrown when a converter's computed PCM output length is zero.
 */
using System;

namespace CyteTro.WebAccess.Web.Converters
{
	public sealed class ZeroDurationFileException : Exception
	{
		public ZeroDurationFileException()
			: base()
		{
		}
	}
}
