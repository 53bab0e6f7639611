/*
 * Runs uploads of dictation files from a connected source into a web session, with at most one
 * session at a time held in a static slot. StartNewUpload checks the configuration and other
 * download software, then installs a new session only if the slot is free and runs it. A run scans
 * the device folders, picks a web session and an author, uploads files two at a time, and collects
 * issues in a shared error bag. Files that were not uploaded keep the session pending, so
 * RestartUpload can retry them without a new scan. The last run's errors are kept for
 * ShowLastErrorList.
 */
namespace MivoRio.UploadService.Device
{
	using System;
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Runtime.Serialization.Json;
	using System.Threading;
	using System.Threading.Tasks;

	using NLog;

	using MivoRio.UploadService;
	using MivoRio.UploadService.Client;
	using MivoRio.UploadService.Lib;
	using MivoRio.UploadService.UI;

	using CyteTro.WebAccess.Web.UploadClient;
	using Helpers;

	internal class FileUploadSession
	{
		private static NLog.ILogger logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Holds at most one session. It is swapped with Interlocked so that a caller installs its
		/// session only when the slot is null. It is cleared when a start is refused, on cancel,
		/// and when a run ends with no files left.
		/// </summary>
		private static FileUploadSession CurrentSession;
		/// <summary>
		/// Errors of the most recently finished run, or null when it had none, which makes
		/// HasLastErrorList false.
		/// </summary>
		private static UploadErrorInfo[] LastSessionSavedErrors;

		public static void StartNewUpload(ISourceDevice deviceInfo)
		{
			logger.Enter();
			try
			{
				// Either refusal also clears the slot, which drops a pending failed session, so
				// RestartUpload then has nothing to resume.
				if (!Configuration.Application.AutomaticUploadEnabled)
				{
					logger.Info("Automatic upload is disabled");
					Interlocked.Exchange(ref CurrentSession, null);
					return;
				}
				if (EnvironmentCheck.IsSpeechExecRunning() || EnvironmentCheck.IsDPMConnect_Or_IsDPMTransferManager_Running())
				{
					logger.Error("The upload is not possible, because a different download software like SpeechExec is running");
					Interlocked.Exchange(ref CurrentSession, null);
					return;
				}

				var newSession = new FileUploadSession(deviceInfo);
				// A session kept pending after a failed run gives way to the new one; a second call
				// while one is running throws instead of starting a parallel run.
				var pendingSession = CurrentSession;
				if (pendingSession != null && pendingSession.IsPendingFailedUpload != 0)
					Interlocked.CompareExchange(ref CurrentSession, null, pendingSession);
				// Only the caller that swaps null for its own session runs it. Execute is not
				// awaited, so this call returns at Execute's first await and later failures are
				// handled inside Execute.
				if (Interlocked.CompareExchange(ref CurrentSession, newSession, null) == null)
					newSession.Execute(true);
				else
					throw new InvalidOperationException("INTERNAL ERROR: upload is already running");
			}
			catch (System.Exception ex)
			{
				// Only failures raised before Execute's first await get here, such as the
				// already-running throw, and the device is told the upload failed.
				logger.Exception(ex);
				ToastNotificationManager.ShowNotification(new ToastNotificationViewModel(Properties.Resources.ErrorNotification_Title, new ToastNotificationErrorContent(ex)));
				deviceInfo.UploadFinished(false);
			}
		}

		public static void CancelCurrent()
		{
			logger.Enter();
			// Cancelling fires the token callback from the constructor. The slot is then cleared
			// at once, so a new StartNewUpload can install a session while the cancelled run is
			// still winding down.
			CurrentSession?.CancellationTokenSource.Cancel();
			Cleanup();
		}

		public static bool HasPendingFailedUploadSession
		{
			get { return (CurrentSession?.IsPendingFailedUpload ?? 0) != 0; }
		}

		public static void RestartUpload()
		{
			logger.Enter();
			if (!HasPendingFailedUploadSession)
			{
				logger.Info("no pending upload to start");
				return;
			}
			// Execute(false) skips the folder scan and retries only the files still left in Files
			// from the failed run.
			CurrentSession?.Execute(false);
		}

