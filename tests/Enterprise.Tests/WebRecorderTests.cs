/*
 * Drives the browser recorder through DictationFileController and checks the recording folder
 * under data/Recordings/author as well as the finished dictation in Pending. Each call goes
 * through Recorder, which builds a new request for a given HTTP session. Session() returns the
 * current session, or a copy under a new ID that acts as a second browser. Audio arrives as chunks
 * at byte positions, and Finish and Suspend complete in the background. WaitFinished polls
 * Metadata.xml until that work is over before asking FinishedPoll for the name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.SessionState;
using System.Xml.Linq;
using CyteTro.Web.Common.ViewModels;
using CyteTro.WebAccess.Web.Controllers;
using CyteTro.WebAccess.Web.Converters;
using CyteTro.WebAccess.Web.Converters.ADPCM;
using CyteTro.WebAccess.Web.Converters.DS2;
using CyteTro.WebAccess.Web.Helpers;
using CyteTro.WebAccess.Web.ScriptViewModels;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.DictController;

namespace Enterprise.Tests
{
	public class WebRecorderTests
	{
		/// <summary>A request of the given session to the recorder's controller, optionally with a body and headers.</summary>
		private static DictationFileController Recorder(WebSession web, HttpSessionStateContainer session, byte[] body = null, params string[] headers)
		{
			// A new request is built for every call, carrying this call's body and its header
			// name/value pairs.
			web.NewRequest("http://localhost/DictationFile", body, session, headers);
			return web.Controller<DictationFileController>();
		}

		private static HttpSessionStateContainer Session(string id = null)
		{
			// With no ID, the session the current request already carries, kept under the
			// "session" item.
			if (id == null) return (HttpSessionStateContainer)HttpContext.Current.Items["session"];
			var current = HttpContext.Current.Session;
			var items = new SessionStateItemCollection();
			// With an ID, a new in-process session under that ID that holds copies of the current
			// session's items, which the recovery test uses as the browser that reconnects.
			foreach (string key in current.Keys) items[key] = current[key];
			return new HttpSessionStateContainer(id, items, new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
		}

		/// <summary>
		/// Sends data as a chunk with its position and the insert flag as header text. Position 0
		/// is the first audio byte after the 44-byte WAV header, as the streaming test shows.
		/// </summary>
		private static ActionResult Chunk(WebSession web, HttpSessionStateContainer session, byte[] data, long position, bool insert = false) =>
			Recorder(web, session, data, "RecordingBytePosition", position.ToString(), "IsInsert", insert.ToString()).UploadChunk();

		/// <summary>
		/// Repeatable test audio where byte i is seed + i, wrapping past 255, so different seeds
		/// give distinguishable recordings.
		/// </summary>
		private static byte[] Pcm(int length, byte seed) => Enumerable.Range(0, length).Select(i => (byte)(seed + i)).ToArray();

		private static T Data<T>(ActionResult result) => (T)((JsonResult)result).Data;

		private static enDictationState State(string audio) =>
			(enDictationState)Enum.Parse(typeof(enDictationState), (string)XDocument.Load(audio + ".xml").Root.Element("State"));

		/// <summary>
		/// Waits until the background finish is over (its recording files and metadata entries are gone, or it failed),
		/// then asks FinishedPoll for the name, as the client's poll timer does. (Polling while the finish rewrites the
		/// metadata could collide with it: neither opens the file for shared writing.)
		/// </summary>
		private static string WaitFinished(WebSession web)
		{
			string folder = RecordingFolder(web);
			string metadata = Path.Combine(folder, "Metadata.xml");
			// Done when original.wav is gone and the metadata still lists a Filename but none of
			// FinishState, LastDMSessionId or DictationID. The lookahead at the start rejects the
			// text if any of those quoted keys appears anywhere, and a locked file reads as empty,
			// so it counts as not done.
			WaitFor(() => !File.Exists(Path.Combine(folder, "original.wav")) && Regex.IsMatch(ReadShared(metadata), "^(?!.*\"(FinishState|LastDMSessionId|DictationID)\").*\"Filename\"", RegexOptions.Singleline),
				() => ReadShared(metadata));
			// FinishedPoll runs on a new request of the current session, and its DictationName is
			// the name the finished dictation got in Pending.
			var poll = Data<FinalizeUploadDictationResult>(Recorder(web, Session()).FinishedPoll(new EditDictationRequest()));
			Assert.True(poll.IsOperationSuccessful, poll.ErrorDescription);
			return poll.DictationName;
		}

		private static void WaitFor(Func<bool> done, Func<string> state)
		{
			// Polls every 50 ms and fails after 15 seconds with the current state in the message;
			// once done, it waits another 100 ms before returning.
			var watch = Stopwatch.StartNew();
			while (!done())
			{
				Assert.True(watch.ElapsedMilliseconds < 15000, "background task did not end: " + state());
				Thread.Sleep(50);
			}
			Thread.Sleep(100);
		}

		private static string ReadShared(string path)
		{
			try
			{
				// Read and Delete sharing lets the file be read while another handle writes or
				// removes it. A locked or missing file raises an IOException, and the method then
				// returns an empty string.
				using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
					return reader.ReadToEnd();
			}
			catch (IOException) { return ""; }
		}

		/// <summary>The RIFF and data sizes of the WAV header are those of the given number of audio bytes.</summary>
		private static void AssertWavSizes(string audio, int audioBytes)
		{
			byte[] file = File.ReadAllBytes(audio);
			// In the 44-byte PCM WAV header, the RIFF size at byte 4 is the file length minus 8,
			// and the data size sits at byte 40. So 3200 audio bytes give 3236 and 3200.
			Assert.Equal(new[] { 36 + audioBytes, audioBytes }, new[] { BitConverter.ToInt32(file, 4), BitConverter.ToInt32(file, 40) });
		}

		/// <summary>
		/// Working folder of the author's recording, where original.wav, chunks and Metadata.xml
		/// are kept while recording.
		/// </summary>
		private static string RecordingFolder(WebSession web) => Path.Combine(web.Root, "data", "Recordings", "author");

		[Fact]
		public void RecordAndFinishPutsTheDictationIntoTheFinishedFolder()
		{
			using (var web = new WebSession())
			{
				var opened = Data<OpenDictationResult>(Recorder(web, Session()).NewDictation());
				Assert.True(opened.IsOperationSuccessful, opened.ErrorDescription);
				byte[] pcm = Pcm(3200, 1);
				Assert.True(Data<OperationResponseResult>(Chunk(web, Session(), pcm, 0)).IsOperationSuccessful);
				// a poll while a finish is in progress gets no name yet
				new MetadataHelper().SetValue("FinishState", "InProgress");
				Assert.Null(Data<FinalizeUploadDictationResult>(Recorder(web, Session()).FinishedPoll(new EditDictationRequest())).DictationName);

				Assert.True(Data<OperationResponseResult>(Recorder(web, Session()).Finish(new FinishRequest())).IsOperationSuccessful);
				string name = WaitFinished(web);

				Assert.Equal(opened.Dictation.Name, name);
				string audio = Path.Combine(web.Pending, name);
				// The audio after the 44-byte header of the finished WAV is exactly the uploaded
				// chunk.
				Assert.Equal(pcm, File.ReadAllBytes(audio).Skip(44).ToArray());
				AssertWavSizes(audio, 3200);
				Assert.Equal(enDictationState.RECORDING_FINISHED, State(audio));
				// DictationLength is the audio byte count divided by 32, so 3200 bytes give 100.
				Assert.Equal((3200 / 32).ToString(), (string)XDocument.Load(audio + ".xml").Root.Element("DictationLength"));
				Assert.False(File.Exists(Path.Combine(RecordingFolder(web), "original.wav")));
			}
		}

		[Fact]
		public void CancelDropsTheRecordingAndLaterChunksAreGone()
		{
			using (var web = new WebSession())
			{
				Recorder(web, Session()).NewDictation();
				Chunk(web, Session(), Pcm(320, 1), 0);

				Assert.True(Data<OperationResponseResult>(Recorder(web, Session()).Cancel(new RequestParamsBase())).IsOperationSuccessful);

				Assert.False(File.Exists(Path.Combine(RecordingFolder(web), "original.wav")));
				// A chunk arriving after the cancel gets 410 Gone.
				Assert.Equal(410, ((HttpStatusCodeResult)Chunk(web, Session(), Pcm(320, 1), 320)).StatusCode);
			}
		}

		[Fact]
		public void RecoveryTakesTheInterruptedRecordingOverToTheNewSession()
		{
			using (var web = new WebSession())
			{
				// The recording starts in the current session, and a copy of that session under
				// the ID "next" then stands for the browser that reconnects.
				var lost = Session();
				string id = Data<OpenDictationResult>(Recorder(web, lost).NewDictation()).Dictation.ID;
				Chunk(web, lost, Pcm(3200, 1), 0);
				var next = Session("next");

				// PrepareRecovery from next finds the lost session's recording: a new dictation,
				// not in progress, with the same ID.
				var prepared = Data<PrepareRecoveryResult>(Recorder(web, next).PrepareRecovery());
				Assert.True(prepared.IsNewDictation);
				Assert.Equal(PrepareRecoveryInprogress.Not, prepared.Inprogress);
				Assert.Equal(id, prepared.DictationID);
				var recovered = Data<OpenDictationResult>(Recorder(web, next).Recovery(new RequestParamsBase()));

				Assert.True(recovered.IsOperationSuccessful, recovered.ErrorDescription);
				Assert.Equal(id, recovered.Dictation.ID);
				// The recovered length is 3200 received bytes / 32 = 100.
				Assert.Equal(3200 / 32, recovered.Dictation.SoundLengthInMsec);
				// After the takeover, the old session's chunks are refused with 409 Conflict,
				// while the new session continues at byte 3200.
				Assert.Equal(409, ((HttpStatusCodeResult)Chunk(web, lost, Pcm(320, 1), 3200)).StatusCode);
				Assert.True(Data<OperationResponseResult>(Chunk(web, next, Pcm(320, 1), 3200)).IsOperationSuccessful);
			}
		}

		[Fact]
		public void ContinueRecordingAppendsToASuspendedDictation()
		{
			using (var web = new WebSession())
			{
				// a suspended 16 kHz recording of the web recorder
				Recorder(web, Session()).NewDictation();
				Chunk(web, Session(), Pcm(3200, 1), 0);
				Recorder(web, Session()).Suspend(new FinishRequest());
				string name = WaitFinished(web);
				string audio = Path.Combine(web.Pending, name);
				Assert.Equal(enDictationState.RECORDING_SUSPENDED, State(audio));

				// The same request, tagged RecordingContinue, serves the precheck, the copy and
				// the copy poll.
				var request = new EditDictationRequest { DirectoryID = "authfinished", Hierarchy = "", Name = name, requestVMType = RequestVMTypeEnum.RecordingContinue };
				var precheck = Data<RecordContinuePrecheckResult>(Recorder(web, Session()).RecordContinuePrecheck(request));
				Assert.True(precheck.IsOperationSuccessful, precheck.ErrorDescription);
				string metadata = Path.Combine(RecordingFolder(web), "Metadata.xml");
				// Copies the dictation back into the recording folder, during which the
				// dictation's state is RECORDING. The copy is over when Metadata.xml shows
				// CopiedState Finished or Error, and FileCopiedPoll then reports success.
				Action continueRecording = () =>
				{
					Assert.True(Data<OperationResponseResult>(Recorder(web, Session()).CopyFileToContiuneRecording(request)).IsOperationSuccessful);
					Assert.Equal(enDictationState.RECORDING, State(audio));
					WaitFor(() => Regex.IsMatch(ReadShared(metadata), "\"CopiedState\" V=\"(Finished|Error)\""), () => ReadShared(metadata));
					Assert.True(Data<OperationResponseResult>(Recorder(web, Session()).FileCopiedPoll(request)).IsOperationSuccessful);
				};
				continueRecording();

				// Position 3200 lies just past the existing audio, so this chunk appends.
				Assert.True(Data<OperationResponseResult>(Chunk(web, Session(), Pcm(3200, 7), 3200)).IsOperationSuccessful);
				Recorder(web, Session()).Finish(new FinishRequest { requestVMType = RequestVMTypeEnum.RecordingContinue });

				Assert.Equal(name, WaitFinished(web));
				// The result holds both recordings in order, 6400 audio bytes.
				Assert.Equal(Pcm(3200, 1).Concat(Pcm(3200, 7)).ToArray(), File.ReadAllBytes(audio).Skip(44).ToArray());
				AssertWavSizes(audio, 6400);
				Assert.Equal(enDictationState.RECORDING_FINISHED, State(audio));

				// continued again while the dictation is changed: the finish asks, the recording becomes a new dictation
				continueRecording();
				// Moving the sidecar's write time a minute ahead makes the dictation look changed
				// since the copy, so the finish stops with FinishState DecisionNeeded instead of
				// writing.
				File.SetLastWriteTimeUtc(audio + ".xml", DateTime.UtcNow.AddMinutes(1));
				Recorder(web, Session()).Finish(new FinishRequest { requestVMType = RequestVMTypeEnum.RecordingContinue });
				WaitFor(() => ReadShared(metadata).Contains("\"FinishState\" V=\"DecisionNeeded\""), () => ReadShared(metadata));
				// Finishing as a new dictation named copy stores copy.wav with 6400 bytes, since
				// nothing was recorded in this second continuation, and the original drops back to
				// RECORDING_SUSPENDED.
				Assert.True(Data<OperationResponseResult>(Recorder(web, Session()).FinishAsNewDictation(new FinishRequest { requestVMType = RequestVMTypeEnum.RecordingContinue, NewDictationName = "copy" })).IsOperationSuccessful);

				Assert.Equal("copy.wav", WaitFinished(web));
				AssertWavSizes(Path.Combine(web.Pending, "copy.wav"), 6400);
				Assert.Equal(enDictationState.RECORDING_SUSPENDED, State(audio));
			}
		}

		[Fact]
		public void ContinueIsOnlyOfferedFor16kHzPcmInsideTheRequestedFolder()
		{
			using (var web = new WebSession())
			{
				// wide.wav is the header writer's empty PCM header followed by 3200 bytes, placed
				// in the General folder.
				File.WriteAllBytes(Path.Combine(web.SeeRoot, "Dictations", "General", "wide.wav"), PCMWAVHeaderWriter.EmptyWaveHeaderBytes.Concat(Pcm(3200, 1)).ToArray());
				Func<string, string, OperationResponseResult> precheck = (folder, name) =>
					Data<OperationResponseResult>(Recorder(web, Session()).RecordContinuePrecheck(new EditDictationRequest { DirectoryID = folder, Hierarchy = "", Name = name }));

				Assert.True(precheck("general", "wide.wav").IsOperationSuccessful);
				// The same file, reached from authsuspended through ".." segments in Name, is
				// refused with "Not allowed".
				Assert.Equal("Not allowed", precheck("authsuspended", Path.Combine("..", "..", "General", "wide.wav")).ErrorDescription);
				Assert.Equal("Not allowed", precheck("authsuspended", "dict0003.wav").ErrorDescription); // 8 kHz
			}
		}

		[Theory]
		[InlineData(false, "0;O;0;44\n44;A;0;2\n46;A;10;2\n48;A;4;6\n", "01AB456789")]
		[InlineData(true, "0;O;0;44\n44;A;0;2\n46;A;10;2\n48;A;2;8\n", "01AB23456789")]
		public void AChunkIsWrittenOverOrInsertedAtItsPositionAndStreamed(bool insert, string chunkList, string recording)
		{
			using (var web = new WebSession())
			{
				// Ten bytes are recorded, then AB is sent at position 2. Overwriting replaces 23
				// and gives 01AB456789, while inserting pushes 23 after AB and gives 01AB23456789.
				Recorder(web, Session()).NewDictation();
				Chunk(web, Session(), System.Text.Encoding.ASCII.GetBytes("0123456789"), 0);

				Chunk(web, Session(), System.Text.Encoding.ASCII.GetBytes("AB"), 2, insert);

				Assert.Equal(chunkList, File.ReadAllText(Path.Combine(RecordingFolder(web), "chunks")));
				// Streaming from bytes=44- skips the WAV header and answers 206 with the assembled
				// recording.
				using (var audio = ((FileStreamResult)Recorder(web, Session(), null, "Range", "bytes=44-").Stream()).FileStream)
				using (var streamed = new MemoryStream())
				{
					audio.CopyTo(streamed);
					Assert.Equal(recording, System.Text.Encoding.ASCII.GetString(streamed.ToArray()));
					Assert.Equal(206, HttpContext.Current.Response.StatusCode);
				}
				// a range with an end before the file end gives just its bytes
				using (var audio = ((FileStreamResult)Recorder(web, Session(), null, "Range", "bytes=44-46").Stream()).FileStream)
				using (var streamed = new MemoryStream())
				{
					// The range bytes=44-46 is inclusive, so only the first three recording bytes
					// come back.
					audio.CopyTo(streamed);
					Assert.Equal(recording.Substring(0, 3), System.Text.Encoding.ASCII.GetString(streamed.ToArray()));
				}
			}
		}

		/// <summary>All that the converter gives, or what 20 reads give when it doesn't end.</summary>
		private static byte[] ReadAll(Stream converter)
		{
			var read = new MemoryStream();
			var buffer = new byte[4096];
			int count;
			// Stops at the first empty read or after 20 reads of 4096 bytes, so a converter that
			// never ends fails the length assertions instead of hanging.
			for (int reads = 0; reads < 20 && (count = converter.Read(buffer, 0, buffer.Length)) > 0; reads++)
				read.Write(buffer, 0, count);
			return read.ToArray();
		}

		[Fact]
		public void ConvertersStreamTheAudioFromTheRequestedByte()
		{
			// a PCM WAV passes through from the seek position
			string wav = Path.Combine(WebSession.RepoRoot, "stubs", "see-root", "Dictations", "Pending", "dict0001.wav");
			using (var converter = new SeekConverter(new FileStream(wav, FileMode.Open, FileAccess.Read), 100, null))
			using (var read = new MemoryStream())
			{
				converter.CopyTo(read);
				Assert.Equal(File.ReadAllBytes(wav).Skip(100).ToArray(), read.ToArray());
			}

			// a Zentevik ADPCM WAV becomes a PCM WAV: header, data length, 4 PCM bytes per ADPCM byte
			byte[] adpcm = System.Text.Encoding.ASCII.GetBytes("RIFF\0\0\0\0WAVEdata").Concat(new byte[] { 4, 0, 0, 0, 0x12, 0x34, 0x56, 0x78 }).ToArray();
			using (var converter = new AdpcmConverter(new MemoryStream(adpcm), 0, null))
			using (var read = new MemoryStream())
			{
				converter.CopyTo(read);
				byte[] pcm = read.ToArray();
				// The input is 16 header bytes, a data length of 4 and four ADPCM bytes. The
				// output is the PCM header, a 4-byte data length of 16, then 16 PCM bytes, so
				// Length is header + 20. The RIFF size at byte 4 is that total minus 8, which is
				// header + 12.
				int header = ConverterHelper.GetPcmHeader().Length;
				Assert.Equal(header + 4 + 16, converter.Length);
				Assert.Equal(converter.Length, pcm.Length);
				Assert.Equal(header + 16 - 4, BitConverter.ToInt32(pcm, 4));
				Assert.Equal(16, BitConverter.ToInt32(pcm, header));

				// from a byte inside the decoded audio, the rest of the same output
				using (var fromTheMiddle = new AdpcmConverter(new MemoryStream(adpcm), header + 4 + 6, null))
					Assert.Equal(pcm.Skip(header + 4 + 6), ReadAll(fromTheMiddle));
			}

			// audio shorter than its declared length ends after silence up to that length
			adpcm[16] = 8;
			using (var converter = new AdpcmConverter(new MemoryStream(adpcm), 0, null))
				Assert.Equal(converter.Length, ReadAll(converter).Length);
			// a DS2 (two headers, 100 ms declared) with one audio block of one frame, from its data start at byte 6
			byte[] ds2 = new byte[3 * 512];
			ds2[0] = 2;
			System.Text.Encoding.ASCII.GetBytes("ds2").CopyTo(ds2, 1);
			ds2[8] = 3;
			ds2[512 + 18] = 100;
			new byte[] { 0, 3, 1, 0, 6, 0 }.CopyTo(ds2, 1024);
			// Only the output's length is checked against the converter's Length, with ReadAll
			// bounding the reads.
			using (var converter = new DS2Converter(new MemoryStream(ds2), 0, null))
				Assert.Equal(converter.Length, ReadAll(converter).Length);
		}
	}
}
