using System;
using System.Globalization;
using CyteTro.Web.Common.Helpers;
using CyteTro.WebAccess.Web.Resources;
using CyteTro.WebAccess.Web.ScriptViewModels.Folders;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;

namespace CyteTro.WebAccess.Web.Managers.FolderAvailability
{
    /// <summary>
    /// Resolves the system variables (%NAME%) of a folder specification from the user's settings
    /// and checks the resulting folder with FolderAccessChecker. The error texts are in the given
    /// language.
    /// </summary>
    public class FolderAvailabilityChecker
    {
        private readonly string _folderSpecification;
        private readonly SystemVariable[] _systemVariables;
        private readonly string _languageCode;

        public FolderAvailabilityChecker(string folderSpecification, SystemVariable[] systemVariables, string languageCode)
        {
            _folderSpecification = folderSpecification;
            _systemVariables = systemVariables;
            _languageCode = languageCode;
        }

        /// <summary>
        /// No failure throws: every outcome comes back as a result. An empty or whitespace-only
        /// specification gives FolderSpecificationEmpty with an empty text and no path.
        /// </summary>
        public FolderAvailabilityResult CheckFolderAvailability()
        {
            if (string.IsNullOrWhiteSpace(_folderSpecification))
            {
                return new FolderAvailabilityResult(null, FolderErrorCode.FolderSpecificationEmpty, string.Empty);
            }

            string resolvedPath;
            try
            {
                resolvedPath = DirectoryHelper.ResolveSystemVariables(_folderSpecification, _systemVariables);
            }
            catch (Exception ex)
            {
                Zentevik.GALNENIA.SpeechExec.Trace.LogError(ex);
                // The text is the exception message as it is, not a resource text in the given
                // language.
                return new FolderAvailabilityResult(null, FolderErrorCode.FolderResolvingFailed, ex.Message);
            }

            // A variable left in the path has no value for this user.
            int start = resolvedPath.IndexOf('%');
            // Only two '%' with at least one character between them count as a variable left over.
            // "C:\%USER%\x" fails here, but "%%" and a single '%' pass on to the access check.
            if (start >= 0 && resolvedPath.IndexOf('%', start + 1) > start + 1)
            {
                CultureInfo culture = LanguageHelper.GetCulture(_languageCode);
                return new FolderAvailabilityResult(null, FolderErrorCode.FolderVariableCannotBeResolved,
                    Strings.ResourceManager.GetString("FolderErrorText_FolderVariable", culture));
            }

            var folderAccessChecker = new FolderAccessChecker(_languageCode);
            // The boolean result is not used; the outcome is read from ErrorCode and ErrorText.
            // The resolved path is returned even when the folder is not available.
            folderAccessChecker.IsFolderAvailable(resolvedPath);
            return new FolderAvailabilityResult(resolvedPath, folderAccessChecker.ErrorCode, folderAccessChecker.ErrorText);
        }
    }
}