		private FileUploadSession(ISourceDevice sourceDevice)
		{
			logger.Enter();
			this.CancellationTokenSource = new CancellationTokenSource();
			this.CancellationToken = CancellationTokenSource.Token;
			// The callback reads the Errors field when it fires, so the message goes into
			// whichever bag Execute last installed.
			this.CancellationToken.Register(() => Errors.Add(UploadErrorInfo.CreateFromMessage(UploadErrorInfo.IssueType.Error, Properties.Resources.UploadCanceledError)));
			this.SourceDevice = sourceDevice;
			logger.Info(() => "uploading from " + sourceDevice.RootPath);
			// The size limit and delete option are read once here, so later configuration changes
			// do not reach this session, even across restarts.
			this.UploadFileSizeLimit = Configuration.Application.UploadFileSizeLimit;
			this.DeleteAfterUpload = Configuration.Application.DeleteAfterUploadEnabled;
		}

		public static bool HasLastErrorList => LastSessionSavedErrors?.Length > 0;

		public static void ShowLastErrorList()
		{
			logger.Enter();
			if (!HasLastErrorList)
				return;
			var viewModel = new ErrorListViewModel(LastSessionSavedErrors);
			var wnd = new ErrorListWindow { DataContext = viewModel };
			DialogService.ShowChildDialog(/*parentWindow*/null, wnd);
		}

