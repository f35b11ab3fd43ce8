/*
 * Records the folder, title and window position of each saved memo window in reboot.json in the
 * config directory, and reads them back for reopening. Write and Read both log and swallow
 * failures, and Read yields no memos when the file is missing or cannot be read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cyrerio.Application.Module
{
    /// <summary>
    /// Keeps the list of memos that were open when the program ended, for the "init" start.
    /// </summary>
    static class RebootManager
    {
        public static string RebootFilePath => Path.Combine(CyrerioSettings.ConfigDirectory, "reboot.json");

        public class MemoData
        {
            public MemoData(string directory, string title, int x, int y)
            {
                Directory = directory;
                Title = title;
                X = x;
                Y = y;
            }

            public string Directory { get; }
            public string Title { get; }
            public int X { get; }
            public int Y { get; }

            /// <summary>
            /// The path is rebuilt from the folder, the title and CyrerioSettings.Extension, since
            /// GetTitle stripped the extension when the entry was written.
            /// </summary>
            public string MemoPath => Path.Combine(Directory, Title + CyrerioSettings.Extension);
        }

        /// <summary>
        /// Writes the saved memos among these windows; unsaved new memos have no file to reopen.
        /// </summary>
        public static void Write(IEnumerable<CyrerioForm> forms)
        {
            var memoDatas = new Dictionary<string, MemoData>();
            foreach (var form in forms.Where(form => form.MemoPath != null))
            {
                var memoData = new MemoData(Path.GetDirectoryName(form.MemoPath), MemoManager.GetTitle(form.MemoPath), form.Location.X, form.Location.Y);
                // Entries are keyed by title, so of two windows whose memos share a title in
                // different folders, only the one enumerated later is kept.
                memoDatas[memoData.Title] = memoData;
            }

            try
            {
                new RebootWriter(RebootFilePath).Write(memoDatas);
            }
            catch (Exception e)
            {
                App.MainLogger.RecordLog(LogLevel.ERROR, "Failed to write the open memos", e);
            }
        }

        public static IEnumerable<MemoData> Read()
        {
            if (!File.Exists(RebootFilePath))
            {
                return Enumerable.Empty<MemoData>();
            }

            try
            {
                // Only the dictionary's values are returned; its title keys are dropped.
                return new RebootReader(RebootFilePath).Read().Values;
            }
            catch (Exception e)
            {
                App.MainLogger.RecordLog(LogLevel.ERROR, "Failed to read the open memos", e);
                return Enumerable.Empty<MemoData>();
            }
        }
    }
}
