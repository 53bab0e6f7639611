// Stand-in for the web access server's upload-client API, which the upload service (001) talks to and which
// is not part of this project. An HttpListener on 127.0.0.1 that knows its connection codes, logged-in
// sessions and authors from a small JSON file (uploadserver.json), prepares dictations, receives the files
// into a folder, checks their SHA-256 at finalize and answers with the dictation's name.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UploadServer
{
	public class Server
	{
		private const string ApiPath = "/api/UploadClient/";

		private readonly JObject data;
		private readonly string receiveFolder;
		private readonly ConcurrentDictionary<string, PendingDictation> pending = new ConcurrentDictionary<string, PendingDictation>();
		private readonly object nameLock = new object();
		private HttpListener listener;

		private class PendingDictation
		{
			public string DictationId;
			public string BlobId;
			public string SessionId;
			public string FileName;
			public string AuthorId;
		}

		/// <param name="dataFile">The JSON file with ConnectionCodes, Sessions and Authors.</param>
		/// <param name="receiveFolder">Where uploaded dictations are put.</param>
		public Server(string dataFile, string receiveFolder)
		{
			data = JObject.Parse(File.ReadAllText(dataFile));
			this.receiveFolder = receiveFolder;
			Directory.CreateDirectory(receiveFolder);
		}

		public void Start(int port)
		{
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Task.Run(Listen);
			Console.WriteLine("upload server listening on http://127.0.0.1:" + port + "/, receiving into " + receiveFolder);
		}

		public void Stop()
		{
			listener.Close();
		}

		private async Task Listen()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await listener.GetContextAsync();
				}
				catch (Exception) when (!listener.IsListening)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				var _ = Task.Run(() => Handle(context));
			}
		}

		private void Handle(HttpListenerContext context)
		{
			var request = context.Request;
			var response = context.Response;
			try
			{
				string path = request.Url.AbsolutePath;
				if (request.HttpMethod != "POST" || !path.StartsWith(ApiPath, StringComparison.OrdinalIgnoreCase))
				{
					throw new HttpError(404, "not found");
				}
				string action = path.Substring(ApiPath.Length);
				object answer;
				if (action == "UploadFile")
				{
					answer = UploadFile(request);
				}
				else
				{
					JObject body;
					using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
					{
						body = JObject.Parse(reader.ReadToEnd());
					}
					switch (action)
					{
						case "CheckConnectionCodes": answer = CheckConnectionCodes(body); break;
						case "GetSession": answer = GetSession(body); break;
						case "GetAuthors": answer = GetAuthors(body); break;
						case "PrepareDictationForUpload": answer = PrepareDictationForUpload(body); break;
						case "FinalizeUploadedDictation": answer = FinalizeUploadedDictation(body); break;
						default: throw new HttpError(404, "not found");
					}
				}
				Console.WriteLine(request.HttpMethod + " " + path + " 200");
				Answer(response, 200, JsonConvert.SerializeObject(answer));
			}
			catch (HttpError ex)
			{
				Console.WriteLine(request.HttpMethod + " " + request.Url.AbsolutePath + " " + ex.Status + " " + ex.Message);
				Answer(response, ex.Status, JsonConvert.SerializeObject(new { Error = ex.Message }));
			}
			catch (Exception ex)
			{
				Console.WriteLine(request.HttpMethod + " " + request.Url.AbsolutePath + " 500 " + ex);
				Answer(response, 500, JsonConvert.SerializeObject(new { Error = ex.Message }));
			}
		}

		private static void Answer(HttpListenerResponse response, int status, string json)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(json);
			response.StatusCode = status;
			response.ContentType = "application/json; charset=utf-8";
			response.ContentLength64 = bytes.Length;
			response.OutputStream.Write(bytes, 0, bytes.Length);
			response.Close();
		}

		private bool IsKnownCode(string code)
		{
			return data["ConnectionCodes"].Values<string>().Contains(code, StringComparer.OrdinalIgnoreCase);
		}

		private object CheckConnectionCodes(JObject body)
		{
			var codes = body["ConnectionCodes"]?.Values<string>() ?? Enumerable.Empty<string>();
			return new { ConnectionCodes = codes.Where(IsKnownCode).ToArray() };
		}

		/// <summary>The sessions logged in with the asked (known) codes, narrowed to a subscription and user when given.</summary>
		private object GetSession(JObject body)
		{
			var codes = (body["ConnectionCodes"]?.Values<string>() ?? Enumerable.Empty<string>()).Where(IsKnownCode).ToArray();
			string subscriptionId = (string)body["SubscriptionId"];
			string userId = (string)body["UserId"];
			var sessions = data["Sessions"].Children<JObject>()
				.Where(s => codes.Contains((string)s["ConnectionCode"], StringComparer.OrdinalIgnoreCase))
				.Where(s => subscriptionId == null || string.Equals((string)s["SubscriptionId"], subscriptionId, StringComparison.OrdinalIgnoreCase))
				.Where(s => userId == null || string.Equals((string)s["UserId"], userId, StringComparison.OrdinalIgnoreCase))
				.ToArray();
			if (sessions.Length == 0)
			{
				return new { SessionId = (string)null, Sessions = (object[])null };
			}
			return new
			{
				SessionId = sessions.Length == 1 ? (string)sessions[0]["SessionId"] : null,
				Sessions = sessions.Select(s => new
				{
					ConnectionCode = (string)s["ConnectionCode"],
					SubscriptionId = (string)s["SubscriptionId"],
					SubscriptionName = (string)s["SubscriptionName"],
					UserId = (string)s["UserId"],
					UserName = (string)s["UserName"],
					Role = (string)s["Role"],
					Language = (string)s["Language"],
				}).ToArray(),
			};
		}

		private JObject FindSession(string sessionId)
		{
			var session = data["Sessions"].Children<JObject>().FirstOrDefault(s => sessionId != null && (string)s["SessionId"] == sessionId);
			if (session == null)
			{
				throw new HttpError(401, "no such session");
			}
			return session;
		}

		private static bool IsTranscriptionist(JObject session)
		{
			return (string)session["Role"] == "Transcriptionist";
		}

		private object GetAuthors(JObject body)
		{
			var session = FindSession((string)body["SessionId"]);
			if (IsTranscriptionist(session))
			{
				return new { IsTranscriptionist = true, Authors = data["Authors"] };
			}
			return new { IsTranscriptionist = false, Authors = new[] { new { Id = (string)session["UserId"], Name = (string)session["UserName"] } } };
		}

		private object PrepareDictationForUpload(JObject body)
		{
			var session = FindSession((string)body["SessionId"]);
			string authorId = (string)body["AuthorId"];
			if (IsTranscriptionist(session) && !data["Authors"].Any(a => string.Equals((string)a["Id"], authorId, StringComparison.OrdinalIgnoreCase)))
			{
				throw new HttpError(400, "unknown author");
			}
			string fileName = Path.GetFileName((string)body["FileName"] ?? "");
			if (fileName.Length == 0)
			{
				throw new HttpError(400, "no file name");
			}
			var dictation = new PendingDictation
			{
				DictationId = Guid.NewGuid().ToString("D"),
				BlobId = Guid.NewGuid().ToString("N"),
				SessionId = (string)session["SessionId"],
				FileName = fileName,
				AuthorId = IsTranscriptionist(session) ? authorId : (string)session["UserId"],
			};
			pending[dictation.DictationId] = dictation;
			return new { DictationID = dictation.DictationId, BlobId = dictation.BlobId };
		}

		private string BlobPath(string blobId)
		{
			return Path.Combine(receiveFolder, blobId + ".part");
		}

		private object UploadFile(HttpListenerRequest request)
		{
			var session = FindSession(request.QueryString["sessionId"]);
			string blobId = request.QueryString["blobId"];
			if (!pending.Values.Any(p => p.BlobId == blobId && p.SessionId == (string)session["SessionId"]))
			{
				throw new HttpError(404, "no such blob");
			}
			using (var file = new FileStream(BlobPath(blobId), FileMode.Create, FileAccess.Write))
			{
				request.InputStream.CopyTo(file);
			}
			return new { };
		}

		/// <summary>Takes the received file when its SHA-256 is the one the client read; a taken name gets a number.</summary>
		private object FinalizeUploadedDictation(JObject body)
		{
			var session = FindSession((string)body["SessionId"]);
			PendingDictation dictation;
			if (!pending.TryGetValue((string)body["DictationID"] ?? "", out dictation) || dictation.SessionId != (string)session["SessionId"])
			{
				throw new HttpError(404, "no such dictation");
			}
			string blobPath = BlobPath(dictation.BlobId);
			if (!File.Exists(blobPath))
			{
				throw new HttpError(400, "nothing uploaded");
			}
			string hash;
			using (var sha256 = SHA256.Create())
			using (var file = File.OpenRead(blobPath))
			{
				hash = Convert.ToBase64String(sha256.ComputeHash(file));
			}
			if (hash != (string)body["FileHash"])
			{
				File.Delete(blobPath);
				pending.TryRemove(dictation.DictationId, out dictation);
				throw new HttpError(400, "hash mismatch");
			}
			string name;
			lock (nameLock)
			{
				name = dictation.FileName;
				for (int i = 1; File.Exists(Path.Combine(receiveFolder, name)); i++)
				{
					name = Path.GetFileNameWithoutExtension(dictation.FileName) + "_" + i + Path.GetExtension(dictation.FileName);
				}
				File.Move(blobPath, Path.Combine(receiveFolder, name));
			}
			pending.TryRemove(dictation.DictationId, out dictation);
			Console.WriteLine("received " + name + " for author " + dictation.AuthorId);
			return new { DictationName = name };
		}

		private class HttpError : Exception
		{
			public HttpError(int status, string message) : base(message)
			{
				Status = status;
			}

			public int Status { get; }
		}
	}
}
