/*
 * Starts the local service once per test class through an xUnit class fixture and builds its base
 * URL from the port the running server holds. Each test sends an HTTP GET and reads the result
 * code from the width of the PNG that comes back. The delete test first rebuilds the device
 * folder, optionally writing a file, then sends the file name and a base64url SHA-256 hash in the
 * path. It checks both the answer and whether the file is still on disk.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using MivoRio.LocalService;
using PIA.DpmCtrlLib;
using Xunit;

namespace Enterprise.Tests
{
	/// <summary>Starts the local service once (as "console" mode does) for the tests below.</summary>
	public class LocalServiceFixture : IDisposable
	{
		public string BaseUrl { get; private set; }

		public LocalServiceFixture()
		{
			Server.Instance.Start();
			// The port is read from the server's non-public instance field currentPort after
			// Start, so renaming that field makes GetField return null and the fixture fail before
			// any test runs.
			var port = (int)typeof(Server).GetField("currentPort", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Server.Instance);
			BaseUrl = "http://127.0.0.1:" + port + "/";
		}

		public void Dispose()
		{
			Server.Instance.Stop();
		}
	}

	public class LocalServiceTests : IClassFixture<LocalServiceFixture>
	{
		private readonly LocalServiceFixture service;

		public LocalServiceTests(LocalServiceFixture service)
		{
			this.service = service;
		}

		/// <summary>The answer is a PNG whose width is the result code.</summary>
		private int GetImageWidth(string path)
		{
			using (var client = new WebClient())
			{
				byte[] png = client.DownloadData(service.BaseUrl + path);
				// A PNG starts with an 8-byte signature, a 4-byte chunk length and the 4-byte IHDR
				// type, so bytes 16 to 19 hold the width as a big-endian 32-bit number; for
				// example 0,0,0,4 gives 4.
				return (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19];
			}
		}

		[Fact]
		public void CheckServiceAnswersOk()
		{
			Assert.Equal(1, GetImageWidth("CheckService/1.0/request1"));
		}

		[Theory]
		[InlineData(true, "a.wav", true, 1)]   // same hash: deleted
		[InlineData(true, "a.wav", false, 4)]  // other hash: left
		[InlineData(true, "b.wav", true, 3)]   // no such file
		[InlineData(false, "a.wav", true, 2)]  // no device
		public void DeleteFileFromDeviceAnswersByDeviceFileAndHash(bool deviceConnected, string fileName, bool sameHash, int expected)
		{
			string folder = DPMControlClass.DeviceFolder;
			string file = Path.Combine(folder, "a.wav");
			// The folder is removed first so a file left by an earlier theory case cannot change
			// this case's answer.
			if (Directory.Exists(folder))
			{
				Directory.Delete(folder, true);
			}
			byte[] content = { 1, 2, 3 };
			byte[] hash;
			using (var sha256 = SHA256.Create())
			{
				// When sameHash is false, a different one-byte array is hashed, so the sent hash
				// never matches the file's content.
				hash = sha256.ComputeHash(sameHash ? content : new byte[] { 4 });
			}
			if (deviceConnected)
			{
				Directory.CreateDirectory(folder);
				File.WriteAllBytes(file, content);
			}
			// This is base64url: SHA-256's 32 bytes give 44 base64 characters ending in one '=',
			// which is trimmed to 43, and '+' and '/' are swapped for '-' and '_' so the hash fits
			// in one path segment.
			string base64url = Convert.ToBase64String(hash).TrimEnd('=').Replace('+', '-').Replace('/', '_');

			Assert.Equal(expected, GetImageWidth("DeleteFileFromDevice/" + fileName + "/" + base64url));
			// The file must still exist unless the answer was 1; with no device connected it was
			// never written, so false is expected.
			Assert.Equal(deviceConnected && expected != 1, File.Exists(file));
		}
	}
}
