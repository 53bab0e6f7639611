namespace MivoRio.UploadService
{
    using CyteTro.WebAccess.Web.UploadClient;

    /// <summary>
    /// Texts looked up by a key built at run time.
    /// </summary>
    internal static class Res
    {
        public static string GetString(string key)
        {
            return Properties.Resources.ResourceManager.GetString(key, Properties.Resources.Culture) ?? key;
        }

        public static string GetRoleDisplayText(UploadClientUserRole role)
        {
            return GetString($"Role_{role}");
        }
    }
}
