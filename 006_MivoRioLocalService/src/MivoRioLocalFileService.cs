/*
 * Implements the two HTTP GET operations of the local web host, and answers every request with a
 * PNG whose width in pixels is a status code. DeleteFileFromDevice turns the URL-safe hash back
 * into standard Base64 and checks that the DPM control held by the Server singleton reports an
 * available device. It then resolves the file under the first device's drive letter and deletes it
 * only when the file's SHA-256, in Base64, equals the supplied hash. Each outcome maps to its own
 * code rather than to an HTTP status.
 */
namespace MivoRio.LocalService
{
    using NLog;

    using PIA.DpmCtrlLib;

    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Security.Cryptography;
    using System.ServiceModel.Web;

    internal class MivoRioLocalFileService : IMivoRioLocalFileService
    {
        /// <summary>
        /// Rewrites a base64url string into the standard Base64 alphabet and restores its padding,
        /// without decoding any bytes. For example, "ab-_cd" (length 6, remainder 2) becomes
        /// "ab+/cd==". A length with remainder 1 can never be valid Base64, so it throws.
        /// </summary>
        private string base64urlstringdecode(string arg)
        {
            string s = arg;
            s = s.Replace('-', '+');  // 62nd char of encoding
            s = s.Replace('_', '/');  // 63rd char of encoding
            switch (s.Length % 4)     // Pad with trailing '='s
            {
                case 0: break; 	  // No pad chars in this case
                case 2: s += "=="; break; // Two pad chars
                case 3: s += "="; break;  // One pad char
                default: throw new System.Exception("Illegal base64url string!");
            }
            return s;
        }

        /// <summary>
        /// Resolves both paths to absolute form and requires the path to start with the root plus a
        /// trailing separator, ignoring case. Because ".." segments are resolved first, they cannot
        /// climb out of the root, and the added separator stops "C:\ab" from matching the root
        /// "C:\a". An empty base falls back to the current directory.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? Directory.GetCurrentDirectory() : baseFolder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// These values become the PNG width in CreateResponse, so they must stay positive and
        /// distinct; for example, a 4-pixel-wide image means DifferentHash.
        /// </summary>
        private enum ResponseCode
        {
            OK = 1,
            NoDPM = 2,
            FileNotFound = 3,
            DifferentHash = 4,
            Exception = 5
        }

        private OutgoingWebResponseContext AddHeaders()
        {
            var response = WebOperationContext.Current.OutgoingResponse;
            response.ContentType = "image/png";
            return response;
        }

        /// <summary>
        /// Creates a simple 1-pixel large image, with width corresponding to the response code.
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private Stream CreateResponse(ResponseCode code)
        {
            // The stream is rewound so the host reads the PNG from its first byte; the bitmap is
            // disposed once saved, and the stream is handed to the caller.
            var ms = new MemoryStream();
            using (var bitmap = new Bitmap((int)code, 1))
            {
                bitmap.Save(ms, ImageFormat.Png);
            }
            ms.Seek(0, SeekOrigin.Begin);
            return ms;
        }

        #region Interface methods

        Stream IMivoRioLocalFileService.CheckService(string clientVersion, string requestId)
        {
            logger.Debug("CheckService called using clientVersion=" + clientVersion + " requestId=" + requestId);
            AddHeaders();
            return CreateResponse(ResponseCode.OK);
        }
        
        Stream IMivoRioLocalFileService.DeleteFileFromDevice(string fileName, string hash)
        {
            // Needed because the disk hash below comes from Convert.ToBase64String, which uses
            // '+', '/' and '=' padding.
            hash = base64urlstringdecode(hash);

            logger.Debug("DeleteFileFromDevice called with fileName=" + fileName + ", hash=" + hash);
            AddHeaders();
            try
            {
                IDPMControl control = Server.Instance.DPMControl;
                if (control.DeviceStatus != dpmDeviceStatus.dpmDS_Available)
                {
                    logger.Info("No DPM available");
                    return CreateResponse(ResponseCode.NoDPM);
                }

                logger.Info("DPM available");

                // Only the first device's drive letter is used as the root, and fileName is
                // combined beneath it and then bounds-checked.
                string driveRoot = control.get_DPMDevice(0).DriveLetter;
                string path = Path.Combine(driveRoot, fileName);

                // A name that resolves outside the drive root gets the same code as a missing
                // file.
                if (!IsInsideFolder(driveRoot, path))
                {
                    logger.Warn("File is outside of the device: " + path);
                    return CreateResponse(ResponseCode.FileNotFound);
                }

                if (!File.Exists(path))
                {
                    logger.Warn("File not exists: " + path);
                    return CreateResponse(ResponseCode.FileNotFound);
                }

                string hashOnDisk;
                using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    var sha256 = new SHA256Managed();
                    byte[] hashValue = sha256.ComputeHash(fs);
                    hashOnDisk = Convert.ToBase64String(hashValue);
                }

                // The file is deleted only on a match; otherwise it is left in place and
                // DifferentHash is returned.
                if (string.Compare(hash, hashOnDisk) == 0)
                {
                    logger.Info("Deleting file " + path);
                    File.Delete(path);
                    return CreateResponse(ResponseCode.OK);
                }

                logger.Warn("Different hashes: hashOnDisk=" + hashOnDisk);
                return CreateResponse(ResponseCode.DifferentHash);
            }
            catch(Exception ex)
            {
                // A device or file-access failure inside the try is logged and reported as the
                // Exception code instead of an HTTP fault.
                logger.Error(ex);
                return CreateResponse(ResponseCode.Exception);
            }
        }

        #endregion
    }
}
