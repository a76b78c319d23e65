using System;
using System.Diagnostics;

namespace VelmeTro
{
    /// <summary>
    /// Opens a URL or a document with the desktop's program for it.
    /// </summary>
    internal static class Desktop
    {
        public static void Open(string target)
        {
            // Mono's Process.Start finds xdg-open for a URL or a document but then gives up without
            // starting it, so on Unix xdg-open is started directly.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", "\"" + target + "\"");
            }
            else
            {
                Process.Start(target);
            }
        }
    }
}
