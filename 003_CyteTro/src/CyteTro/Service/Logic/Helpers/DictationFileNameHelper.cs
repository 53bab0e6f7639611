/*
 * Classifies file names by extension and checks new dictation names against a fixed pattern.
 * Extension checks ignore case: the EndsWith calls pass true with a null culture, and the audio
 * check lowercases the extension first. Methods are virtual, so a subclass can replace any check.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace CyteTro.Service.Logic.Helpers
{
    public class DictationFileNameHelper
    {
        /// <summary>
        /// Either 3 to 254 characters, where whitespace may appear only in the middle and the first
        /// character cannot be a dot, or 1 to 2 characters with no whitespace. For example, "my
        /// note.ds2" matches, while " note" and "note " do not.
        /// </summary>
        public const string ValidateNewAudioFileNameRegExp =
            @"^([A-Za-z0-9_\-\(\)@][A-Za-z0-9_\-\(\)@\.\s]{1,252}[A-Za-z0-9_\-\(\)@\.]|([A-Za-z0-9_\-\(\)@][A-Za-z0-9_\-\(\)@\.]?))$";

        public const string XmlExtension = ".xml";
        public const string Ds2Extension = ".ds2";
        public const string DssExtension = ".dss";
        public const string WavExtension = ".wav";
        public const string Mp3Extension = ".mp3";
        public const string M4aExtension = ".m4a";

        public static readonly string[] MediaExtensions =
        {
            Mp3Extension,
            WavExtension,
            DssExtension,
            Ds2Extension,
            ".wma",
            ".dra",
            M4aExtension
        };

        public virtual bool IsProperlyNamedXmlFile(string xmlFileName) =>
            xmlFileName.EndsWith(XmlExtension, true, null);

        public virtual bool IsProperlyNamedAudioFile(string audioFileName)
        {
            // Path.GetExtension keeps the leading dot, so "Rec.MP3" gives ".mp3" and matches; a
            // name without a dot gives an empty extension and so false.
            var extension = System.IO.Path.GetExtension(audioFileName).ToLowerInvariant();
            return MediaExtensions.Contains(extension);
        }

        public virtual bool IsDs2File(string audioFileName) =>
            audioFileName.EndsWith(Ds2Extension, true, null);

        public virtual bool IsDssFile(string audioFileName) =>
            audioFileName.EndsWith(DssExtension, true, null);

        public virtual bool IsWavFile(string audioFileName) =>
            audioFileName.EndsWith(WavExtension, true, null);

        public virtual bool IsMp3File(string audioFileName) =>
            audioFileName.EndsWith(Mp3Extension, true, null);

        public virtual string GetAudioFileName(string xmlFileName)
        {
            // Cuts at the last dot, so "job.xml" gives "job" and "a.ds2.xml" gives "a.ds2"; any
            // name not ending in .xml gives null.
            return IsProperlyNamedXmlFile(xmlFileName) ? xmlFileName.Remove(xmlFileName.LastIndexOf('.')) : null;
        }

        public virtual void ValidateNewAudioFileName(string newDictationName)
        {
            if (!Regex.IsMatch(newDictationName, ValidateNewAudioFileNameRegExp))
            {
                // A plain Exception with no message is thrown when the pattern does not match.
                throw new Exception();
            }
        }
    }
}
