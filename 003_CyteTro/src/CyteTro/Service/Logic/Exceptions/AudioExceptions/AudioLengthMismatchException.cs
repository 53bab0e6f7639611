/*
 * Reports that a dictation's length disagrees with its audio file's sound length, with a fixed
 * message and a ShowExportLocally flag chosen by the thrower.
 */
using DranoNor.WebDrive.WebDriveServerLogic.Exceptions;

namespace CyteTro.Service.Logic.Exceptions.AudioExceptions
{
    public class AudioLengthMismatchException : WebDriveServerBaseException
    {
        public bool ShowExportLocally { get; set; }

        /// <summary>
        /// ShowExportLocally is false when the caller omits the argument.
        /// </summary>
        public AudioLengthMismatchException(bool showExportLocally= false
            ) 
            : base("The dictation length does not match with the audio file's sound length.")
        {
            ShowExportLocally = showExportLocally;
        }
    }
}
