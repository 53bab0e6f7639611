/*
 * Exception whose message is looked up in resources under the key Error_ followed by the enum
 * value's name. An additional message, when given, is inserted into that text with string.Format.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Text;
using System.Windows;

namespace MivoRio.UploadService.Client
{
    internal class UploadServiceException : Exception
    {
        private UploadServiceExceptionType ExceptionType;
        private string AdditionalMessage;
           
        public UploadServiceException(UploadServiceExceptionType type, string additionalMessage = null)
        {
            ExceptionType = type;
            AdditionalMessage = additionalMessage;
        }

        public override string Message
        {
            get
            {
                if (string.IsNullOrEmpty(AdditionalMessage))
                {
                    // Example: with type X and no additional text, the resource Error_X is
                    // returned unformatted, so any braces in it are kept as they are.
                    return Res.GetString($"Error_{ExceptionType}");
                }
                // With additional text abc, the resource text is formatted with abc as argument
                // {0}.
                return string.Format(Res.GetString($"Error_{ExceptionType}"), AdditionalMessage);
            }
        }
    }
}
