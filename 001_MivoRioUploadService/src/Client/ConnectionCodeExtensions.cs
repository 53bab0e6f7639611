namespace MivoRio.UploadService.Client
{
    /// <summary>
    /// A connection code starts with the code of the region whose server issued it: "REGION-...".
    /// </summary>
    internal static class ConnectionCodeExtensions
    {
        public static string GetRegionCode(this string connectionCode)
        {
            var separator = connectionCode.IndexOf('-');
            return (separator > 0 ? connectionCode.Substring(0, separator) : connectionCode).ToUpperInvariant();
        }
    }
}
