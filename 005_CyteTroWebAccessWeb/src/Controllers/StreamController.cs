using System;
using System.Linq;
using System.Net;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Threading.Tasks;
using Zentevik.GALNENIA.SpeechExec;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.DictControllerExtensions;
using Web.Logging;
using CyteTro.Core.Web;
using CyteTro.Service.Logic.Audio;
using CyteTro.WebAccess.Web.Helpers;
using CyteTro.WebAccess.Web.Converters;
using CyteTro.WebAccess.Web.Converters.ADPCM;
using CyteTro.WebAccess.Web.Converters.DS2;

namespace CyteTro.WebAccess.Web.Controllers
{
	[System.Web.Mvc.SessionState(System.Web.SessionState.SessionStateBehavior.ReadOnly)]
	[System.Web.Mvc.RoutePrefix("Stream")]
	[Filters.SessionBasedAuthorize]
	public class StreamController : Controller
	{
		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		public const string NameConst = "Stream";

		[HttpGet]
		public virtual ActionResult Play(string id)
		{
			using (var logger = Logger.GetLogger(MethodBase.GetCurrentMethod(), $"id: {id}"))
			{
                var fullPath = Request.QueryString["path"];

                var userInformationProvider = OF.GetInstance<InfoProvider.UserInformationProvider>();
                if (!userInformationProvider.UserFolders.Values.Any(x => x.FolderPathAvailable && !string.IsNullOrEmpty(x.ResolvedPath) && IsInsideFolder(x.ResolvedPath, fullPath)))
                {
                    logger.Error("path outside user folders", null);
                    return new HttpStatusCodeResult(HttpStatusCode.Forbidden);
                }

                var fileStream = new FileStream(fullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				FileStreamResult filestreamresult = null;
				try
				{
					var sizeInBytes = (int)fileStream.Length;
					if (sizeInBytes <= 0)
					{
						logger.Error("sizeInBytes <= 0", null);
						return new HttpStatusCodeResult(HttpStatusCode.PreconditionFailed);
					}

					var range = ParseRange();

					var props = new AudioPropertiesFromStreaming(fullPath);

					if (props.Encrypted)
					{
						return new HttpStatusCodeResult(HttpStatusCode.UnsupportedMediaType);
					}

					var audioHeaderData = OF.GetInstance<DictationHelper>().GetAudioHeaderData(props);

					// Get filestreamresult using decoders.
					filestreamresult = GetAudioFileStream(audioHeaderData, fileStream, id, range.From, ref sizeInBytes, this.Response);

					AddHeaders(range, sizeInBytes);

					return filestreamresult;
				}
				finally
				{
					// The result disposes the file stream once it is sent; without one it is closed here.
					if (filestreamresult == null)
					{
						fileStream.Dispose();
					}
				}
			}
		}

		private static bool IsInsideFolder(string basePath, string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return false;
			}
			string root = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		private void AddHeaders(Range range, int sizeInBytes)
		{
			if (range.To == 0)
			{
				range.To = sizeInBytes - 1;
			}

			Response.BufferOutput = false;
			Response.AppendHeader("Content-Length", (range.To - range.From + 1).ToString());
			Response.AppendHeader("Content-Range", "bytes " + range.From + "-" + range.To + "/" + sizeInBytes);
			Response.AppendHeader("Accept-Ranges", "bytes");
            Response.AppendHeader("Access-Control-Allow-Headers", "Content-Type");
            Response.AppendHeader("Access-Control-Allow-Origin", "*");
            Response.AppendHeader("Cache-Control", "no-cache, no-store, must-revalidate");
            Response.AppendHeader("Expires", "0"); 

            Response.StatusCode = 206;
		}

		private Range ParseRange()
		{
			var range = new Range();

			var rangeHeader = Request.Headers["range"];
			if (rangeHeader != null && rangeHeader.StartsWith("bytes="))
			{
				rangeHeader = rangeHeader.Substring(6);
				var dashIndex = rangeHeader.IndexOf("-");
				if (dashIndex > 0)
				{
					range.From = int.Parse(rangeHeader.Substring(0, dashIndex));
				}
				if (dashIndex >= 0)
				{
					rangeHeader = rangeHeader.Substring(dashIndex + 1);
					if (rangeHeader.Length > 0)
					{
						range.To = int.Parse(rangeHeader);
					}
				}
			}

			return range;
		}

		private FileStreamResult GetAudioFileStream(AudioHeaderData audioHeaderData, FileStream fileStream, string jobId, int rangeFrom, ref int sizeInBytes, HttpResponseBase response)
		{
			var audioType = audioHeaderData.Type;
		    Stream retVal = null;
			if (audioType == AudioType.Ds2)
            {
                retVal = (new DS2Converter(fileStream, rangeFrom, response));
			}
			else if (audioType == AudioType.Wav && audioHeaderData.IsZentevikAdpcm)
			{           
                retVal = (new AdpcmConverter(fileStream, rangeFrom, response));
			}
            else if (audioType == AudioType.Mp3)
            {
                retVal = (new SeekConverter(fileStream, rangeFrom, response));
                retVal.SetLength(sizeInBytes);

                return new FileStreamResult(retVal, "audio/mp3") { FileDownloadName = $"{jobId}.mp3" };
            }
            // In other cases, we need to be able to seek to a certain position in the file.
            else if (audioType == AudioType.Wav && audioHeaderData.IsPCM)
            {
                retVal = (new SeekConverter(fileStream, rangeFrom, response));
                retVal.SetLength(sizeInBytes);

                return new FileStreamResult(retVal, "audio/wav") { FileDownloadName = $"{jobId}.wav" };
            }

            if (retVal is ConverterBase)
            {
                sizeInBytes = (int)retVal.Length;
                return new FileStreamResult(retVal, "audio/wav") { FileDownloadName = $"{jobId}.wav" };
            }
            
            return null;
		}

		[System.Web.Mvc.HttpPost]
		[System.Web.Mvc.Route("UploadAttachment/{FolderId}/{dictationName}/{attachmentName}/{hierarchy?}")]
		public virtual async Task<ActionResult> UploadAttachment(string FolderId, string dictationName, string attachmentName, string hierarchy = "")
		{
			Trace.LogEnter("DictationController", "UploadAttachment");

            string folderPath = OF.GetInstance<FolderHelper>().GetResolvedPathByDirectoryID(FolderId);

			string ext = Path.GetExtension(attachmentName);

			string dictationFullPath = Path.Combine(folderPath, hierarchy, dictationName);
			string tmpFileName = Path.ChangeExtension(OF.GetInstance<DictationHelper>().createTemporaryFileName(), ext);
			string tmpAttachmentFullPath = Path.Combine(folderPath, hierarchy, tmpFileName);

			if (!IsInsideFolder(folderPath, dictationFullPath) || !IsInsideFolder(folderPath, tmpAttachmentFullPath))
			{
				return new HttpStatusCodeResult(HttpStatusCode.Forbidden);
			}

			try
			{
				using (FileStream outStream = new FileStream(tmpAttachmentFullPath, FileMode.Create))
				{
					await Request.GetBufferlessInputStream(true).CopyToAsync(outStream);
				}

				OF.GetInstance<DictationPropertyControl>().GetDictationControllerFileManager().AttachDocument(dictationFullPath, "MainDocumentFileName", tmpAttachmentFullPath);
			}
			finally
			{
				new FileInfo(tmpAttachmentFullPath).Delete();
			}

			return new HttpStatusCodeResult(HttpStatusCode.OK);
		}

		[System.Web.Mvc.HttpPost]
		[System.Web.Mvc.Route("UploadFile/{FolderId}/{dictationName}")]
		public virtual async Task<ActionResult> UploadFile(string FolderId, string dictationName)
		{
			Trace.LogEnter("DictationController", "UploadFile");

			try
			{
                var userInformationProvider = OF.GetInstance<InfoProvider.UserInformationProvider>();

                string folderPath;

				if (userInformationProvider.Role == Service.Web.Common.Types.UserRole.TypingPipeline)
				{
					var interpretationFolder = userInformationProvider.UserFolders.Values.FirstOrDefault(x => x.FolderItem.Type == Models.WebAccessFolderType.Finished);
					if (interpretationFolder == null || !interpretationFolder.FolderPathAvailable)
					{
						throw new InvalidDataException();
					}
					folderPath = interpretationFolder.ResolvedPath;
				}
				else
				{
					folderPath = OF.GetInstance<FolderHelper>(userInformationProvider).GetResolvedPathByDirectoryID(FolderId);
				}

				var dictationHelper = OF.GetInstance<DictationHelper>();

                string tmpFile = dictationHelper.createTemporaryFileName();				

				string tmpFileFullPath = Path.Combine(folderPath, tmpFile);

				byte[] filehash = null;
				string systemDictationFileName = "";

				try
				{
					using (FileStream outStream = new FileStream(tmpFileFullPath, FileMode.Create))
					{
						System.Security.Cryptography.SHA256 hashAlg = new System.Security.Cryptography.SHA256Managed();
						var cryptoStream = new System.Security.Cryptography.CryptoStream(outStream, hashAlg, System.Security.Cryptography.CryptoStreamMode.Write);

						await Request.GetBufferlessInputStream(true).CopyToAsync(cryptoStream);

						cryptoStream.FlushFinalBlock();

						filehash = hashAlg.Hash;
					}

					systemDictationFileName = Path.ChangeExtension(tmpFileFullPath, Path.GetExtension(dictationName));

					System.IO.File.Move(tmpFileFullPath, systemDictationFileName);
				}
				catch (Exception exc)
				{
					Trace.LogError(exc);

					if (exc is IOException || exc is DirectoryNotFoundException)
					{ return CreateUploadErrorResponse(Enums.ServerUploadErrorCode.FolderNotFound, "X-DictMgmt-uploadedErrorCode"); }

					else if (exc is UnauthorizedAccessException)
					{ return CreateUploadErrorResponse(Enums.ServerUploadErrorCode.FolderNotWritable, "X-DictMgmt-uploadedErrorCode"); }

					else
					{ return CreateUploadErrorResponse(Enums.ServerUploadErrorCode.UnspecifiedError, "X-DictMgmt-uploadedErrorCode"); }
				}

				HttpContext.Response.Headers.Add("X-DictMgmt-uploadedFileName", Path.GetFileName(systemDictationFileName));

				var dictationControl = OF.GetInstance<DictationPropertyControl>();
				var dictProps = dictationControl.GetDictationProperty(systemDictationFileName);

				// set the state to tran pending
				dictProps = SetDictationStateToTranPending(dictProps);

				// try rename the dictation
                string newFileName = dictationHelper.TryRename(dictationControl, dictationName, systemDictationFileName, folderPath);

				HttpContext.Response.Headers.Set("X-DictMgmt-uploadedFileName", newFileName);

				HttpContext.Response.Headers.Add("X-DictMgmt-FileHash", Convert.ToBase64String(filehash));

				try
				{
					HttpContext.Response.Headers.Add("X-DictMgmt-uploadedErrorCode", ((int)Enums.ServerUploadErrorCode.OK).ToString());
				}
				catch
				{
				}

				return new HttpStatusCodeResult(HttpStatusCode.OK);
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
				return new HttpStatusCodeResult(HttpStatusCode.InternalServerError);
			}
		}

		internal IDictationProperty SetDictationStateToTranPending(IDictationProperty dictProps)
		{
            dictProps.State = enDictationState.TranPending;
			dictProps.SaveDictationProperties();
			return dictProps;
		}

		private HttpStatusCodeResult CreateUploadErrorResponse(Enums.ServerUploadErrorCode errorCode, string responseHeaderErrorCodeContainerName)
		{
			HttpContext.Response.Headers.Add(responseHeaderErrorCodeContainerName, ((int)errorCode).ToString());
			return new HttpStatusCodeResult(HttpStatusCode.InternalServerError);
		}

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		public readonly string Area = "";

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		public readonly string Name = "Stream";

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public StreamController()
		{
		}

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		protected StreamController(T4MVC.Dummy d)
		{
		}

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		protected RedirectToRouteResult RedirectToAction(ActionResult result)
		{
			var callInfo = result.GetT4MVCResult();
			return RedirectToRoute(callInfo.RouteValueDictionary);
		}

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		protected RedirectToRouteResult RedirectToAction(Task<ActionResult> taskResult)
		{
			return RedirectToAction(taskResult.Result);
		}

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		protected RedirectToRouteResult RedirectToActionPermanent(ActionResult result)
		{
			var callInfo = result.GetT4MVCResult();
			return RedirectToRoutePermanent(callInfo.RouteValueDictionary);
		}

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		protected RedirectToRouteResult RedirectToActionPermanent(Task<ActionResult> taskResult)
		{
			return RedirectToActionPermanent(taskResult.Result);
		}

		[NonAction]
		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public virtual ActionResult Play()
		{
			return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Play, null);
		}

