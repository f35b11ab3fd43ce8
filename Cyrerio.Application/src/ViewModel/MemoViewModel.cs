/*
 * Bundles the paper, sticky position and theme of one memo with its id, date, thumbnail and copy
 * count, and relays their changes as events. Sticky handlers are attached straight to the
 * StickyModel's event, so they receive that model as sender, while paper and theme events are
 * raised here with this view model as sender.
 */
using System;
using Cyrerio.Application.Event;
using Cyrerio.Application.Model;

namespace Cyrerio.Application.ViewModel
{
    public class MemoViewModel
    {
        private PaperModel paperModel;
        private StickyModel stickyModel;
        private ThemeModel themeModel;

        public Guid Id { get; set; }
        public DateTime Date { get; set; }
        public byte[] Thumbnail { get; set; }
        public short PrintCopies { get; set; }

        public event EventHandler<PaperEventArgs> PaperChanged;
        public event EventHandler<StickyEventArgs> StickyChanged
        {
            add
            {
                stickyModel.StickyChanged += value;
            }
            remove
            {
                stickyModel.StickyChanged -= value;
            }
        }
        public event EventHandler<ThemeEventArgs> ThemeChanged;

        public MemoViewModel()
        {
            paperModel = new PaperModel();
            stickyModel = new StickyModel(paperModel);
            themeModel = ThemeModel.Themes[ThemeModel.ThemeType.White];

            Id = Guid.NewGuid();
            Date = DateTime.Now;
            PrintCopies = 1;
        }

        public PaperModel CurrentPaper
        {
            get
            {
                return paperModel;
            }
            set
            {
                // Assigning a paper raises PaperChanged but leaves the sticky location as it was.
                paperModel = value;
                PaperChanged?.Invoke(this, new PaperEventArgs(paperModel));
            }
        }

        public StickyModel.StickyType CurrentSticky
        {
            get
            {
                return stickyModel.StickyLocation;
            }
            set
            {
                try
                {
                    // An edge the current paper cannot take is not passed on to callers as an
                    // error: the exception is caught and the paper's default edge is set instead.
                    stickyModel.SetStickyLocation(paperModel, value);
                }
                catch (InvalidOperationException)
                {
                    stickyModel.SetDefaultStickyLocation(paperModel);
                }
            }
        }

        public ThemeModel.ThemeType ColorTheme
        {
            get
            {
                return themeModel.Type;
            }
            set
            {
                themeModel = ThemeModel.Themes[value];
                ThemeChanged?.Invoke(this, new ThemeEventArgs(themeModel));
            }
        }

        public void MoveStickyLocation()
        {
            stickyModel.MoveStickyLocation(paperModel);
        }
        public StickyModel.StickyType SetDefaultStickyLocation()
        {
            stickyModel.SetDefaultStickyLocation(paperModel);

            return stickyModel.StickyLocation;
        }

        /// <summary>
        /// Replays the current paper, sticky and theme in that order, so handlers attached after
        /// construction receive the current state.
        /// </summary>
        public void InvokeEvents()
        {
            PaperChanged?.Invoke(this, new PaperEventArgs(paperModel));
            stickyModel.InvokeEvents();
            ThemeChanged?.Invoke(this, new ThemeEventArgs(themeModel));
        }
    }
}