		/// <summary>
		/// One pass: scan unless resuming, pick a web session, pick an author, then upload. The
		/// finally block sets the pending state from the leftover Files, shows the result, reports
		/// to the device and saves the errors. Example: 5 files found, 3 uploaded and 2 failed
		/// leaves 2 in Files, sets IsPendingFailedUpload to 1, reports false and saves those 2
		/// errors.
		/// </summary>
		private async Task Execute(bool scanFiles)
		{
			logger.Enter(scanFiles);
			// Each run starts as not pending and with a fresh error bag, so a restart does not mix
			// its results with the earlier run.
			Interlocked.Exchange(ref IsPendingFailedUpload, 0);

			Interlocked.Exchange(ref Errors, new ConcurrentBag<UploadErrorInfo>());

			bool showUploadFinishedNotification = true;
			try
			{
				UploadedDictationCount = 0;
				ToastNotificationManager.ShowNotification(new ToastNotificationViewModel(Properties.Resources.UploadNotification_RecorderConnectedTitle));
				this.CancellationToken.ThrowIfCancellationRequested();
				if (scanFiles)
				{
					await this.BuildFileList();
					// An empty scan returns through finally, which finds Files empty and clears
					// the slot.
					if (!this.Files.Any())
					{
						logger.Info("no files found to upload");
						return;
					}
				}
				else
				{
					logger.Debug("skipping file scan");
				}

				this.CancellationToken.ThrowIfCancellationRequested();

				var sessionSelector = new SessionSelector(null);
				sessionSelector.MultipleSessionsFound += () =>
					ToastNotificationManager.ShowNotification(new ToastNotificationViewModel(Properties.Resources.UploadNotification_MultipleSessionFoundTitle, Properties.Resources.UploadNotification_MultipleSessionFoundMessage));
				var session = await sessionSelector.GetSessionId(this.CancellationToken);
				// Without a web session the run stays pending so it can be restarted after login.
				// The finished toast is suppressed because the login toast is shown instead.
				if (session == null)
				{
					logger.Info("no session selected for upload");
					ToastNotificationManager.ShowNotification(new ToastNotificationViewModel(Properties.Resources.UploadNotification_NoSessionFoundTitle, new ToastNotificationLoginContent()));
					showUploadFinishedNotification = false;
					Interlocked.Exchange(ref IsPendingFailedUpload, 1);
					return;
				}
				this.SessionId = session.SessionId;
				this.Language = session.Language;
				this.Client = await WebAccessClient.GetByRegionCode(session.RegionCode);
				this.CancellationToken.ThrowIfCancellationRequested();

				var getAuthorsResponse = await this.Client.GetAuthors(session.SessionId, session.Language, this.CancellationToken);
				// check if the current user is a transcriptionist - only transcriptionist users will get the author selection
				if (getAuthorsResponse.IsTranscriptionist.Value)
				{
					// A stored default author for this user is used without asking, but only if it
					// is still among the returned authors; otherwise the dialog is shown.
					var preSelectId = Configuration.User[session.AbsoluteUserIdentification].SelectedDefaultAuthorId;
					if (preSelectId != null && getAuthorsResponse.Authors.Any(x => x.Id == preSelectId.Value))
					{
						this.UploadAuthorId = preSelectId.Value.ToString("D");
					}
					else
					{
						var authorViewModel = new AuthorSelectionViewModel(getAuthorsResponse.Authors, session.AbsoluteUserIdentification, this.CancellationToken);
						var authorWindow = new AuthorSelectionWindow { DataContext = authorViewModel };
						if (DialogService.ShowChildDialog(/*parentWindow*/null, authorWindow) == true)
							this.UploadAuthorId = authorViewModel.SelectedAuthorId.ToString("D");
						else
						{
							// if transcriptionist chooses not to upload files
							logger.Info("author selection canceled");
							// Declining the dialog records an error and ends the run with every
							// file still in Files, so the session becomes pending.
							Errors.Add(UploadErrorInfo.CreateFromMessage(UploadErrorInfo.IssueType.Error, Properties.Resources.NoAuthorSelectedForUploadError));
							return;
						}
					}
					logger.Info(() => "Selected author id: " + this.UploadAuthorId);
				}
				else
				{
					// Users who are not transcriptionists upload with a null author id.
					this.UploadAuthorId = null;
				}

				this.CancellationToken.ThrowIfCancellationRequested();
				ToastNotificationManager.ShowNotification(new ToastNotificationViewModel(Properties.Resources.UploadNotification_UploadInProgressTitle, Properties.Resources.UploadNotification_DoNotDisconnectMessage));
				await this.UploadAllFiles();

				logger.Info("upload process completed");
			}
			catch (Exception ex) when (ExceptionHelper.IsCancellation(ex))
			{
				logger.Info("file upload process canceled");
			}
			catch (Exception ex)
			{
				logger.Exception(ex);
				Errors.Add(UploadErrorInfo.CreateFromError(ex));
			}
			finally
			{
				try
				{
					// Files holds only what UploadAllFiles did not remove, that is files not
					// uploaded. Any left make the session pending; none left clears the slot.
					if (this.Files.Any())
					{
						logger.Info($"number of remaining files to be uploaded: {this.Files.Count}");
						Interlocked.Exchange(ref IsPendingFailedUpload, 1);
					}
					else
						Cleanup();

					if (showUploadFinishedNotification)
					{
						var content = new ToastNotificationUploadResultContent(this.UploadedDictationCount, this.Errors);
						ToastNotificationManager.ShowNotification(new ToastNotificationViewModel(Properties.Resources.UploadNotification_FinishedTitle, content));
					}

					// Any entry, including Information and Warning ones such as rename notes or
					// skipped files, makes the device report the upload as unsuccessful.
					this.SourceDevice.UploadFinished(!this.Errors.Any());

					var errorsArray = this.Errors.ToArray();
					// An empty list is stored as null so that HasLastErrorList becomes false.
					if (!errorsArray.Any())
						errorsArray = null;
					Interlocked.Exchange(ref LastSessionSavedErrors, errorsArray);
				}
				catch (Exception ex)
				{
					logger.Exception(ex);
				}
			}
		}

		private static void Cleanup()
		{
			logger.Enter();
			Interlocked.Exchange(ref CurrentSession, null);
		}

