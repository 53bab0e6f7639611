/*
 * Exercises the worklist's actions on a single dictation end to end. Each test opens a WebSession,
 * as an author by default or as the typist from Typist(), and calls actions on
 * DictationController, StreamController or DownloadController. It then checks both the JSON result
 * and the files on disk. A dictation is an audio file with a sidecar of the same name plus ".xml",
 * whose elements Prop, State and SetState read and write directly. Streaming and download actions
 * are run with ExecuteResult followed by Response.Flush, after which the bytes the fake request
 * captured in Sent can be compared with the files.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Xml.Linq;
using CyteTro.Service.Logic.DataAccess;
using CyteTro.Web.Common.ViewModels;
using CyteTro.WebAccess.Web.Controllers;
using CyteTro.WebAccess.Web.ScriptViewModels;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Shared;

namespace Enterprise.Tests
{
	/// <summary>The worklist's operations on one dictation (jobs 7-14, 18, 19 of web-jobs.md), behind the licence wall.</summary>
	public class WebDictationJobsTests
	{
		/// <summary>
		/// A session signed in as user "typist" in the Typist role. The tests that use it address
		/// the queue with DirectoryID "tranpending", while author sessions use "authfinished", and
		/// both are checked against the same Pending path from Dict1.
		/// </summary>
		private static WebSession Typist() => new WebSession("typist", enWorklistUserRoleEnum.Typist);

		/// <summary>
		/// Path of the dictation most tests work on, in the session's Pending folder; its
		/// properties live at the same path plus ".xml".
		/// </summary>
		private static string Dict1(WebSession web) => Path.Combine(web.Pending, "dict0001.wav");

		/// <summary>
		/// Unwraps a JSON action's payload; if the action answered with a different result type the
		/// cast throws and the test fails.
		/// </summary>
		private static T Data<T>(JsonResult result) => (T)result.Data;

		/// <summary>
		/// Reads one element under the sidecar's root. An absent element gives null rather than
		/// throwing, which lets the traversal test assert that nothing was written.
		/// </summary>
		private static string Prop(string audio, string name) => XDocument.Load(audio + ".xml").Root.Element(name)?.Value;

		/// <summary>
		/// Parses the State element by enum name, so the sidecar must hold a name as SetState or
		/// the server writes it; a missing element makes Enum.Parse throw.
		/// </summary>
		private static enDictationState State(string audio) => (enDictationState)Enum.Parse(typeof(enDictationState), Prop(audio, "State"));

		/// <summary>
		/// Rewrites only the State element, as the enum's name, and keeps every other property, so
		/// a test can put the dictation into any state without going through a controller.
		/// </summary>
		private static void SetState(string audio, enDictationState state)
		{
			var xml = XDocument.Load(audio + ".xml");
			xml.Root.SetElementValue("State", state);
			xml.Save(audio + ".xml");
		}

		[Fact]
		public void TypistCheckOutTakesTheDictationAndPlayStreamsTheRange()
		{
			using (var web = Typist())
			{
				// Checking out as the typist binds the dictation to this user: the state moves to
				// TranscriptionInProgress and LastUserName records the holder.
				var opened = Data<EditDictationResult>(web.Controller<DictationController>().EditDictation(
					new EditDictationRequest { DirectoryID = "tranpending", Hierarchy = "", Name = "dict0001.wav", EditDictationType = EditDictationType.CheckOut }));

				Assert.True(opened.IsOperationSuccessful, opened.ErrorDescription);
				Assert.Equal("wav", opened.FileExtension);
				Assert.Equal(enDictationState.TranscriptionInProgress, State(Dict1(web)));
				Assert.Equal("typist", Prop(Dict1(web), "LastUserName"));

				// Play takes the file from the path query value that checkout returned, and the
				// Range header asks for everything from byte 100 to the end.
				var request = web.NewRequest("http://localhost/Stream/Play/7?path=" + HttpUtility.UrlEncode(opened.Path), headers: new[] { "Range", "bytes=100-" });
				var controller = web.Controller<StreamController>();
				// The action's result writes into the fake response only when executed, and Flush
				// pushes it into the request's Sent buffer read below.
				controller.Play("7").ExecuteResult(controller.ControllerContext);
				HttpContext.Current.Response.Flush();

				Assert.Equal(206, request.Status);
				// The file is 4844 bytes and HTTP ranges are inclusive, so the open range from 100
				// covers indices 100 through 4843 and the answer is 206 Partial Content.
				Assert.Equal("bytes 100-4843/4844", request.SentHeaders["Content-Range"]);
				Assert.Equal(File.ReadAllBytes(Dict1(web)).Skip(100), request.Sent.ToArray());
			}
		}

		[Fact]
		public void TypistFinishesWithAnAttachmentAndTheDictationIsArchived()
		{
			using (var web = Typist())
			{
				// The order is checkout, attachment upload, then finish. The attachment body is
				// posted through NewRequest first because UploadAttachment takes it from the
				// current request.
				web.Controller<DictationController>().EditDictation(new EditDictationRequest { DirectoryID = "tranpending", Hierarchy = "", Name = "dict0001.wav", EditDictationType = EditDictationType.CheckOut });
				web.NewRequest("http://localhost/Stream/UploadAttachment/tranpending/dict0001.wav/letter.txt", Encoding.ASCII.GetBytes("typed text"));
				// UploadAttachment is asynchronous; Result blocks until its status code is known.
				var uploaded = (HttpStatusCodeResult)web.Controller<StreamController>().UploadAttachment("tranpending", "dict0001.wav", "letter.txt").Result;

				var finished = Data<EditDictationResult>(web.Controller<DictationController>().FinishOrSuspendAndAttachToDictation(
					new FinishOrSuspendAndAttachToDictationRequest { DirectoryID = "tranpending", Hierarchy = "", Name = "dict0001.wav", EditDictationType = EditDictationType.Finish }));

				Assert.Equal(200, uploaded.StatusCode);
				Assert.True(finished.IsOperationSuccessful, finished.ErrorDescription);
				Assert.True(finished.DictationRemoved);
				// Finishing moves the dictation out of Pending into the typist's own Archive
				// folder, in a subfolder named ARCH_ followed by today's date as yyyyMMdd.
				string archived = Path.Combine(web.SeeRoot, "Dictations", "typist", "Archive", "ARCH_" + DateTime.Now.ToString("yyyyMMdd"), "dict0001.wav");
				Assert.Equal(enDictationState.TranscribedReady, State(archived));
				// MainDocumentFileName in the archived sidecar names the uploaded attachment,
				// which sits beside the archived audio and holds exactly the posted text.
				Assert.Equal("typed text", File.ReadAllText(Path.Combine(Path.GetDirectoryName(archived), Prop(archived, "MainDocumentFileName"))));
				Assert.False(File.Exists(Dict1(web)));
				// The archived dictation no longer appears on the typist's My Dictations page,
				// read through WebWorklistTests.Page.
				Assert.DoesNotContain("dict0001.wav", WebWorklistTests.Page(web, new GetDictationPageRequest { FolderId = "treenode_folder_mydictations" }).Dictations.Select(d => d.Name));
			}
		}

		[Fact]
		public void CancelGivesTheCheckedOutDictationBack()
		{
			using (var web = Typist())
			{
				// EditDictation also accepts the CancelDictationRequest, so one request object
				// both checks out and cancels the same dictation.
				var request = new CancelDictationRequest { DirectoryID = "tranpending", Hierarchy = "", Name = "dict0001.wav", EditDictationType = EditDictationType.CheckOut };
				web.Controller<DictationController>().EditDictation(request);

				var cancelled = Data<EditDictationResult>(web.Controller<DictationController>().CancelDictation(request));

				Assert.True(cancelled.IsOperationSuccessful, cancelled.ErrorDescription);
				// Cancel hands the dictation back: the state returns to RECORDING_FINISHED, and
				// LastUserName is emptied rather than removed, since Prop gives an empty string
				// here and not null.
				Assert.Equal(enDictationState.RECORDING_FINISHED, State(Dict1(web)));
				Assert.Equal("", Prop(Dict1(web), "LastUserName"));
			}
		}

		[Fact]
		public void ChangeStateWritesTheNewState()
		{
			using (var web = new WebSession())
			{
				// The new state is sent as the enum's integer value, yet the sidecar ends up
				// holding the state's name, which State parses.
				var changed = Data<ModifyDictationResult>(web.Controller<DictationController>().ChangeStateToDictation(
					new ChangeStateRequest { DirectoryID = "authfinished", Hierarchy = "", Name = "dict0002.wav", NewState = (int)enDictationState.RECORDING_SUSPENDED }));

				Assert.True(changed.IsOperationSuccessful, changed.ErrorDescription);
				Assert.Equal(enDictationState.RECORDING_SUSPENDED, State(Path.Combine(web.Pending, "dict0002.wav")));
			}
		}

		[Fact]
		public void PropertiesAreChangedByAuthorAndTypist()
		{
			using (var web = new WebSession())
			{
				var dictations = web.Controller<DictationController>();
				// Preparing a property change first moves the dictation into the state passed as
				// NewState, checked right after.
				var prepared = Data<ModifyDictationResult>(dictations.PrepareChangeDictationPropertiesRequest(
					new ChangeStateRequest { DirectoryID = "authfinished", Hierarchy = "", Name = "dict0001.wav", NewState = (int)enDictationState.TranscriptionInProgress }));
				Assert.Equal(enDictationState.TranscriptionInProgress, State(Dict1(web)));

				// The author's change sets ignorestate; afterwards the new Comment is stored and
				// the state is back at RECORDING_FINISHED.
				var byAuthor = Data<ModifyDictationResult>(dictations.ChangePropertiesToDictation(new ChangePropertiesRequest
					{ DirectoryID = "authfinished", Hierarchy = "", Name = "dict0001.wav", requestVMType = RequestVMTypeEnum.DownloadDictation, ignorestate = true, comment = "call back" }));

				Assert.True(prepared.IsOperationSuccessful, prepared.ErrorDescription);
				Assert.True(byAuthor.IsOperationSuccessful, byAuthor.ErrorDescription);
				Assert.Equal("call back", Prop(Dict1(web), "Comment"));
				Assert.Equal(enDictationState.RECORDING_FINISHED, State(Dict1(web)));
			}
			// A second session, as the typist, then edits the same file through tranpending.
			using (var web = Typist())
			{
				var byTypist = Data<ModifyDictationResult>(web.Controller<DictationController>().ChangePropertiesToDictation(
					new ChangePropertiesRequest { DirectoryID = "tranpending", Hierarchy = "", Name = "dict0001.wav", title = "New title" }));

				Assert.True(byTypist.IsOperationSuccessful, byTypist.ErrorDescription);
				Assert.Equal("New title", Prop(Dict1(web), "Title"));
				// Worktype, which the typist's request leaves unset, keeps its stored value
				// "Letter", so properties absent from a request are not cleared.
				Assert.Equal("Letter", Prop(Dict1(web), "Worktype"));
			}
		}

		[Fact]
		public void AssignPriorityWritesIt()
		{
			using (var web = new WebSession())
			{
				var assigned = Data<ModifyDictationResult>(web.Controller<DictationController>().AssignPriorityToDictation(
					new AssignPriorityToDictationRequest { DirectoryID = "authfinished", Hierarchy = "", Name = "dict0001.wav", Priority = 8 }));

				Assert.True(assigned.IsOperationSuccessful, assigned.ErrorDescription);
				// The integer priority is stored as its decimal text, so 8 reads back as "8".
				Assert.Equal("8", Prop(Dict1(web), "Priority"));
			}
		}

		[Fact]
		public void DeleteRemovesAudioAndProperties()
		{
			using (var web = new WebSession())
			{
				var deleted = Data<EditDictationResult>(web.Controller<DictationController>().DeleteDictation(
					new EditDictationRequest { DirectoryID = "authfinished", Hierarchy = "", Name = "dict0001.wav" }));

				Assert.True(deleted.IsOperationSuccessful, deleted.ErrorDescription);
				// Deleting removes both halves of the pair: the audio file and its ".xml" sidecar.
				Assert.False(File.Exists(Dict1(web)));
				Assert.False(File.Exists(Dict1(web) + ".xml"));
			}
		}

		[Fact]
		public void SendToArchiveMovesTheDictationToTodaysArchiveFolder()
		{
			using (var web = new WebSession())
			{
				string suspended = Path.Combine(web.SeeRoot, "Dictations", "author", "Suspended", "dict0003.wav");
				// The suspended dictation is first put into InProgress, because the theory below
				// shows that archiving is refused in RECORDING_FINISHED.
				SetState(suspended, enDictationState.InProgress);

				var archived = Data<EditDictationResult>(web.Controller<DictationController>().SendDictationToArchive(
					new EditDictationRequest { DirectoryID = "authsuspended", Hierarchy = "", Name = "dict0003.wav" }));

				Assert.True(archived.IsOperationSuccessful, archived.ErrorDescription);
				Assert.True(archived.DictationRemoved);
				Assert.False(File.Exists(suspended));
				// The properties travel with the file: the Title in the archived sidecar is still
				// "Draft memo".
				Assert.Equal("Draft memo", Prop(Path.Combine(web.SeeRoot, "Dictations", "author", "Archive", "ARCH_" + DateTime.Now.ToString("yyyyMMdd"), "dict0003.wav"), "Title"));
				Assert.DoesNotContain("dict0003.wav", WebWorklistTests.Page(web, new GetDictationPageRequest()).Dictations.Select(d => d.Name));
			}
		}

		[Fact]
		public void DownloadGivesASubfolderDictationZippedAndItsAttachment()
		{
			using (var web = new WebSession())
			{
				// Builds a dictation in a ward subfolder of Pending. It holds a copy of dict0001's
				// audio, a typed text attachment, and a sidecar copied from dict0001 but naming
				// night.txt as its MainDocumentFileName.
				string night = Path.Combine(web.Pending, "ward", "night.wav");
				Directory.CreateDirectory(Path.GetDirectoryName(night));
				File.Copy(Dict1(web), night);
				File.WriteAllText(Path.Combine(web.Pending, "ward", "night.txt"), "typed text");
				var xml = XDocument.Load(Dict1(web) + ".xml");
				xml.Root.SetElementValue("MainDocumentFileName", "night.txt");
				xml.Save(night + ".xml");
				// Hierarchy selects the subfolder under the folder that DirectoryID names, and the
				// attachment check echoes DownloadID back.
				var request = new EditDictationRequest { DirectoryID = "authfinished", Hierarchy = "ward", Name = "night.wav", DownloadID = 3 };

				var dictationCheck = Data<EditDictationResult>(web.Controller<DictationController>().CheckDictation(request));
				var attachmentCheck = Data<EditDictationResult>(web.Controller<DictationController>().CheckAttachment(request));
				// The actual downloads get their parameters from the query string that Download
				// builds below, not from this request object.
				var zip = Download(web, false);
				var attachment = Download(web, true);

				Assert.True(dictationCheck.IsOperationSuccessful, dictationCheck.ErrorDescription);
				Assert.True(attachmentCheck.IsOperationSuccessful, attachmentCheck.ErrorDescription);
				Assert.Equal(3, attachmentCheck.DownloadID);
				using (var archive = new ZipArchive(new MemoryStream(zip)))
				{
					// The zip holds the audio, its sidecar and the attachment in that order, and
					// each entry is compared byte for byte with the file in the ward folder.
					Assert.Equal(new[] { "night.wav", "night.wav.xml", "night.txt" }, archive.Entries.Select(e => e.FullName));
					foreach (var entry in archive.Entries)
					{
						using (var content = new MemoryStream())
						{
							entry.Open().CopyTo(content);
							Assert.Equal(File.ReadAllBytes(Path.Combine(web.Pending, "ward", entry.FullName)), content.ToArray());
						}
					}
				}
				// With isAttachment true the attachment comes back as its raw bytes, not zipped.
				Assert.Equal("typed text", Encoding.ASCII.GetString(attachment));
			}
		}

		[Fact]
		public void BrowserUploadStoresTheFileAndFinalizesIt()
		{
			using (var web = new WebSession())
			{
				byte[] body = File.ReadAllBytes(Path.Combine(web.SeeRoot, "Dictations", "author", "Suspended", "dict0003.wav"));
				// The upload body is an existing dictation's audio, posted to the general folder
				// under a new name.
				web.NewRequest("http://localhost/Stream/UploadFile/general/upload.wav", body);

				// The folder is addressed as lower-case "general" in the URL, while the stored
				// file lands in Dictations/General.
				var uploaded = (HttpStatusCodeResult)web.Controller<StreamController>().UploadFile("general", "upload.wav").Result;
				string stored = Path.Combine(web.SeeRoot, "Dictations", "General", "upload.wav");
				var finalized = Data<FinalizeUploadDictationResult>(web.Controller<DictationController>().FinalizeUploadedDictation(
					new FinalizeUploadDictationRequest { FolderID = "general", Name = "upload.wav", Hierarchy = "" }));

				Assert.Equal(200, uploaded.StatusCode);
				Assert.Equal("upload.wav", HttpContext.Current.Response.Headers["X-DictMgmt-uploadedFileName"]);
				// The response names the stored file and carries the Base64 SHA-256 of exactly the
				// posted bytes.
				Assert.Equal(Convert.ToBase64String(SHA256.Create().ComputeHash(body)), HttpContext.Current.Response.Headers["X-DictMgmt-FileHash"]);
				Assert.Equal(body, File.ReadAllBytes(stored));
				// After the upload no file whose name starts with author_ remains in the folder.
				Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(stored), "author_*"));
				// Finalizing gives the uploaded file the TranPending state and a non-empty
				// DictationId.
				Assert.Equal(enDictationState.TranPending, State(stored));
				Assert.True(finalized.IsOperationSuccessful);
				Assert.NotEmpty(Prop(stored, "DictationId"));
			}
		}

		/// <summary>An operation in a state that does not allow it fails and leaves the dictation as it was.</summary>
		[Theory]
		[InlineData("Delete", enDictationState.TSInProgress)]
		[InlineData("Priority", enDictationState.TRANSCRIPTION)]
		[InlineData("ChangeState", enDictationState.SRInProgress)]
		[InlineData("Properties", enDictationState.WAITNGF_TT)]
		[InlineData("PrepareProperties", enDictationState.TranscriptionInProgress)]
		[InlineData("Archive", enDictationState.RECORDING_FINISHED)]
		[InlineData("Finish", enDictationState.RECORDING_FINISHED)]
		[InlineData("CheckOut", enDictationState.RECORDING_SUSPENDED)]
		public void StateChecksRefuseTheOperation(string operation, enDictationState state)
		{
			using (var web = Typist())
			{
				// The dictation is forced into the state under test, and the sidecar's text is
				// kept so that afterwards it can be compared to show the refused call wrote
				// nothing.
				SetState(Dict1(web), state);
				string before = File.ReadAllText(Dict1(web) + ".xml");
				var dictations = web.Controller<DictationController>();
				JsonResult result;
				// Each case names one action, and CheckOut falls through to the default branch.
				// Finish is tried through FinishOrSuspendDictation, not the attach variant used
				// above.
				switch (operation)
				{
					case "Delete": result = dictations.DeleteDictation(new EditDictationRequest { DirectoryID = "tranpending", Hierarchy = "", Name = "dict0001.wav" }); break;
					case "Priority": result = dictations.AssignPriorityToDictation(new AssignPriorityToDictationRequest { DirectoryID = "tranpending", Hierarchy = "", Name = "dict0001.wav", Priority = 8 }); break;
					case "ChangeState": result = dictations.ChangeStateToDictation(new ChangeStateRequest { DirectoryID = "tranpending", Hierarchy = "", Name = "dict0001.wav", NewState = (int)enDictationState.RECORDING_FINISHED }); break;
					case "Properties": result = dictations.ChangePropertiesToDictation(new ChangePropertiesRequest { DirectoryID = "tranpending", Hierarchy = "", Name = "dict0001.wav", title = "x" }); break;
					case "PrepareProperties": result = dictations.PrepareChangeDictationPropertiesRequest(new ChangeStateRequest { DirectoryID = "tranpending", Hierarchy = "", Name = "dict0001.wav", NewState = (int)enDictationState.TranscriptionInProgress }); break;
					case "Archive": result = dictations.SendDictationToArchive(new EditDictationRequest { DirectoryID = "tranpending", Hierarchy = "", Name = "dict0001.wav" }); break;
					case "Finish": result = dictations.FinishOrSuspendDictation(new FinishOrSuspendDictationRequest { DirectoryID = "tranpending", Hierarchy = "", Name = "dict0001.wav", EditDictationType = EditDictationType.Finish }); break;
					default: result = dictations.EditDictation(new EditDictationRequest { DirectoryID = "tranpending", Hierarchy = "", Name = "dict0001.wav", EditDictationType = EditDictationType.CheckOut }); break;
				}

				// The cast to OperationResponseResult reads the success flag whichever action
				// produced the result.
				Assert.False(Data<OperationResponseResult>(result).IsOperationSuccessful);
				Assert.Equal(before, File.ReadAllText(Dict1(web) + ".xml"));
			}
		}

		[Fact]
		public void DownloadChecksTellAVanishedDictationAndAMissingAttachment()
		{
			using (var web = new WebSession())
			{
				var dictations = web.Controller<DictationController>();
				// A name with no file behind it fails with DictationRemoved set and the code
				// DictationDeletedOnServer.
				var vanished = Data<DictationOperationResultBase>(dictations.CheckDictation(new EditDictationRequest { DirectoryID = "authfinished", Hierarchy = "", Name = "gone.wav" }));
				// dict0001 exists but has no attachment, so the attachment check fails with
				// DictationHasNoAttachment.
				var noAttachment = Data<DictationOperationResultBase>(dictations.CheckAttachment(new EditDictationRequest { DirectoryID = "authfinished", Hierarchy = "", Name = "dict0001.wav" }));

				Assert.False(vanished.IsOperationSuccessful);
				Assert.True(vanished.DictationRemoved);
				Assert.Equal("DictationDeletedOnServer", vanished.ErrorDescription);
				Assert.False(noAttachment.IsOperationSuccessful);
				Assert.Equal("DictationHasNoAttachment", noAttachment.ErrorDescription);
			}
		}

		/// <summary>A Hierarchy, Name or path that climbs out of the folder asked for is refused, though the file there exists.</summary>
		[Fact]
		public void RequestsOutsideTheUsersFoldersAreRefused()
		{
			using (var web = Typist())
			{
				// The target file exists in the author's Suspended folder, which can be reached
				// from the typist's tranpending folder only by climbing with "..".
				string other = Path.Combine(web.SeeRoot, "Dictations", "author", "Suspended", "dict0003.wav");
				// Five requests try different ways out. They use a Hierarchy with "..", a
				// Hierarchy of ".." with a Name holding subfolders, an absolute path to the
				// typist's UserSettings.xml for Play, an attachment hierarchy, and a URL-encoded
				// hierarchy for Download.
				var deleted = Data<DictationOperationResultBase>(web.Controller<DictationController>().DeleteDictation(
					new EditDictationRequest { DirectoryID = "tranpending", Hierarchy = "../author/Suspended", Name = "dict0003.wav" }));
				var finalized = Data<FinalizeUploadDictationResult>(web.Controller<DictationController>().FinalizeUploadedDictation(
					new FinalizeUploadDictationRequest { FolderID = "tranpending", Hierarchy = "..", Name = "author/Suspended/dict0003.wav" }));
				web.NewRequest("http://localhost/Stream/Play/1?path=" + HttpUtility.UrlEncode(Path.Combine(web.SeeRoot, "Users", "typist", "UserSettings.xml")));
				var played = (HttpStatusCodeResult)web.Controller<StreamController>().Play("1");
				web.NewRequest("http://localhost/Stream/UploadAttachment/tranpending/dict0003.wav/x.txt/..", Encoding.ASCII.GetBytes("x"));
				var attached = (HttpStatusCodeResult)web.Controller<StreamController>().UploadAttachment("tranpending", "dict0003.wav", "x.txt", "../author/Suspended").Result;
				web.NewRequest("http://localhost/Download/Download/tranpending?isAttachment=false&hierarchy=..%2Fauthor%2FSuspended&dictationName=dict0003.wav");
				var downloaded = (HttpStatusCodeResult)web.Controller<DownloadController>().Download("tranpending");

				Assert.False(deleted.IsOperationSuccessful);
				Assert.False(finalized.IsOperationSuccessful);
				Assert.Equal(403, played.StatusCode);
				Assert.Equal(403, attached.StatusCode);
				Assert.Equal(403, downloaded.StatusCode);
				// Besides the failures and 403 answers, the file still exists, and its sidecar
				// gained neither a DictationId from the finalize nor a MainDocumentFileName from
				// the attachment.
				Assert.True(File.Exists(other));
				Assert.Null(Prop(other, "DictationId"));
				Assert.Null(Prop(other, "MainDocumentFileName"));
			}
		}

		private static byte[] Download(WebSession web, bool isAttachment)
		{
			// Fetches ward/night.wav from the download test; the bool enters the query as "True"
			// or "False" through its ToString.
			var request = web.NewRequest("http://localhost/Download/Download/authfinished?hierarchy=ward&dictationName=night.wav&isAttachment=" + isAttachment);
			var controller = web.Controller<DownloadController>();
			// As with Play, the result only writes when executed, and Flush moves the bytes into
			// Sent.
			controller.Download("authfinished").ExecuteResult(controller.ControllerContext);
			HttpContext.Current.Response.Flush();
			return request.Sent.ToArray();
		}
	}
}