		[NonAction]
		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public virtual Task<ActionResult> UploadAttachment()
		{
			return Task.FromResult<ActionResult>(new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.UploadAttachment, null));
		}

		[NonAction]
		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public virtual Task<ActionResult> UploadFile()
		{
			return Task.FromResult<ActionResult>(new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.UploadFile, null));
		}

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public StreamController Actions { get { return MVC.Stream; } }

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public ActionNamesClass ActionNames { get { return s_actions; } }

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public ActionParamsClass_Play PlayParams { get { return s_params_Play; } }

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public ActionParamsClass_UploadAttachment UploadAttachmentParams { get { return s_params_UploadAttachment; } }

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public ActionParamsClass_UploadFile UploadFileParams { get { return s_params_UploadFile; } }

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public ViewsClass Views { get { return s_views; } }

		private static readonly ActionNamesClass s_actions = new ActionNamesClass();
		private static readonly ActionParamsClass_Play s_params_Play = new ActionParamsClass_Play();
		private static readonly ActionParamsClass_UploadAttachment s_params_UploadAttachment = new ActionParamsClass_UploadAttachment();
		private static readonly ActionParamsClass_UploadFile s_params_UploadFile = new ActionParamsClass_UploadFile();
		private static readonly ViewsClass s_views = new ViewsClass();

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public class ActionNamesClass
		{
			public readonly string Play = "Play";
			public readonly string UploadAttachment = "UploadAttachment";
			public readonly string UploadFile = "UploadFile";
		}

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public class ActionNameConstants
		{
			public const string Play = "Play";
			public const string UploadAttachment = "UploadAttachment";
			public const string UploadFile = "UploadFile";
		}

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public class ActionParamsClass_Play
		{
			public readonly string id = "id";
		}

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public class ActionParamsClass_UploadAttachment
		{
			public readonly string FolderId = "FolderId";
			public readonly string dictationName = "dictationName";
			public readonly string attachmentName = "attachmentName";
			public readonly string hierarchy = "hierarchy";
		}

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public class ActionParamsClass_UploadFile
		{
			public readonly string FolderId = "FolderId";
			public readonly string dictationName = "dictationName";
		}

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public class ViewsClass
		{
			private static readonly _ViewNamesClass s_ViewNames = new _ViewNamesClass();

			public _ViewNamesClass ViewNames { get { return s_ViewNames; } }

			public class _ViewNamesClass
			{
			}
		}
	}
	
	public class Range
	{
		public int From;
		public int To;
	}

	public class AudioPropertiesFromStreaming : IGetDictAudioProperties
    {
		private readonly string _fullPath;
		private readonly SAudioProperties _audioProps;
		private readonly bool _encrypted;

		public AudioPropertiesFromStreaming(string fullPath)
		{
			_fullPath = fullPath;

			var dictCtrl = OF.GetInstance<DictationPropertyControl>();					
			var props = dictCtrl.GetDictationInformation(_fullPath);
			_encrypted = props.DictationProperty.Encrypted;

			IDictationFileAudioInformation audioInfo = null;
			dictCtrl.GetDictationFileAudioInformation(fullPath, ref audioInfo);
			_audioProps.nAvgBytesPerSec = audioInfo.AvgBytesPerSec;
			_audioProps.nBlockAlign = audioInfo.BlockAlign;
			_audioProps.nChannels = audioInfo.Channels;
			_audioProps.nSamplesPerSec = audioInfo.SamplesPerSec;
			_audioProps.wBitsPerSample = audioInfo.BitsPerSample;
			_audioProps.wFormatTag = audioInfo.FormatTag;
			_audioProps.FormatName = audioInfo.FormatName;
		}

		public string GetSoundFileName()
		{
			return _fullPath;
		}

		public SAudioProperties GetAudioProperties()
		{
			return _audioProps;
		}

		public bool Encrypted => _encrypted;
	}
}
