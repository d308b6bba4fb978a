using System;
using System.IO;
using System.Web;

namespace telvoFen.Helper
{
    /// <summary>
    /// Site-wide switches and the naming and placing of uploaded files.
    /// </summary>
    public static class CommonHelper
    {
        // Static, so every visitor of the application sees the same switches.
        public static bool Public = true;
        public static bool English = false;

        public static string virtualPath = "/Content/Upload/";

        /// <summary>
        /// A new unique file name keeping the upload's extension, appended to the base URL.
        /// </summary>
        public static string getFileName(HttpPostedFileBase file, string baseUrl)
        {
            return baseUrl + Guid.NewGuid().ToString("N") + Path.GetExtension(file.FileName);
        }

        /// <summary>
        /// The path in the upload folder of the file that the URL names.
        /// </summary>
        public static string savePath(string url, string folder)
        {
            return Path.Combine(folder, Path.GetFileName(url));
        }

        public static void deleteUpload(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
