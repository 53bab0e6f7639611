using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CyteTro.Core.Web;
using CyteTro.Service.Logic.DataAccess;
using CyteTro.Service.Web.Common.Configuration;
using CyteTro.WebAccess.Web;
using CyteTro.WebAccess.Web.Controllers;
using CyteTro.WebAccess.Web.ScriptViewModels;
using CyteTro.WebAccess.Web.ScriptViewModels.Folders;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Shared;

namespace Enterprise.Tests
{
	/// <summary>
	/// The worklist page (GetDictationPage) over the sample SEE root: Pending/dict0001 (recording
	/// finished, oldest), Pending/dict0002 (to process, priority 8), author/Suspended/dict0003
	/// (recording suspended, "Draft memo").
	/// </summary>
	public class WebWorklistTests
	{
		[Fact]
		public void WorklistPageShowsTheFolderTreeAndTheUsersDictations()
		{
			using (var web = new WebSession())
			{
				var page = Page(web, new GetDictationPageRequest { FolderId = "treenode_folder_mydictations", ForceTotalPageUpdate = true });

				Assert.True(page.IsOperationSuccessful, page.ErrorDescription);
				Assert.Equal(new[] { "dict0001.wav", "dict0002.wav", "dict0003.wav" }, page.Dictations.Select(d => d.Name));
				Assert.Equal(1, page.NewTotalPages);
				Assert.Equal(new[] { "authfinished", "authsuspended" }, page.Folders.First(f => f.id == "treenode_folder_mydictations").children.Select(f => f.id));
				Assert.Empty(page.Reminders);
				Assert.NotNull(web.User.LastPageDataLoadTimeUtc);

				// a folder chosen once is marked in that page only; the next load marks My Dictations again
				var chosen = Page(web, new GetDictationPageRequest { FolderId = "authfinished", SelectedFolder = "authfinished" });
				Assert.True(chosen.Folders.GetFolderById("authfinished").state.selected);
				Assert.True(Page(web, new GetDictationPageRequest { FolderId = "treenode_folder_mydictations" }).Folders.GetFolderById("treenode_folder_mydictations").state.selected);
			}
		}

		/// <summary>
		/// The filters compare the dictation's state (as the .xml names it) with the state groups:
		/// waiting for transcription, suspended, and completed. The archive views look at the
		/// archive's ARCH_ subfolders only (today's for the last two days), not at its own files.
		/// </summary>
		[Theory]
		[InlineData(FilteredView.Pending, "treenode_filter_pending", "dict0001.wav")]
		[InlineData(FilteredView.Suspended, "treenode_filter_suspended", "dict0003.wav")]
		[InlineData(FilteredView.Finished, "treenode_filter_finished", "dict0002.wav")]
		[InlineData(FilteredView.ArchiveLastTwoDays, "treenode_archive_last2days", "today.wav")]
		[InlineData(FilteredView.ArchiveAll, "treenode_archive_all", "today.wav")]
		public void FiltersAndArchiveViewsPickTheirDictations(FilteredView view, string folderId, string name)
		{
			using (var web = new WebSession())
			{
				string archive = Path.Combine(web.SeeRoot, "Dictations", "author", "Archive");
				Directory.CreateDirectory(Path.Combine(archive, "ARCH_" + DateTime.Now.ToString("yyyyMMdd")));
				CopyDictation(web, Path.Combine(archive, "ARCH_" + DateTime.Now.ToString("yyyyMMdd"), "today.wav"), "TranscribedReady");
				CopyDictation(web, Path.Combine(archive, "older.wav"), "TranscribedReady");
				CopyDictation(web, Path.Combine(web.Pending, "dict0002.wav"), "Completed");

				var page = Page(web, new GetDictationPageRequest { FolderId = folderId, FilteredView = view });

				Assert.Equal(new[] { name }, page.Dictations.Select(d => d.Name));
			}
		}

		[Fact]
		public void SearchSortAndPagingWorkOverAllFolders()
		{
			using (var web = new WebSession())
			{
				var found = Page(web, new GetDictationPageRequest { FolderId = "treenode_folder_mydictations", SearchField = "Title", SearchTerm = "MEMO" });
				var byPriority = Page(web, new GetDictationPageRequest { FolderId = "treenode_folder_mydictations", SortByField = SortByFieldEnum.Priority, SortDescending = true });
				OF.RegisterInstance(new WebAccessConfigurationSettings(new DictionaryConfigurationProvider(new Dictionary<string, string>
				{
					{ "SEERootDirectory", web.SeeRoot }, { "ProgramDataDirectory", Path.Combine(web.Root, "data") }, { "NumberOfDictationsPerPage", "2" }
				})));
				var beyondTheEnd = Page(web, new GetDictationPageRequest { FolderId = "treenode_folder_mydictations", RequestedPageNumber = 5, CurrentTotalPages = 5 });

				Assert.Equal(new[] { "dict0003.wav" }, found.Dictations.Select(d => d.Name));
				Assert.Equal("dict0002.wav", byPriority.Dictations[0].Name);
				Assert.Equal(new[] { "dict0003.wav" }, beyondTheEnd.Dictations.Select(d => d.Name));
				Assert.Equal(2, beyondTheEnd.NewPageNumber);
				Assert.Equal(2, beyondTheEnd.NewTotalPages);
			}
		}

		/// <summary>
		/// A typist's reminders are the new dictations changed since the last load; the first load
		/// brings none.
		/// </summary>
		[Fact]
		public void RemindersShowDictationsChangedSinceTheLastLoad()
		{
			using (var web = new WebSession("typist", enWorklistUserRoleEnum.Typist))
			{
				web.User.IsUnreadEnabled = true;
				web.User.ReminderAndCounterEnabled = true;
				var request = new GetDictationPageRequest { FolderId = "treenode_folder_mydictations" };

				var first = Page(web, request);
				File.SetLastWriteTimeUtc(Path.Combine(web.Pending, "dict0001.wav.xml"), DateTime.UtcNow.AddSeconds(5));
				var second = Page(web, request);

				Assert.Empty(first.Reminders);
				Assert.Equal(new[] { "dict0001.wav" }, second.Reminders.Select(d => d.Name));
				Assert.Equal(1, second.IsUnreadCount);
			}
		}

		/// <summary>dict0001's audio and .xml copied to the given audio path (unless it is there), in the given state.</summary>
		private static void CopyDictation(WebSession web, string audio, string state)
		{
			if (!File.Exists(audio))
				File.Copy(Path.Combine(web.Pending, "dict0001.wav"), audio);
			var xml = XDocument.Load(Path.Combine(web.Pending, "dict0001.wav.xml"));
			xml.Root.Element("State").Value = state;
			xml.Save(audio + ".xml");
		}

		internal static GetDictationPageResult Page(WebSession web, GetDictationPageRequest request)
		{
			var result = web.Controller<DictationController>().GetDictationPage(request).Data;
			Assert.IsType<GetDictationPageResult>(result);
			return (GetDictationPageResult)result;
		}
	}
}
