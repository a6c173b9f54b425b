// Stand-in for the game-center library's Utils: the file-and-MD5 check of the splash images.
using System;
using System.IO;
using System.Security.Cryptography;

namespace GameCenter.Util
{
    public static class Utils
    {
        /// <summary>
        /// True when the file exists and its MD5 (hex, any case) equals md5.
        /// </summary>
        public static bool FileExists(string path, string md5)
        {
            if (!File.Exists(path))
            {
                return false;
            }

            using (var hash = MD5.Create())
            using (var stream = File.OpenRead(path))
            {
                var fileMd5 = BitConverter.ToString(hash.ComputeHash(stream)).Replace("-", "");
                return string.Equals(fileMd5, md5, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
