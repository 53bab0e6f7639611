using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Shared.Exceptions;
using CyteTro.Core.Web;
using CyteTro.WebAccess.Web.Helpers;
using CyteTro.WebAccess.Web.InfoProvider;
using CyteTro.WebAccess.Web.ScriptViewModels;
using System;
using System.Web.Mvc;
using Logger = Zentevik.GALNENIA.SpeechExec.Trace;
using WebDriveServerLogic = DranoNor.WebDrive.WebDriveServerLogic;
using WebLogging = global::Web.Logging;

namespace CyteTro.WebAccess.Web.DictationOperations
{
    /// <summary>
    /// Abstracts away method needed for doing operations on a dictation in MivoRio
    /// All operations:
    /// Search, Edit dictation and modify state, Cancel and finish transcription
    /// all start with following internal steps:
    /// 1) Connect to the database
    /// 2) Get all information about the dictation 
    /// 3) Verify dictation's initial state
    /// Replace with {FolderPath}\{Hierarchy} with full path when working on _DictationPath
    /// </summary>
    /// <typeparam name="TRequest">EditDictationRequest</typeparam>
    /// <typeparam name="TResult">return value</typeparam>
    public abstract class DictationOperationBase<TRequest, TResult>
        where TRequest : EditDictationRequest
        where TResult : ModifyDictationResult, new()
    {
        #region Private fields

        /// <summary>
        /// Physical path of directory identified by _Request.DirectoryID
        /// </summary>
        protected string _FolderPath;

        /// <summary>
        /// Physical path of dictation (includes file name)
        /// </summary>
        protected string _DictationFullPath;

        #endregion

        #region Protected fields

        /// <summary>
        /// Request containing input data for Doing an operation
        /// (includes dictation name, output server directory root path,
        /// Dictation location in hierarchy)
        /// </summary>
        protected TRequest _Request;

        /// <summary>
        /// Contains all information about dictation
        /// </summary>
        protected IDictationProperty _DictInfo;

        /// <summary>
        /// Object that contains all relevant information about user
        /// </summary>
        protected UserInformationProvider _UserInfoProvider;

        /// <summary>
        /// Content of this object will be returned to the requester
        /// </summary>
        protected TResult _Result;

        /// <summary>
        /// Utility that helps us to define String properties of the dictation
        /// </summary>
        protected DictationHelper _DictHelper;

        /// <summary>
        /// Passed to Dictation when the result is built, to derive state-related display values.
        /// </summary>
        protected CyteTro.Service.Web.Common.Helpers.DictationStateHelper _DictStateHelper;

        /// <summary>
        /// Object that constructs the response message in case of error
        /// </summary>
        protected ErrorHelper _ErrorHelper;

        #endregion

        #region Protected methods and properties

        /// <summary>
        /// Code of the error message which
        /// will be displayed to the user
        /// in case one of the internal steps of this operation fail.
        /// </summary>
        protected abstract string ErrorCode { get; }

        /// <summary>
        /// Checks state of _DictInfo
        /// </summary>        
        protected abstract bool CheckDictationState();

        /// <summary>
        /// Each "operation" has specific built in logic
        /// </summary>
        protected abstract void DoOperation();

        /// <summary>
        /// When true, Execute records the state and last user before DoOperation so that the user
        /// information provider can restore them later.
        /// </summary>
        protected virtual bool IsCancelable { get { return false; } }

        /// <summary>
        /// Subclasses that delete, move or have the state changed elsewhere return false, so that
        /// Execute does not write the properties back or refresh the cache.
        /// </summary>
        protected virtual bool ShouldSaveModifiedDictInfo { get { return true; } }

        #endregion

        #region Public methods and properties

        public bool IsAuthor
        {
            get
            {
                return _UserInfoProvider.Role == Service.Web.Common.Types.UserRole.Author;
            }
        }

        public bool IsTypist
        {
            get { return _UserInfoProvider.Role == Service.Web.Common.Types.UserRole.Transcriptionist; }
        }

        public DictationOperationBase(TRequest request)
        {
            Logger.LogEnter();

            _Request = request;
            _Result = new TResult();
            _UserInfoProvider = OF.GetInstance<UserInformationProvider>();
            _DictHelper = OF.GetInstance<DictationHelper>();
            _DictStateHelper = OF.GetInstance<CyteTro.Service.Web.Common.Helpers.DictationStateHelper>();
            _ErrorHelper = OF.GetInstance<ErrorHelper>();
        }

        /// <summary>
        /// Function is running template operation
        /// for requested dictation.
        /// </summary>
        /// <returns>If successful for serialized object of class ModifyDictationResult,
        /// else serialized object of ErrorResult.</returns>
        public JsonResult Execute()
        {
            Logger.LogEnter();

            try
            {
                // This must run first: every later step uses _FolderPath and _DictationFullPath.
                GetDictationPath();

                // SkipFurtherSteps is only returned by an OnFileNotFoundWhenGettingDictProps
                // override; the result then holds no Dictation.
                if(GetDictationProps() == OperationAfterGetDictProps.SkipFurtherSteps)
                {
                    _Result.IsOperationSuccessful = true;
                    return new JsonResult { Data = _Result };
                }

                AfterGetDictationProps();

                // The state is checked after the properties are read and before any change, so a
                // dictation changed by someone else in the meantime is not overwritten.
                if (!CheckDictationState())
                    throw new WebDriveServerLogic.Exceptions.DictationExceptions.DictationChangedOnServerException();

                if (IsCancelable)
                {
                    // These are the values from before DoOperation changes them.
                    _UserInfoProvider.RevertToState = _DictInfo.State;
                    _UserInfoProvider.LastUserNameToRevert = _DictInfo.LastUserName;
                }

                DoOperation();

                // Mark the change in the DictInfo file
                _DictInfo.SetCustomProperty("LastModified", _UserInfoProvider.UtcNowWithTimezoneOffset);

                // The LastModified property set above is persisted only when this is true.
                if (ShouldSaveModifiedDictInfo)
                {
                    _DictInfo.SaveDictationProperties();
                    UpdateItemInCache();
                }

                // This runs after the save, so a subclass that moves the file works on the already
                // updated properties.
                AfterDoOperation();

                _Result.Dictation = new Dictation(_DictInfo, _UserInfoProvider, _DictHelper, _DictStateHelper, _Request.DictationID);
                _Result.Dictation.DirectoryID = _Request.DirectoryID;
                _Result.Dictation.Hierarchy = _Request.Hierarchy;
                _Result.Dictation.SetHierarchyColumnValue(_FolderPath, _Request.Hierarchy);

                // Returns MarkerInformation for the started dictation
                _Result.IsOperationSuccessful = true;
                return new JsonResult { Data = _Result };
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                // Every failure, including the state check and the path check, becomes an error
                // JSON that uses the subclass's ErrorCode.
                return _ErrorHelper.ConstructDictationErrorResult(ex, ErrorCode);
            }
        }

        /// <summary>
        /// Removes the dictation related item in cache
        /// </summary>
        protected void RemoveItemFromCache()
        {
            Logger.LogEnter();
            CacheManagement.DictationCacheManager.I.RemoveDictationCacheItem(_FolderPath, _DictationFullPath);
        }

        /// <summary>
        /// Updates the dictation related item in cache
        /// </summary>
        protected void UpdateItemInCache()
        {
            Logger.LogEnter();
            try
            {
                // A cache failure is only logged, because the dictation has already been saved to
                // disk.
                CacheManagement.DictationCacheManager.I.AddOrUpdateDictationCacheItem(_FolderPath, _DictInfo);
            }
            catch (Exception e)
            {
                Logger.LogError(e);
            }
        }
    

        #endregion

        #region Private methods

        protected OperationAfterGetDictProps GetDictationProps()
        {
            Logger.LogEnter();

            try
            {
                DictationPropertyControl dictationPropertyCtrl = OF.GetInstance<DictationPropertyControl>();
                _DictInfo = dictationPropertyCtrl.GetDictationProperty(_DictationFullPath);
            }
            catch (ExFileNotFound ex)
            {
                Logger.LogError(ex);
                // A stale cache entry for a vanished file is removed whatever the subclass decides
                // next.
                RemoveItemFromCache();

                return OnFileNotFoundWhenGettingDictProps(ex);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                throw;
            }

            return OperationAfterGetDictProps.ContinueOperationExecution;
        }


        /// <summary>
        /// In case the directory ID store in Cookie does not exist our database,
        /// we come back with root directory path to continue search process on root.
        /// </summary>
        private void GetDictationPath()
        {
            Logger.LogEnter();
            // Get directory path based on its Directory ID in our database
            _FolderPath = OF.GetInstance<FolderHelper>(_UserInfoProvider).GetResolvedPathByDirectoryID(_Request.DirectoryID);
            // Hierarchy and Name come from the request, so "..", or a rooted value (which makes
            // Path.Combine discard the earlier parts), could point outside the folder; the check
            // below rejects that.
            _DictationFullPath = System.IO.Path.Combine(_FolderPath, _Request.Hierarchy, _Request.Name);
            if (!IsWithinFolder(_FolderPath, _DictationFullPath))
                throw new UnauthorizedAccessException("Dictation path is outside of the requested directory.");
        }

        /// <summary>
        /// Checks that the given path resolves to a location inside the given folder.
        /// </summary>
        private static bool IsWithinFolder(string folderPath, string path)
        {
            // The folder path is normalised to end in exactly one separator, so "C:\a" does not
            // match "C:\ab\x". A null or empty folder falls back to the current directory.
            string basePath = System.IO.Path.GetFullPath(string.IsNullOrEmpty(folderPath) ? "." : folderPath)
                .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar)
                + System.IO.Path.DirectorySeparatorChar;
            string fullPath = System.IO.Path.GetFullPath(path);
            // The comparison ignores case, as Windows paths do.
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        protected virtual OperationAfterGetDictProps OnFileNotFoundWhenGettingDictProps(Exception ex)
        {
            // By default a missing file is reported to the user as a dictation deleted on the
            // server.
            throw new Service.Logic.Exceptions.DictationExceptions.DictationDeletedOnServerException(ex);
        }

        /// <summary>
        /// Allows to add additional operations after GetDictationProps executed, in case they are needed.
        /// </summary>
        protected virtual void AfterGetDictationProps()
        { }

        /// <summary>
        /// Allows to add additional operations after DoOperation executed, in case they are needed.
        /// </summary>
        protected virtual void AfterDoOperation()
        { }
    }
}
