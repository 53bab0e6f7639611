using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using CyteTro.Core.Web;
using CyteTro.WebAccess.Web.Helpers;
using Zentevik.GALNENIA.SpeechExec;
using Zentevik.GALNENIA.SpeechExec.DictController;
using CyteTro.Web.Common.Helpers;

namespace CyteTro.WebAccess.Web.Controllers
{
	[System.Web.Mvc.SessionState(System.Web.SessionState.SessionStateBehavior.ReadOnly)]
	[Filters.SessionBasedAuthorize]
	public class DownloadController : Controller
	{
		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		public const string NameConst = "Download";

        [System.Web.Mvc.HttpGet]
        public virtual ActionResult Download(string id)
        {
            Trace.LogEnter(nameof(DownloadController), nameof(Download));

            string folderPath = OF.GetInstance<FolderHelper>().GetResolvedPathByDirectoryID(id);
            string hierarchy = Request.QueryString["hierarchy"];
            bool isAttachment = bool.Parse(Request.QueryString["isAttachment"]);
            string dictationName = Request.QueryString["dictationName"];

            string dictFullPath = Path.Combine(folderPath, hierarchy, dictationName);

            if (!IsInsideFolder(folderPath, dictFullPath))
            {
                return new HttpStatusCodeResult(HttpStatusCode.Forbidden);
            }

            IDictationProperty dictProps = OF.GetInstance<DictationPropertyControl>().GetDictationProperty(dictFullPath);           

            Func<string, string> getValidBaseFileName = (baseFileName) =>
            {
                if (!string.IsNullOrEmpty(baseFileName))
                {
                    return Path.Combine(Path.GetDirectoryName(dictFullPath), baseFileName);
                }
                return null;
            };            

            //Add only 1 file
            if (isAttachment)
            {
                return File(new FileStream(getValidBaseFileName(dictProps.MainDocumentFileName), FileMode.Open, FileAccess.Read), "application/octet-stream", dictProps.MainDocumentFileName);
            }                               
            else //zip dictation files and download
            {
                //paths to archive
                string[] archiveFilesPaths = new string[]
                {
                    dictProps.DictationFileName,
                    getValidBaseFileName(dictProps.XMLFileName),
                    getValidBaseFileName(dictProps.MainDocumentFileName)
                };

                List<ZipFileResult.ZipItemSource> itemPathAndStreams = new List<ZipFileResult.ZipItemSource>(archiveFilesPaths.Length);                

                //valid and open
                try
                {
                    foreach (string filePath in archiveFilesPaths)
                    {
                        if (!string.IsNullOrEmpty(filePath))
                        {
                            itemPathAndStreams.Add(new ZipFileResult.ZipItemSource(Path.GetFileName(filePath), new FileStream(filePath, FileMode.Open, FileAccess.Read)));
                        }
                    }                
                }
                catch
                {
                    // The files opened before the one that failed are closed again.
                    itemPathAndStreams.ForEach(item => item.Stream.Dispose());
                    throw;
                }

                return new ZipFileResult(Path.ChangeExtension(dictationName, "zip") ?? "", itemPathAndStreams);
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

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		public readonly string Area = "";

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		public readonly string Name = "Download";

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public DownloadController()
		{
		}

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		protected DownloadController(T4MVC.Dummy d)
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
		public virtual ActionResult Download()
		{
			return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Download, null);
		}

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public DownloadController Actions { get { return MVC.Download; } }

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public ActionNamesClass ActionNames { get { return s_actions; } }

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public ActionParamsClass_Download DownloadParams { get { return s_params_Download; } }

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public ViewsClass Views { get { return s_views; } }

		private static readonly ActionNamesClass s_actions = new ActionNamesClass();
		private static readonly ActionParamsClass_Download s_params_Download = new ActionParamsClass_Download();
		private static readonly ViewsClass s_views = new ViewsClass();

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public class ActionNamesClass
		{
			public readonly string Download = "Download";
		}

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public class ActionNameConstants
		{
			public const string Download = "Download";
		}

		[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public class ActionParamsClass_Download
		{
			public readonly string id = "id";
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
}
