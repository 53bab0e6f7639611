/*
 * Runs the upload client's upload path, configuration and hashing against an in-process upload
 * server on a loopback port. xUnit builds the class once per test, so every test gets a new
 * temporary root holding the received files and the app data that XDG_DATA_HOME is pointed at. The
 * constructor picks a port, starts the server, stores the region URL in the registry and loads the
 * configuration; Dispose undoes these and deletes the root. The Upload helper drives
 * FileUploadSession's private members by reflection in a fixed order: build the file list, get a
 * client and session for the code, choose the author, set the session fields, then upload.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using MivoRio.UploadService.Client;
using MivoRio.UploadService.Device;
using MivoRio.UploadService.Helpers;
using MivoRio.UploadService.UI;
using Xunit;

namespace Enterprise.Tests
{
	/// <summary>
	/// The upload service's upload path (WPF-free part) against the upload-server stand-in on a free 127.0.0.1 port.
	/// The configuration lives in a temporary folder; the region URL is the registry setting RegionUrl_LO.
	/// </summary>
	public class UploadServiceTests : IDisposable
	{
		/// <summary>
		/// A GUID-named root per test instance keeps the received files and saved configuration of
		/// one test out of the next.
		/// </summary>
		private readonly string root = Path.Combine(Path.GetTempPath(), "uploadservice-" + Guid.NewGuid().ToString("N"));
		private readonly string received;
		private readonly UploadServer.Server server;
		/// <summary>
		/// The variable's earlier value is kept so Dispose can put it back; a null value removes
		/// the variable again.
		/// </summary>
		private readonly string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

		public UploadServiceTests()
		{
			received = Path.Combine(root, "received");
			// This is set before Configuration.LoadAll, so the configuration files are written
			// under root/appdata, where the damaged-file test searches for
			// Application.configuration.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "appdata"));
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			// Binding to port 0 lets the system choose a free port; the listener is stopped before
			// the server starts so the server can bind that port itself.
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			// The tests below expect this server to know LO-AUTHOR-0001 and LO-TYPIST-0002, but
			// not LO-WRONG-9999 or LO-GONE-0003.
			server = new UploadServer.Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "uploadserver.json"), received);
			server.Start(port);
			RegistryHelper.SetValue("RegionUrl_LO", "http://127.0.0.1:" + port + "/");
			Configuration.LoadAll();
		}

		public void Dispose()
		{
			server.Stop();
			// The key is opened writable because DeleteValue needs it, key?. skips a missing key,
			// and false keeps DeleteValue from throwing when the value is absent.
			using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Zentevik Speech\MivoRio Upload Client", true))
			{
				key?.DeleteValue("RegionUrl_LO", false);
			}
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
			Directory.Delete(root, true);
		}

		/// <summary>
		/// Base64 of the SHA-256 hash, used to compare uploaded files with their originals and to
		/// check HashCalculationStream's result.
		/// </summary>
		private static string Sha256(byte[] data)
		{
			using (var sha = SHA256.Create())
			{
				return Convert.ToBase64String(sha.ComputeHash(data));
			}
		}

		/// <summary>
		/// FileUploadSession's steps of Execute without its toasts and dialogs (WPF): scan, session (as SessionSelector
		/// asks for one code), author (a typist's stored default author, with no dialog), upload. Null when the server
		/// has no session for the code.
		/// </summary>
		private static async Task<ConcurrentBag<UploadErrorInfo>> Upload(string folder, string connectionCode)
		{
			var type = typeof(FileUploadSession);
			// The first non-public instance constructor is given a source device for the folder;
			// set writes a private field and call invokes a private parameterless method returning
			// Task, so renaming any of these names breaks the helper.
			var session = type.GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance)[0].Invoke(new object[] { new ManualPathHandler.ManualPathSourceDevice(folder) });
			Action<string, object> set = (name, value) => type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(session, value);
			Func<string, Task> call = name => (Task)type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null).Invoke(session, null);
			var errors = new ConcurrentBag<UploadErrorInfo>();
			set("Errors", errors);
			await call("BuildFileList");

			var client = await WebAccessClient.GetByConnectionCode(connectionCode);
			var sessions = await client.GetSession(new[] { connectionCode }, null, null);
			if (sessions.Sessions == null)
			{
				// Null, rather than an empty bag, lets the tests tell a refused code apart from an
				// upload that had no errors.
				return null;
			}
			// Single throws when the server returns anything but exactly one session for the code.
			var sessionInfo = new SessionSelector.SessionInfo(sessions.SessionId, connectionCode.GetRegionCode(), sessions.Sessions.Single());
			var authors = await client.GetAuthors(sessionInfo.SessionId, sessionInfo.Language, CancellationToken.None);
			// A transcriptionist uploads for the default author that AuthorSelectionViewModel
			// stored under the user's AbsoluteUserIdentification, written as a hyphenated "D"
			// GUID.
			if (authors.IsTranscriptionist.Value)
			{
				set("UploadAuthorId", Configuration.User[sessionInfo.AbsoluteUserIdentification].SelectedDefaultAuthorId.Value.ToString("D"));
			}
			set("SessionId", sessionInfo.SessionId);
			set("Language", sessionInfo.Language);
			set("Client", client);
			// UploadAllFiles runs only after SessionId, Language and Client are set, and also
			// UploadAuthorId for a typist.
			await call("UploadAllFiles");
			return errors;
		}

		[Fact]
		public async Task Upload_of_a_folder_sends_its_two_dictations_with_matching_hashes_and_a_wrong_code_is_refused()
		{
			var folder = Path.Combine(root, "recorder");
			Directory.CreateDirectory(Path.Combine(folder, "FolderA"));
			// A fixed seed makes the file contents the same on every run, so the hashes compare
			// the exact bytes written.
			var random = new Random(1);
			var mp3 = new byte[70000];
			random.NextBytes(mp3);
			var wav = new byte[5000];
			random.NextBytes(wav);
			// In the canonical WAV header the format tag is a little-endian 16-bit value at offset
			// 20, so the bytes 1 and 0 read as 1; the rest of the file stays random.
			wav[20] = 1; // PCM
			wav[21] = 0;
			File.WriteAllBytes(Path.Combine(folder, "dict1.mp3"), mp3);
			File.WriteAllBytes(Path.Combine(folder, "FolderA", "dict2.wav"), wav);
			// This file and notes.txt are the two that the asserts below expect to be skipped with
			// warnings.
			File.WriteAllBytes(Path.Combine(folder, "encrypted.ds2"), new byte[] { 3, (byte)'e', (byte)'d', (byte)'s', 0, 0 });
			File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a dictation");

			// a code the server does not know gets no session: nothing is uploaded
			Assert.Null(await Upload(folder, "LO-WRONG-9999"));
			Assert.Empty(Directory.GetFiles(received));

			var errors = await Upload(folder, "LO-AUTHOR-0001");

			// Only file names are compared, so dict2.wav from the FolderA subfolder is expected to
			// arrive under its bare name; the names are sorted for a stable comparison.
			Assert.Equal(new[] { "dict1.mp3", "dict2.wav" }, Directory.GetFiles(received).Select(Path.GetFileName).OrderBy(n => n));
			Assert.Equal(Sha256(mp3), Sha256(File.ReadAllBytes(Path.Combine(received, "dict1.mp3"))));
			Assert.Equal(Sha256(wav), Sha256(File.ReadAllBytes(Path.Combine(received, "dict2.wav"))));
			// the other two files are skipped with warnings; uploaded files are deleted (DeleteAfterUploadEnabled)
			Assert.Equal(2, errors.Count(e => e.Type == UploadErrorInfo.IssueType.Warning));
			// A total of two, matching the two warnings, means no other issue was reported.
			Assert.Equal(2, errors.Count);
			Assert.False(File.Exists(Path.Combine(folder, "dict1.mp3")));
			Assert.True(File.Exists(Path.Combine(folder, "notes.txt")));
		}

		[Fact]
		public async Task A_typists_default_author_chosen_once_is_kept_and_used_for_the_next_upload()
		{
			var client = await WebAccessClient.GetByConnectionCode("LO-TYPIST-0002");
			var sessions = await client.GetSession(new[] { "LO-TYPIST-0002" }, null, null);
			var sessionInfo = new SessionSelector.SessionInfo(sessions.SessionId, "LO", sessions.Sessions.Single());
			var authors = await client.GetAuthors(sessionInfo.SessionId, sessionInfo.Language, CancellationToken.None);
			// Pressing OK with StoreAsDefault set stores "second author" as this user's default,
			// and the assert shows the dialog accepted it.
			var selection = new AuthorSelectionViewModel(authors.Authors, sessionInfo.AbsoluteUserIdentification, CancellationToken.None);
			selection.SelectedAuthor = selection.Authors.Single(a => a.Name == "second author");
			selection.StoreAsDefault = true;
			selection.OkCommand.Execute(null);
			Assert.True(selection.DialogResult);
			// Reloading before the upload makes the test depend on the saved configuration rather
			// than only on memory.
			Configuration.LoadAll();

			var folder = Path.Combine(root, "typist");
			Directory.CreateDirectory(folder);
			File.WriteAllBytes(Path.Combine(folder, "dict3.mp3"), new byte[3000]);
			var output = Console.Out;
			var log = new StringWriter();
			// The in-process server's console output is captured to see which author the upload
			// carried; the finally block restores the real console even when the upload throws.
			Console.SetOut(log);
			try
			{
				Assert.Empty(await Upload(folder, "LO-TYPIST-0002"));
			}
			finally
			{
				Console.SetOut(output);
			}
			// The expected GUID is the id that the server gives "second author", the author chosen
			// above.
			Assert.Contains("received dict3.mp3 for author 5b2e7c61-9d3f-4e8a-b1c0-7f4d2a6e3b03", log.ToString());
		}

		[Fact]
		public async Task The_connection_code_updater_is_created_and_its_round_drops_the_codes_the_server_no_longer_knows()
		{
			Assert.NotNull(ConnectionCodeUpdater.I);
			Configuration.Application.AddConnectionCode("LO-AUTHOR-0001");
			Configuration.Application.AddConnectionCode("LO-GONE-0003");

			// ConnectionCodeUpdater.Worker's round up to the tray icon, whose WPF fields Mono can't load
			var codes = Configuration.Application.ConnectionCodes.Select(c => c.ConnectionCode).ToArray();
			var client = await WebAccessClient.GetByRegionCode(codes[0].GetRegionCode());
			// The server's answer replaces the stored codes, and the save and reload check that
			// dropping LO-GONE-0003 also holds on disk.
			Configuration.Application.UpdateConnectionCodes((await client.CheckConnectionCodes(codes, CancellationToken.None)).ConnectionCodes);
			Configuration.Save(Configuration.Application);
			Configuration.LoadAll();

			Assert.Equal(new[] { "LO-AUTHOR-0001" }, Configuration.Application.ConnectionCodes.Select(c => c.ConnectionCode));
		}

		[Fact]
		public void Configuration_falls_back_to_the_backup_when_the_file_is_damaged_and_keeps_at_most_five_codes()
		{
			// Six codes go into a list that keeps five, so the oldest, LO-CODE-1, is expected to
			// be pushed out.
			for (int i = 1; i <= 6; i++)
			{
				Configuration.Application.AddConnectionCode("LO-CODE-" + i);
			}
			Assert.Equal(5, Configuration.Application.ConnectionCodes.Count);
			Assert.DoesNotContain(Configuration.Application.ConnectionCodes, c => c.ConnectionCode == "LO-CODE-1");
			// There are two saves, so the backup the test expects holds the first
			// (AutomaticUploadEnabled still true) while the main file holds the second (false).
			Configuration.Save(Configuration.Application);
			Configuration.Application.AutomaticUploadEnabled = false;
			Configuration.Save(Configuration.Application);

			var file = Directory.GetFiles(Path.Combine(root, "appdata"), "Application.configuration", SearchOption.AllDirectories).Single();
			// Text that cannot be parsed as configuration makes LoadAll fall back to the backup.
			File.WriteAllText(file, "damaged");
			Configuration.LoadAll();

			// True here shows the values came from the backup, not from the damaged file or the
			// second save.
			Assert.True(Configuration.Application.AutomaticUploadEnabled);
			Assert.Equal(5, Configuration.Application.ConnectionCodes.Count);
		}

		[Fact]
		public void HashCalculationStream_hashes_exactly_the_bytes_read()
		{
			// 100000 bytes give 24 full 4096-byte reads (98304 bytes) and a last partial read of
			// 1696, so a short read is covered as well.
			var data = new byte[100000];
			new Random(2).NextBytes(data);
			using (var stream = new HashCalculationStream(new MemoryStream(data)))
			{
				var buffer = new byte[4096];
				// The loop reads until Read returns 0, so every byte passes through the stream
				// before GetHash is called.
				while (stream.Read(buffer, 0, buffer.Length) > 0)
				{
				}
				Assert.Equal(Sha256(data), Convert.ToBase64String(stream.GetHash()));
			}
		}
	}
}