		/// <summary>
		/// Uploads at most two files at once, and each iteration blocks on UploadFile. Finished
		/// files go to a ConcurrentBag because List&lt;T&gt; is not safe for concurrent writes.
		/// They are removed from Files only in finally, so removal also happens when the loop ends
		/// by cancellation or an exception.
		/// </summary>
		private async Task UploadAllFiles()
		{
			logger.Enter();
			var uploadedFiles = new ConcurrentBag<UploadFileInfo>();

			try
			{
				await Task.Run(() =>
				{
					logger.Enter();
					Parallel.ForEach(this.Files, new ParallelOptions() { MaxDegreeOfParallelism = 2, CancellationToken = this.CancellationToken, }, (currentFile, loopState) =>
					{
						try
						{
							this.UploadFile(currentFile).Wait();
							// The count and the bag are updated only after UploadFile succeeds, so
							// a failed file stays in Files for a restart.
							Interlocked.Increment(ref this.UploadedDictationCount);
							uploadedFiles.Add(currentFile);

							// Deletion comes after the file is counted as uploaded, so a failed
							// delete adds an error but does not keep the file for a retry.
							if (this.DeleteAfterUpload)
								this.DeleteFile(currentFile);
						}
						catch (Exception ex) when (ExceptionHelper.IsCancellation(ex))
						{
							logger.Info("file upload canceled");
							// Break stops the loop from starting iterations after this one;
							// iterations already running go on to completion.
							loopState.Break();
						}
						catch (Exception ex)
						{
							logger.Exception(ex);
							Errors.Add(UploadErrorInfo.CreateForPath(currentFile.FullPath, ex));
						}
					});
				});
			}
			finally
			{
				foreach (var fileToRemove in uploadedFiles)
				{
					logger.Debug(() => "removing completed file: " + fileToRemove.FullPath);
					this.Files.Remove(fileToRemove);
				}
			}
		}

		/// <summary>
		/// Three server calls per file. Prepare returns a dictation id and a blob id. The content
		/// goes through HashCalculationStream, so the SHA-256 of the bytes sent is built during the
		/// upload. Finalize sends that hash together with the dictation id.
		/// </summary>
		private async Task UploadFile(UploadFileInfo currentFile)
		{
			logger.Enter();
			logger.Debug(() => "Uploading file '" + currentFile.FullPath + "' STARTING");
			var prepareResult = await this.Client.PrepareDictationForUpload(this.SessionId, this.Language, this.UploadAuthorId, currentFile.FileName, this.CancellationToken).ConfigureAwait(false);
			logger.Debug(() => "Uploading file " + currentFile.FullPath + " PREPARED" + " DictationId='" + prepareResult.DictationID + "' BlobId='" + prepareResult.BlobId + "'");

			byte[] hash;
			var fileContentStream = new FileStream(currentFile.FullPath, FileMode.Open, FileAccess.Read, FileShare.Read);
			using (fileContentStream)
			using (var hashCalculationStream = new HashCalculationStream(fileContentStream))
			{
				await this.Client.UploadFile(this.SessionId, this.Language, prepareResult.BlobId, hashCalculationStream, this.CancellationToken).ConfigureAwait(false);
				// The hash is taken after the upload call, so it covers every byte the client read
				// from the stream.
				hash = hashCalculationStream.GetHash();
			}
			logger.Debug(() => "Uploading file " + currentFile.FullPath + " UPLOADED" + " DictationId='" + prepareResult.DictationID + "' BlobId='" + prepareResult.BlobId + "'");

			var finalizeResult = await this.Client.FinalizeUploadedDictation(this.SessionId, this.Language, prepareResult.DictationID, this.UploadAuthorId, currentFile, hash, this.CancellationToken).ConfigureAwait(false);
			string fileNameAfterUpload = finalizeResult.DictationName;
			logger.Debug(() => "Uploading file " + currentFile.FullPath + " FINALIZED" + " DictationId='" + prepareResult.DictationID + "' DictationName='" + fileNameAfterUpload + "'");

			// The server may return another name, for example 'a.ds2' coming back as 'a_1.ds2'. A
			// case-insensitive mismatch is recorded as Information, not as an error.
			if (string.Compare(currentFile.FileName, fileNameAfterUpload, true /*ignoreCase*/) != 0)
				Errors.Add(UploadErrorInfo.CreateForPath(currentFile.FullPath, UploadErrorInfo.IssueType.Information, string.Format(Properties.Resources.Warning_FileRenamed, fileNameAfterUpload)));
		}

