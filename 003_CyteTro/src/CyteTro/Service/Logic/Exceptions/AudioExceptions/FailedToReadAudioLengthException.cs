/*
 * Reports that a dictation's sound length could not be read from its audio file; it carries only a
 * fixed message.
 */
using DranoNor.WebDrive.WebDriveServerLogic.Exceptions;

namespace CyteTro.Service.Logic.Exceptions.AudioExceptions
{
    public class FailedToReadAudioLengthException : WebDriveServerBaseException
    {
        public FailedToReadAudioLengthException()
            :base("Could not read sound length of the dictation from the audio file.")
        {
        }
    }
}
