using Cyrerio.Application.Model;
using Cyrerio.Application.ViewModel;
using System;
using System.IO;

namespace Cyrerio.Application.Module
{
    /// <summary>
    /// Saves and loads memos (.nemo files) through MemoWriter and MemoReader, and keeps the
    /// default template that new memos start from.
    /// </summary>
    static class MemoManager
    {
        /// <summary>
        /// The default template: a memo file holding paper, sticky edge, theme and template image.
        /// </summary>
        public static string TemplatePath => Path.Combine(CyrerioSettings.ConfigDirectory, "DefaultTemplate" + CyrerioSettings.Extension);

        public class MemoConfiguration
        {
            public (double Width, double Height) Paper;
            public string Sticky;
            public string Theme;
            public DateTime Date;

            public MemoConfiguration(MemoViewModel memoViewModel)
            {
                Paper = (memoViewModel.CurrentPaper.Width, memoViewModel.CurrentPaper.Height);
                Sticky = memoViewModel.CurrentSticky.ToString();
                Theme = memoViewModel.ColorTheme.ToString();
                Date = memoViewModel.Date;
            }
        }

        /// <summary>
        /// The title of a memo file: its name without the extension.
        /// </summary>
        public static string GetTitle(string memoPath)
        {
            return memoPath == null ? CyrerioSettings.Untitled : Path.GetFileNameWithoutExtension(memoPath);
        }

        public static void Save(string path, MemoViewModel memoViewModel, LayerViewModel layerViewModel)
        {
            new MemoWriter(path).Write(memoViewModel.Id, memoViewModel.Thumbnail, new MemoConfiguration(memoViewModel), layerViewModel.Layers);
        }

        public static void Load(string path, MemoViewModel memoViewModel, LayerViewModel layerViewModel)
        {
            new MemoReader(path, ref memoViewModel, ref layerViewModel).Read();
        }

        /// <summary>
        /// The start of a new memo: the default template when one is set, else a plain memo.
        /// </summary>
        public static (MemoViewModel memo, byte[] template) LoadTemplate()
        {
            var memoViewModel = new MemoViewModel();
            if (!File.Exists(TemplatePath))
            {
                return (memoViewModel, null);
            }

            var layerViewModel = new LayerViewModel();
            try
            {
                Load(TemplatePath, memoViewModel, layerViewModel);
            }
            catch (Exception e)
            {
                App.MainLogger.RecordLog(LogLevel.ERROR, "Failed to read the default template", e);
                return (new MemoViewModel(), null);
            }

            // A new memo, not a copy of the template's.
            memoViewModel.Id = Guid.NewGuid();
            memoViewModel.Date = DateTime.Now;
            return (memoViewModel, layerViewModel.TemplateLayer.ImageByte);
        }
    }
}