		private void DeleteFile(UploadFileInfo currentFile)
		{
			logger.Enter(currentFile.FullPath);
			try
			{
				// The read-only attribute is cleared first, since File.Delete fails on read-only
				// files.
				currentFile.FileInfo.IsReadOnly = false;
				System.IO.File.Delete(currentFile.FullPath);
			}
			catch (System.Exception ex)
			{
				logger.Exception(ex);
				Errors.Add(UploadErrorInfo.CreateForPath(currentFile.FullPath, UploadErrorInfo.IssueType.Error, Properties.Resources.Error_DeleteFailed));
			}
		}

		/// <summary>
		/// Folders under the device root that BuildFileList scans; a folder that does not exist
		/// yields no files.
		/// </summary>
		private static readonly string[] ScanFolderNames = { "", "FolderA", "FolderB", "FolderC", "FolderD", "FolderE", "DSS_FLDA", "DSS_FLDB", "DSS_FLDC", "DSS_FLDD", "DSS_FLDE", "DSS_FLDF", "DSS_FLDG" };

		private async Task BuildFileList()
		{
			logger.Enter();
			// One task per folder runs in parallel, and each returns its own list. Files is filled
			// only on this thread after all tasks finish, in ScanFolderNames order, because
			// List<T> is not safe for concurrent writes.
			var folderProcessorTasks = ScanFolderNames.Select(path => BuildFileList(Path.Combine(this.SourceDevice.RootPath, path)));
			foreach (var evaluatedFiles in await Task.WhenAll(folderProcessorTasks))
				this.Files.AddRange(evaluatedFiles);
		}

		private Task<List<UploadFileInfo>> BuildFileList(string folderPath)
		{
			return Task.Run(() =>
			{
				logger.Enter(folderPath);
				var evaluatedFiles = new List<UploadFileInfo>();
				try
				{
					if (!Directory.Exists(folderPath))
					{
						logger.Debug("folder doesn't exist");
						return evaluatedFiles;
					}

					foreach (var currentFilePath in Directory.EnumerateFiles(folderPath, "*.*", SearchOption.TopDirectoryOnly))
					{
						try
						{
							// Cancellation is caught per file below, so the loop goes on and each
							// remaining file hits the same catch; the scan returns what was added
							// before the cancel.
							this.CancellationToken.ThrowIfCancellationRequested();

							var fileInfo = new FileInfo(currentFilePath);
							bool addFileForUpload = true;
							// The extension is compared in upper case, so '.ds2' and '.DS2' both
							// match. MP3 is accepted without a content check, and any other
							// extension is reported as a warning.
							switch (Path.GetExtension(currentFilePath).ToUpper())
							{
							case ".DS2":
								if (!IsSupportedDS2(currentFilePath))
								{
									logger.Debug(() => "skipping DS2: " + currentFilePath);
									Errors.Add(UploadErrorInfo.CreateForPath(currentFilePath, UploadErrorInfo.IssueType.Warning, Properties.Resources.Warning_EncryptedDS2));
									addFileForUpload = false;
								}
								break;
							case ".WAV":
								if (!IsSupportedWAV(currentFilePath))
								{
									logger.Debug(() => "skipping WAV: " + currentFilePath);
									Errors.Add(UploadErrorInfo.CreateForPath(currentFilePath, UploadErrorInfo.IssueType.Warning, Properties.Resources.Warning_WrongFileFormat));
									addFileForUpload = false;
								}
								break;
							case ".MP3":
								break;
							default: // not recognized as supported file format
								logger.Debug(() => "skipping by extension: " + currentFilePath);
								Errors.Add(UploadErrorInfo.CreateForPath(currentFilePath, UploadErrorInfo.IssueType.Warning, Properties.Resources.Warning_WrongFileFormat));
								addFileForUpload = false;
								break;
							}

							// The limit applies only to files that passed the format check, and
							// only when one is configured. The comparison is strict: with a limit
							// of 1000, a 1000-byte file is kept and a 1001-byte file is skipped.
							if (addFileForUpload && this.UploadFileSizeLimit != null && fileInfo.Length > this.UploadFileSizeLimit)
							{
								logger.Debug(() => "skipping large file: " + currentFilePath);
								Errors.Add(UploadErrorInfo.CreateForPath(currentFilePath, UploadErrorInfo.IssueType.Warning, Properties.Resources.Warning_FileTooLarge));
								addFileForUpload = false;
							}

							if (addFileForUpload)
							{
								logger.Debug(() => "adding file to upload: " + currentFilePath);
								evaluatedFiles.Add(new UploadFileInfo(fileInfo));
							}
						}
						catch (Exception ex) when (ExceptionHelper.IsCancellation(ex))
						{
							logger.Info("folder scan canceled");
						}
						catch (Exception ex)
						{
							logger.Error($"file processing error: '{currentFilePath}' - '{ex}'");
							Errors.Add(UploadErrorInfo.CreateForPath(currentFilePath, ex));
						}
					}
				}
				catch (Exception ex)
				{
					// A failure on the folder itself, such as enumeration failing, adds one error
					// for the folder path and keeps the files evaluated so far.
					logger.Error($"folder processing error: '{folderPath}' - '{ex}'");
					Errors.Add(UploadErrorInfo.CreateForPath(folderPath, ex));
				}

				return evaluatedFiles;
			});
		}

