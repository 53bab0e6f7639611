// Stand-in for the speech service server (transcription service TS, speech recognition SR) that the web app sends
// dictations to, which can't be had. It answers the web app's REST calls on 127.0.0.1:
//   POST   /dictations        body: the JSON of NewSpeechServiceDictation (DictationID, DictationUri, RequestedState,
//                             LocalHashInBase64, NumberOfSpeakers, LanguageCode6Char, ...)
//   DELETE /dictations/{id}   recall of a dictation sent before
// It does no transcription or recognition: it checks the dictation as the service would, takes it over (sets the
// requested state in the dictation's .xml), keeps it in memory and prints every request it gets.
// Usage: SpeechServiceServer.exe [port] [--require-credentials]   (port 18090 when not given)
// Credentials: the web app calls with the Windows user's default credentials, which Mono's HttpWebRequest never
// sends; so requests without credentials are taken, unless --require-credentials is given: then a request
// without an Authorization header gets 401.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using SpeechService.Common.Data;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.DictController;

namespace SpeechServiceServer
{
	/// <summary>A dictation the service has taken over.</summary>
	public class KeptDictation
	{
		public Guid DictationID;
		public string DictationUri;
		public enDictationState RequestedState;
		/// <summary>The state the dictation had when it was sent; a recall gives it back.</summary>
		public enDictationState StateBeforeSending;
		public int NumberOfSpeakers;
		public string LanguageCode6Char;
	}

	public class Program
	{
		/// <summary>ResultSubCode of a 400 answer for a dictation that is encrypted (DRM protected).</summary>
		public const int ResultSubCodeEncrypted = 3;

		private readonly Dictionary<Guid, KeptDictation> dictations = new Dictionary<Guid, KeptDictation>();
		private readonly bool requireCredentials;

		public Program(bool requireCredentials)
		{
			this.requireCredentials = requireCredentials;
		}

		public static void Main(string[] args)
		{
			int port = 18090;
			string portArg = args.FirstOrDefault(a => !a.StartsWith("--"));
			if (portArg != null)
			{
				port = int.Parse(portArg);
			}
			bool requireCredentials = args.Contains("--require-credentials");

			var listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("Speech service stand-in listening on http://127.0.0.1:" + port + "/dictations"
				+ (requireCredentials ? " (credentials required)" : ""));

			var program = new Program(requireCredentials);
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				try
				{
					program.Handle(context);
				}
				catch (Exception ex)
				{
					Console.WriteLine("  -> 500 " + ex);
					TryAnswer(context.Response, 500, null);
				}
			}
		}

		private void Handle(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			string body;
			using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
			{
				body = reader.ReadToEnd();
			}
			string authorization = request.Headers["Authorization"];
			Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + request.HttpMethod + " " + request.Url.AbsolutePath
				+ (authorization != null ? " [" + authorization.Split(' ')[0] + " credentials]" : "")
				+ (body.Length > 0 ? " " + body : ""));

			int status;
			object answer;
			if (requireCredentials && string.IsNullOrEmpty(authorization))
			{
				context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"SpeechService\"");
				status = 401;
				answer = new { Message = "Credentials required" };
			}
			else
			{
				string[] segments = request.Url.AbsolutePath.Trim('/').Split('/');
				Guid id;
				if (segments.Length == 1 && segments[0] == "dictations" && request.HttpMethod == "POST")
				{
					status = AddDictation(body, out answer);
				}
				else if (segments.Length == 2 && segments[0] == "dictations" && request.HttpMethod == "DELETE" && Guid.TryParse(segments[1], out id))
				{
					status = RecallDictation(id, out answer);
				}
				else
				{
					status = 404;
					answer = new { Message = "Not found" };
				}
			}
			Console.WriteLine("  -> " + status + " " + JsonConvert.SerializeObject(answer));
			TryAnswer(context.Response, status, answer);
		}

		/// <summary>POST /dictations: checks the dictation and takes it over with the requested state.</summary>
		private int AddDictation(string body, out object answer)
		{
			NewSpeechServiceDictation sent;
			try
			{
				sent = JsonConvert.DeserializeObject<NewSpeechServiceDictation>(body);
			}
			catch (Exception ex)
			{
				answer = new { Message = "Request format is wrong: " + ex.Message };
				return 400;
			}
			if (sent == null || sent.DictationID == Guid.Empty || string.IsNullOrEmpty(sent.DictationUri) || string.IsNullOrEmpty(sent.LocalHashInBase64)
				|| !Enum.IsDefined(typeof(enDictationState), sent.RequestedState))
			{
				answer = new { Message = "Request format is wrong: DictationID, DictationUri, LocalHashInBase64 and a known RequestedState are needed" };
				return 400;
			}
			var dictation = new KeptDictation
			{
				DictationID = sent.DictationID,
				DictationUri = sent.DictationUri,
				RequestedState = (enDictationState)sent.RequestedState,
				NumberOfSpeakers = sent.NumberOfSpeakers,
				LanguageCode6Char = sent.LanguageCode6Char
			};

			string xmlPath = dictation.DictationUri + ".xml";
			if (!File.Exists(dictation.DictationUri) || !File.Exists(xmlPath))
			{
				answer = new { Message = "Dictation not found: " + dictation.DictationUri };
				return 400;
			}
			if (Base64Helper.ToBase64(FileHelper.ComputeHash(xmlPath)) != sent.LocalHashInBase64)
			{
				answer = new { Message = "The dictation's properties differ from the ones sent (hash)" };
				return 400;
			}

			IDictationProperty properties = new DictationPropertyControl().GetDictationProperty(dictation.DictationUri);
			if (properties.Encrypted)
			{
				answer = new { ResultSubCode = ResultSubCodeEncrypted, Message = "Dictation is encrypted" };
				return 400;
			}

			dictation.StateBeforeSending = properties.State;
			properties.State = dictation.RequestedState;
			properties.SaveDictationProperties();
			dictations[dictation.DictationID] = dictation;

			answer = new { dictation.DictationID, State = dictation.RequestedState.ToString() };
			return 200;
		}

		/// <summary>DELETE /dictations/{id}: gives a kept dictation back with the state it had when it was sent.</summary>
		private int RecallDictation(Guid id, out object answer)
		{
			KeptDictation dictation;
			if (!dictations.TryGetValue(id, out dictation))
			{
				answer = new { Message = "Unknown dictation " + id };
				return 404;
			}
			if (File.Exists(dictation.DictationUri))
			{
				IDictationProperty properties = new DictationPropertyControl().GetDictationProperty(dictation.DictationUri);
				properties.State = dictation.StateBeforeSending;
				properties.SaveDictationProperties();
			}
			dictations.Remove(id);

			answer = new { DictationID = id, State = dictation.StateBeforeSending.ToString() };
			return 200;
		}

		private static void TryAnswer(HttpListenerResponse response, int status, object answer)
		{
			try
			{
				response.StatusCode = status;
				byte[] content = Encoding.UTF8.GetBytes(answer != null ? JsonConvert.SerializeObject(answer) : "");
				response.ContentType = "application/json; charset=utf-8";
				response.ContentLength64 = content.Length;
				response.OutputStream.Write(content, 0, content.Length);
				response.Close();
			}
			catch (Exception ex)
			{
				Console.WriteLine("  answer failed: " + ex.Message);
			}
		}
	}
}
