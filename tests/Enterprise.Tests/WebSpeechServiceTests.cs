/*
 * Runs the speech-service features against a separate server process. SpeechServiceProcess takes a
 * free loopback port, starts the current process's executable with the server's exe path and the
 * port as arguments, waits for the first output line, and keeps every line so that Received can
 * poll for text the server printed. Through IClassFixture, xUnit makes one instance for the test
 * class and disposes it after all of the class's tests, which kills the process. Each test makes a
 * fresh WebSession whose user points at the server, calls DictationController actions and reads
 * the dictation's state from the .xml file next to its audio.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using CyteTro.Web.Common.ViewModels;
using CyteTro.WebAccess.Web.Controllers;
using CyteTro.WebAccess.Web.ScriptViewModels;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.DictController;

namespace Enterprise.Tests
{
	/// <summary>The speech-service stand-in, started as its own process on a free port and killed at the end.</summary>
	public sealed class SpeechServiceProcess : IDisposable
	{
		public readonly string Url;
		private readonly Process _process;
		/// <summary>
		/// Filled on the output-reading thread and read by Received; both lock it.
		/// </summary>
		private readonly List<string> _lines = new List<string>();

		public SpeechServiceProcess()
		{
			// Port 0 makes the system pick a free port. The listener is stopped at once so the
			// server can bind that port.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Url = "http://127.0.0.1:" + port;
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SpeechServiceServer.exe");
			// Standard output is redirected so its lines reach OutputDataReceived.
			_process = Process.Start(new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, "\"" + exe + "\" " + port)
				{ UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true });
			var listening = new System.Threading.ManualResetEventSlim();
			// Any output line sets the event, so the first line the server prints counts as the
			// sign that it has started.
			_process.OutputDataReceived += (s, e) => { lock (_lines) _lines.Add(e.Data); listening.Set(); };
			_process.BeginOutputReadLine();
			// Waits up to 20 seconds for that first line.
			Assert.True(listening.Wait(20000), "the stand-in did not start");
		}

		/// <summary>Whether the stand-in printed the text about a request it got (waits a little for its output).</summary>
		public bool Received(string text)
		{
			// Up to 50 tries, 100 ms apart (about 5 s), each checking all the lines seen so far,
			// joined with newlines.
			for (int i = 0; i < 50; i++, System.Threading.Thread.Sleep(100))
				lock (_lines) if (string.Join("\n", _lines).Contains(text)) return true;
			return false;
		}

		public void Dispose()
		{
			// Waiting after Kill ensures the process has ended before its handle is disposed.
			_process.Kill();
			_process.WaitForExit();
			_process.Dispose();
		}
	}

	public class WebSpeechServiceTests : IClassFixture<SpeechServiceProcess>
	{
		private readonly SpeechServiceProcess _server;

		public WebSpeechServiceTests(SpeechServiceProcess server)
		{
			_server = server;
		}

		private WebSession Session()
		{
			var web = new WebSession();
			// Set on the session's user, so the controller's calls go to this class's server.
			web.User.SpeechServiceURL = _server.Url;
			return web;
		}

		/// <summary>
		/// Parses the text of the sidecar's State element as an enDictationState name.
		/// </summary>
		private static enDictationState State(string audio) =>
			(enDictationState)Enum.Parse(typeof(enDictationState), (string)XDocument.Load(audio + ".xml").Root.Element("State"));

		[Fact]
		public void SendForTSHandsTheDictationToTheSpeechService()
		{
			using (var web = Session())
			{
				var controller = web.Controller<DictationController>();
				Assert.True(((TSAccountInformationResult)controller.GetTSAccountInformation().Data).TSAllowMultiSpeakerTranscriptions);

				// The dictation is addressed by directory ID "authfinished"; its .xml file is read
				// from the Pending folder of the copied root.
				var result = (OperationResponseResult)controller.SendDictationForTS(new SendForTSRequest { DirectoryID = "authfinished", Hierarchy = "", Name = "dict0002.wav", NumberOfSpeakers = 2 }).Data;

				Assert.True(result.IsOperationSuccessful, result.EnglishErrorDescription);
				Assert.Equal(enDictationState.WAITNGF_TS, State(Path.Combine(web.Pending, "dict0002.wav")));
				// The server printed both the method and path and the speaker count from the
				// request body.
				Assert.True(_server.Received("POST /dictations"));
				Assert.True(_server.Received("\"NumberOfSpeakers\":2"));
			}
		}

		[Fact]
		public void SendForSRThenRecallGivesTheDictationBack()
		{
			using (var web = Session())
			{
				// For "authsuspended", the file lives in the author's Suspended folder.
				string audio = Path.Combine(web.SeeRoot, "Dictations", "author", "Suspended", "dict0003.wav");
				var request = new SendForSRRequest { DirectoryID = "authsuspended", Hierarchy = "", Name = "dict0003.wav", LanguageCode6Char = "de-DE" };

				var sent = (OperationResponseResult)web.Controller<DictationController>().SendDictationForSR(request).Data;
				Assert.True(sent.IsOperationSuccessful, sent.EnglishErrorDescription);
				Assert.Equal(enDictationState.WAITNGF_SR, State(audio));

				// The recall reuses the same request. The DELETE path is built from the
				// DictationId that the sidecar still holds after the recall.
				var recalled = (OperationResponseResult)web.Controller<DictationController>().RecallDictationFromMivoRioService(request).Data;
				Assert.True(recalled.IsOperationSuccessful, recalled.EnglishErrorDescription);
				Assert.Equal(enDictationState.RECORDING_SUSPENDED, State(audio));
				Assert.True(_server.Received("DELETE /dictations/" + (string)XDocument.Load(audio + ".xml").Root.Element("DictationId")));
			}
		}

		[Fact]
		public void SpeechServiceRefusalsGiveTheOperationsErrorCodes()
		{
			using (var web = Session())
			{
				var controller = web.Controller<DictationController>();
				string audio = Path.Combine(web.Pending, "dict0002.wav");

				// recall of a dictation the service does not know: 404
				var xml = XDocument.Load(audio + ".xml");
				// A new random DictationId is one the server has never been given, so the recall
				// fails.
				xml.Root.Add(new XElement("DictationId", Guid.NewGuid()));
				xml.Save(audio + ".xml");
				var unknown = (OperationResponseResult)controller.RecallDictationFromMivoRioService(new EditDictationRequest { DirectoryID = "authfinished", Hierarchy = "", Name = "dict0002.wav" }).Data;
				Assert.Equal("FailedToRecallDictationFromMivoRioService", unknown.EnglishErrorDescription);

				// a finished recording is not eligible: refused before the service is called
				var finished = (OperationResponseResult)controller.SendDictationForTS(new SendForTSRequest { DirectoryID = "authfinished", Hierarchy = "", Name = "dict0001.wav" }).Data;
				// dict0001 is RECORDING_FINISHED; the refusal leaves its state unchanged.
				Assert.Equal("FailedToSendDictationForTS", finished.EnglishErrorDescription);
				Assert.Equal(enDictationState.RECORDING_FINISHED, State(Path.Combine(web.Pending, "dict0001.wav")));

				// an encrypted dictation: 400 with ResultSubCode 3
				xml.Root.Add(new XElement("Encrypted", "true"));
				// The sidecar now also still carries the random DictationId added above.
				xml.Save(audio + ".xml");
				var encrypted = (OperationResponseResult)controller.SendDictationForSR(new SendForSRRequest { DirectoryID = "authfinished", Hierarchy = "", Name = "dict0002.wav" }).Data;
				Assert.Equal("DictationCannotBeSentForSR_DictationEncrypted", encrypted.EnglishErrorDescription);
				// After the encrypted refusal, the dictation is expected in RECORDING_TOPROCESS.
				Assert.Equal(enDictationState.RECORDING_TOPROCESS, State(audio));
			}
		}
	}
}