		/// <summary>
		/// Accepts a file only when bytes 1 to 3 are 'd', 's', '2'. Byte 0 is not checked, and a
		/// file shorter than four bytes is rejected. Open or read failures go to the per-file catch
		/// in BuildFileList.
		/// </summary>
		private static bool IsSupportedDS2(string path)
		{
			logger.Enter(path);
			using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				var readData = new byte[4];
				if (fs.Read(readData, 0, readData.Length) != readData.Length)
				{
					logger.Info("invalid DS2 file");
					return false;
				}
				bool suppored = readData[1] == 'd' && readData[2] == 's' && readData[3] == '2';
				logger.Debug(() => $"supported DS2 file: {suppored}");
				return suppored;
			}
		}

		/// <summary>
		/// Reads the two bytes at offset 20 and accepts either 1,0 or 'Y','r'. A file too short to
		/// hold them reads fewer than two bytes and is rejected.
		/// </summary>
		private static bool IsSupportedWAV(string path)
		{
			logger.Enter(path);
			using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				var readData = new byte[2];
				fs.Seek(20, SeekOrigin.Begin);
				if (fs.Read(readData, 0, readData.Length) != readData.Length)
				{
					logger.Info("invalid WAV file");
					return false;
				}
				bool suppored = readData[0] == 1 && readData[1] == 0 || readData[0] == 'Y' && readData[1] == 'r';
				logger.Debug(() => $"supported WAV file: {suppored}");
				return suppored;
			}
		}

		private ISourceDevice SourceDevice;

		private long? UploadFileSizeLimit;
		private bool DeleteAfterUpload;
		private CancellationTokenSource CancellationTokenSource;
		private CancellationToken CancellationToken;
		private ConcurrentBag<UploadErrorInfo> Errors;

		private string SessionId;
		private string Language;
		private WebAccessClient Client;
		private string UploadAuthorId;
		/// <summary>
		/// Incremented with Interlocked from parallel uploads and reset at the start of each run;
		/// shown in the finished toast.
		/// </summary>
		private int UploadedDictationCount;
		/// <summary>
		/// An int so that Interlocked.Exchange can set it. 1 means the run left files or found no
		/// web session and can be resumed, 0 otherwise.
		/// </summary>
		private int IsPendingFailedUpload;
		/// <summary>
		/// Files still to upload. The scan fills it and UploadAllFiles shrinks it, so what is left
		/// after a run decides whether the session stays pending.
		/// </summary>
		private List<UploadFileInfo> Files { get; } = new List<UploadFileInfo>();
	}
}
