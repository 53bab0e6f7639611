using System;

namespace CyteTro.WebAccess.Web.Converters
{
    /// <summary>
    /// Custom exception for failures on audio conversion. Contains some specific constructors for using CyteTro Audio Conversion system.
    /// </summary>
    public sealed class AudioConversionException : Exception
    {
        #region Constructors

        /// <summary>
        /// Standard constructors for this exception.
        /// </summary>
        public AudioConversionException()
        {
        }

        public AudioConversionException(String message) : base(message)
        {
        }

        /// <summary>
        /// Only the message is copied; the inner exception and its stack trace are not kept.
        /// </summary>
        public AudioConversionException(Exception x) : base(x.Message)
        {
        }
        #endregion
    }
}
