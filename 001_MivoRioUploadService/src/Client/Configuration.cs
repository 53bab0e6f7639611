/*
 * Persists two settings objects as files under a per-user local application-data folder. Each one
 * is JSON-serialized, AES-encrypted and written after a fixed plain header, and the previous file
 * is kept as a backup. LoadAll must run before Application or User are read; a missing or
 * unreadable file yields a fresh default object. ApplicationConfiguration keeps a small
 * lock-guarded list of connection codes that evicts the least recently used.
 * ConnectionCodeUpdater's background loop checks the stored codes with the server per region each
 * minute, drops those not confirmed, saves the result and refreshes the notification icon.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace MivoRio.UploadService.Client
{
    /// <summary>
    /// Holds the loaded objects in static properties, so every caller shares one instance of each
    /// until LoadAll replaces them.
    /// </summary>
    internal static class Configuration
    {
        private const string SubfolderName = @"Zentevik Speech\MivoRio Upload Client\Configuration";
        private const string ConfigurationExtension = "configuration";
        private const string BackupExtension = "backup";

        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Null until LoadAll runs.
        /// </summary>
        public static ApplicationConfiguration Application { get; private set; }
        public static UserConfigurationContainer User { get; private set; }

        private enum FileType
        {
            CurrentConfigurationFile,
            BackupFile,
        }

        /// <summary>
        /// Extension methods, so callers can write config.Save(). The file name comes from the
        /// property name, giving Application.configuration with Application.backup, and likewise
        /// for User.
        /// </summary>
        public static void Save(this ApplicationConfiguration configuration)
        {
            logger.Enter();
            Save(nameof(Application), configuration);
        }

        public static void Save(this UserConfigurationContainer configuration)
        {
            logger.Enter();
            Save(nameof(User), configuration);
        }

        public static void LoadAll()
        {
            logger.Enter();

            // Load returns null for a missing file or when both the current file and the backup
            // fail to parse, so a new object with constructor defaults is used instead. That
            // object is not written to disk until it is saved.
            Application = Load<ApplicationConfiguration>(nameof(Application)) ?? new ApplicationConfiguration();
            User = Load<UserConfigurationContainer>(nameof(User)) ?? new UserConfigurationContainer();
        }

        private static string GetUserConfigurationFileName(string absoluteUserIdentification)
        {
            logger.Args(absoluteUserIdentification).Enter();
            using (SHA256 sha256Hash = SHA256.Create())
            {
                return BitConverter.ToString(sha256Hash.ComputeHash(Encoding.UTF8.GetBytes(absoluteUserIdentification))).Replace("-", string.Empty);
            }
        }

        /// <summary>
        /// Creates the configuration folder on every call if it is absent. ChangeExtension turns a
        /// name like User into User.configuration or User.backup depending on type.
        /// </summary>
        private static string GetFullPath(string fileName, FileType type)
        {
            logger.Args(fileName).Enter();
            string configDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), SubfolderName);
            Directory.CreateDirectory(configDir);

            string extension;
            switch (type)
            {
            case FileType.CurrentConfigurationFile:
                extension = ConfigurationExtension;
                break;
            case FileType.BackupFile:
                extension = BackupExtension;
                break;
            default:
                throw new InvalidOperationException($"INTERNAL ERROR: unknown type: {type}");
            }
            var fullPath = Path.Combine(configDir, Path.ChangeExtension(fileName, extension));
            logger.Debug(() => $"path={fullPath}");
            return fullPath;
        }

        /// <summary>
        /// Written unencrypted at the start of every saved file and compared byte for byte on load,
        /// so files not in this format are rejected before any decryption is tried.
        /// </summary>
        private static byte[] HeaderPrefix = new byte[] { (byte)'S', (byte)'L', (byte)'U', (byte)'C', 1, };

        /// <summary>
        /// Save and Load must use the same key, IV, mode and padding, so both get their instance
        /// here; each caller disposes it.
        /// </summary>
        internal static AesManaged GetEncryptionAlgorithm()
        {
            var crypt = new AesManaged();
            crypt.Key = new byte[32]; // placeholder key
            crypt.IV = new byte[16]; // placeholder IV
            crypt.Mode = CipherMode.CBC;
            crypt.Padding = PaddingMode.PKCS7;
            return crypt;
        }

        /// <summary>
        /// With withBackup set, the existing file is first renamed to the backup name. Any older
        /// backup is deleted first because File.Move fails when the target exists. Load passes
        /// false when restoring from the backup, so that backup is kept.
        /// </summary>
        private static void Save<ConfigurationType>(string fileName, ConfigurationType configuration, bool withBackup = true)
        {
            logger.Args(fileName, typeof(ConfigurationType)).Enter();
            string filePath = GetFullPath(fileName, FileType.CurrentConfigurationFile);
            string backupPath = GetFullPath(fileName, FileType.BackupFile);
            if (withBackup && File.Exists(filePath))
            {
                if (File.Exists(backupPath))
                {
                    File.Delete(backupPath);
                }
                File.Move(filePath, backupPath);
            }
            // FileMode.Create creates or truncates the file, and FileShare.None blocks other
            // openers while it is written.
            using (FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                // The header goes straight to the FileStream before the CryptoStream wraps it,
                // matching LoadFromPath, which reads it in the clear.
                stream.Write(HeaderPrefix, 0, HeaderPrefix.Length);
                using (AesManaged algorithm = GetEncryptionAlgorithm())
                using (ICryptoTransform transform = algorithm.CreateEncryptor())
                using (CryptoStream cryptoStream = new CryptoStream(stream, transform, CryptoStreamMode.Write))
                using (StreamWriter writer = new StreamWriter(cryptoStream, Encoding.UTF8))
                {
                    new JsonSerializer().Serialize(writer, configuration);
                    writer.Flush();
                    cryptoStream.Flush();
                    stream.Flush(true);
                }
            }
        }

        /// <summary>
        /// Returns default, which is null for these classes, when no current file exists, without
        /// looking at the backup.
        /// </summary>
        private static ConfigurationType Load<ConfigurationType>(string fileName)
        {
            logger.Args(fileName, typeof(ConfigurationType)).Enter();
            string filePath = GetFullPath(fileName, FileType.CurrentConfigurationFile);
            string backupPath = GetFullPath(fileName, FileType.BackupFile);
            if (!File.Exists(filePath))
            {
                return default(ConfigurationType);
            }

            try
            {
                return LoadFromPath<ConfigurationType>(filePath);
            }
            catch (Exception exception)
            {
                logger.Exception(exception, "failed to load from " + filePath);
            }

            // Reached only if the current file failed to load. The backup is parsed and, on
            // success, written back as the current file so the next load reads it directly.
            try
            {
                if (File.Exists(backupPath))
                {
                    var config = LoadFromPath<ConfigurationType>(backupPath);
                    Save(fileName, config, false);
                    return config;
                }
                return default(ConfigurationType);
            }
            catch (Exception exception)
            {
                logger.Exception(exception, "failed to load from " + backupPath);
            }
            return default(ConfigurationType);
        }

        /// <summary>
        /// Throws on a short or mismatched header, or on a decryption or JSON error; Load catches
        /// these to fall back to the backup.
        /// </summary>
        private static ConfigurationType LoadFromPath<ConfigurationType>(string filePath)
        {
            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                byte[] header = new byte[HeaderPrefix.Length];
                // Read may return fewer bytes than requested, so a file shorter than the header
                // fails here rather than at the comparison.
                if (stream.Read(header, 0, HeaderPrefix.Length) != HeaderPrefix.Length || !header.SequenceEqual(HeaderPrefix))
                {
                    throw new InvalidOperationException("Invalid configuration file: prefix error");
                }
                using (AesManaged algorithm = GetEncryptionAlgorithm())
                using (ICryptoTransform transform = algorithm.CreateDecryptor())
                using (CryptoStream cryptoStream = new CryptoStream(stream, transform, CryptoStreamMode.Read))
                using (StreamReader reader = new StreamReader(cryptoStream, Encoding.UTF8))
                {
                    return (ConfigurationType)(new JsonSerializer().Deserialize(reader, typeof(ConfigurationType)));
                }
            }
        }
    }

    /// <summary>
    /// Settings object serialized by Configuration; the constructor's values are the defaults used
    /// when no file could be loaded.
    /// </summary>
    internal class ApplicationConfiguration
    {
        /// <summary>
        /// this will hold up to MaxAllowedConnectionCodeCount connection codes
        /// </summary>
        internal class ConnectionCodeStorage
        {
            public string ConnectionCode { get; set; }
            public DateTime RegistrationTime { get; set; }
            public DateTime LastUsedTime { get; set; }
        }
        private List<ConnectionCodeStorage> ConnectionCodeStore = new List<ConnectionCodeStorage>();

        private const int MaxAllowedConnectionCodeCount = 5;

        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        public IReadOnlyList<ConnectionCodeStorage> ConnectionCodes { get; }

        public ApplicationConfiguration()
        {
            // ConnectionCodes is the very same list object as ConnectionCodeStore, exposed
            // read-only. Locking either one therefore locks both, which the updater's snapshot
            // relies on.
            ConnectionCodes = ConnectionCodeStore;
            AutomaticUploadEnabled = true;
            DeleteAfterUploadEnabled = true;
            ManualDictationSearchPath = null;
            UploadFileSizeLimit = null;
        }

        /// <summary>
        /// Matches on exact text. A known code only gets its LastUsedTime refreshed; otherwise the
        /// code is appended, first evicting the least recently used entry when the list is full.
        /// Example: with five codes stored, adding a sixth removes the one with the oldest
        /// LastUsedTime, so the count stays five.
        /// </summary>
        public void AddConnectionCode(string connectionCode)
        {
            logger.Args(connectionCode).Enter();

            lock (ConnectionCodeStore)
            {
                // SingleOrDefault relies on codes being unique, which the add path keeps by never
                // appending a code that is already present.
                var existingCode = ConnectionCodeStore.SingleOrDefault(x => x.ConnectionCode == connectionCode);
                if (existingCode != null)
                {
                    logger.Debug(() => $"readding connection code: {connectionCode}");
                    existingCode.LastUsedTime = DateTime.Now;
                }
                else
                {
                    if (ConnectionCodeStore.Count >= MaxAllowedConnectionCodeCount)
                    {
                        var oldestCode = ConnectionCodeStore.OrderBy(cc => cc.LastUsedTime).First();
                        ConnectionCodeStore.Remove(oldestCode);
                    }
                    var codeStorage = new ConnectionCodeStorage { ConnectionCode = connectionCode, RegistrationTime = DateTime.Now, LastUsedTime = DateTime.Now };
                    ConnectionCodeStore.Add(codeStorage);
                }
            }
        }

        /// <summary>
        /// Keeps only the codes found in validConnectionCodes, compared case-insensitively, and
        /// refreshes their LastUsedTime. An empty sequence removes every stored code.
        /// </summary>
        public void UpdateConnectionCodes(IEnumerable<string> validConnectionCodes)
        {
            logger.Enter();
            lock (ConnectionCodeStore)
            {
                // Removals are collected and applied after the loop, because removing from a List
                // while enumerating it throws.
                List<ConnectionCodeStorage> tobeDeleted = new List<ConnectionCodeStorage>();
                foreach (var currentCode in ConnectionCodeStore)
                {
                    if (validConnectionCodes.Contains(currentCode.ConnectionCode, StringComparer.CurrentCultureIgnoreCase))
                    {
                        logger.Debug(() => $"extending connection code: {currentCode.ConnectionCode}");
                        currentCode.LastUsedTime = DateTime.Now;
                    }
                    else
                    {
                        tobeDeleted.Add(currentCode);
                    }
                }

                foreach (var currentCode in tobeDeleted)
                {
                    logger.Debug(() => $"deleting connection code: {currentCode.ConnectionCode}");
                    ConnectionCodeStore.Remove(currentCode);
                }
            }
        }

        public bool AutomaticUploadEnabled { get; set; }
        public bool DeleteAfterUploadEnabled { get; set; }
        public string ManualDictationSearchPath { get; set; }
        public long? UploadFileSizeLimit { get; set; }
    }

    /// <summary>
    /// Single shared instance through I. Start launches Worker, and because BackgroundTask is never
    /// cleared, a second Start throws even after Stop.
    /// </summary>
    internal class ConnectionCodeUpdater
    {
        public static ConnectionCodeUpdater I { get; } = new ConnectionCodeUpdater();
        private static TimeSpan UpdateDelay = System.TimeSpan.FromMinutes(1);

        private System.Threading.CancellationTokenSource CancellationTokenSource;
        private System.Threading.CancellationToken CancellationToken;

        private System.Threading.Tasks.Task BackgroundTask;

        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        private ConnectionCodeUpdater()
        {
            logger.Enter();
        }

        public void Start()
        {
            logger.Enter();
            if (BackgroundTask != null)
                throw new InvalidOperationException("INTERNAL ERROR: background task already running");

            CancellationTokenSource = new System.Threading.CancellationTokenSource();
            CancellationToken = CancellationTokenSource.Token;

            BackgroundTask = System.Threading.Tasks.Task.Run(new Func<System.Threading.Tasks.Task>(Worker));
        }

        /// <summary>
        /// Cancels the token that Worker's delay and server calls observe, then blocks until the
        /// loop exits.
        /// </summary>
        public void Stop()
        {
            logger.Enter();
            CancellationTokenSource.Cancel();
            BackgroundTask.Wait();
        }

        /// <summary>
        /// Each pass snapshots the codes, checks them with the server per region, keeps only the
        /// codes the server returns, then waits one minute. Cancellation ends the loop; any other
        /// error is logged and the next pass runs after the delay.
        /// </summary>
        private async System.Threading.Tasks.Task Worker()
        {
            logger.Enter();
            while(true)
            {
                try
                {
                    var connectionCodeStore = Configuration.Application.ConnectionCodes;
                    // Copied under the lock that AddConnectionCode and UpdateConnectionCodes take on
                    // the same list, so a code added meanwhile can't break the enumeration below.
                    lock (connectionCodeStore)
                    {
                        connectionCodeStore = connectionCodeStore.ToList();
                    }
                    // With no codes stored, nothing is checked or saved in this pass.
                    if (connectionCodeStore.Any())
                    {
                        // Codes are grouped by region, so each region's client gets one request
                        // carrying all its codes, and the per-region results are flattened into
                        // one sequence. If any region's request throws, WhenAll throws, the catch
                        // below logs it, and no code is removed in that pass.
                        var existingCodes = (await Task.WhenAll(
                                connectionCodeStore.GroupBy(cc => cc.ConnectionCode.GetRegionCode()).
                                Select(async region =>
                                {
                                    return (await (await WebAccessClient.GetByRegionCode(region.Key)).CheckConnectionCodes(region.Select(r => r.ConnectionCode).ToArray(), CancellationToken)).ConnectionCodes;
                                })
                            )).SelectMany(x => x);

                        Configuration.Application.UpdateConnectionCodes(existingCodes);
                        // Persists the pruned list so it survives a restart.
                        Configuration.Save(Configuration.Application);
                        UI.NotificationAreaUI.I.ChangeIconIfNeeded();
                    }
                }
                catch (Exception exception) when (Helpers.ExceptionHelper.IsCancellation(exception))
                {
                    logger.Info("stopping connection code updater");
                    break;
                }
                catch (Exception exception)
                {
                    // Logged and swallowed so that one failed pass does not stop the loop.
                    logger.Exception(exception);
                }
                try
                {
                    await Task.Delay(UpdateDelay, CancellationToken);
                }
                catch (Exception exception) when (Helpers.ExceptionHelper.IsCancellation(exception))
                {
                    logger.Info("stopping connection code updater");
                    break;
                }
                catch (Exception exception)
                {
                    logger.Exception(exception);
                }
            }
        }
    }
}
