// Stand-ins for the Android side: the activity, the PDF reader's data folder, the file-share plugin and Downloads.
using System;
using System.IO;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        /// <summary>
        /// currentActivity is an empty AndroidJavaObject here, not the running Android activity
        /// that Unity's player class exposes.
        /// </summary>
        public static AndroidJavaObject currentActivity = new AndroidJavaObject();
    }
}

namespace IndieYP
{
    public static class PDFReader
    {
        public static string AppDataPath = AppContext.BaseDirectory;
    }
}

namespace com.taldeza.files.share
{
    public class fileshare
    {
        public static string Downloads = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");

        public static string sharea4(AndroidJavaObject activity)
        {
            try
            {
                Directory.CreateDirectory(Downloads);
                File.Copy(Path.Combine(IndieYP.PDFReader.AppDataPath, "print.pdf"), Path.Combine(Downloads, "PeriodicTableA4.pdf"), true);
                return "PeriodicTableA4.pdf saved!";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        public static void OpenDownloads(AndroidJavaObject activity) => Console.WriteLine(string.Join("\n", Directory.GetFiles(Downloads)));
    }
}
