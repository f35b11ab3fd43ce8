/*
 * Tracks which edge of a paper the sticky part sits on and raises StickyChanged on every
 * assignment. The allowed edges depend on the paper: a square paper takes any of the four, a
 * rotated paper only Top or Bottom, and any other paper only Left or Right. Callers pass the
 * current PaperModel into each method, since the model keeps no reference to it.
 */
using System;
using Cyrerio.Application.Event;

namespace Cyrerio.Application.Model
{
    public class StickyModel
    {
        public enum StickyType
        {
            Top, Left, Bottom, Right
        }

        private StickyType stickyLocation;
        public StickyType StickyLocation
        {
            get
            {
                return stickyLocation;
            }
            // Raises StickyChanged even when the value does not change; during construction no
            // handler can be attached yet, so the initial default is set without notifying anyone.
            private set
            {
                stickyLocation = value;
                StickyChanged?.Invoke(this, new StickyEventArgs(stickyLocation));
            }
        }

        public StickyModel(PaperModel paperModel)
        {
            SetDefaultStickyLocation(paperModel);
        }
        public void SetDefaultStickyLocation(PaperModel paperModel)
        {
            if (paperModel.Width == paperModel.Height)
            {
                StickyLocation = StickyType.Top;
            }
            else if (paperModel.Rotated)
            {
                StickyLocation = StickyType.Top;
            }
            else
            {
                StickyLocation = StickyType.Left;
            }
        }
        /// <summary>
        /// Throws InvalidOperationException for an edge the paper cannot take and leaves the
        /// current location unchanged; MemoViewModel catches this and falls back to the default
        /// edge.
        /// </summary>
        public void SetStickyLocation(PaperModel paperModel, StickyType sticky)
        {
            if (paperModel.Width == paperModel.Height)
            {
                StickyLocation = sticky;
            }
            else if (paperModel.Rotated)
            {
                if (sticky == StickyType.Top || sticky == StickyType.Bottom)
                {
                    StickyLocation = sticky;
                }
                else
                {
                    throw new InvalidOperationException("Current paper can't take sticky!");
                }
            }
            else
            {
                if (sticky == StickyType.Left || sticky == StickyType.Right)
                {
                    StickyLocation = sticky;
                }
                else
                {
                    throw new InvalidOperationException("Current paper can't take sticky!");
                }
            }
        }
        /// <summary>
        /// Computes the next edge without assigning it. A square paper cycles Top, Left, Bottom,
        /// Right by enum order modulo the four names, so Right wraps to Top; the other shapes
        /// toggle between their two allowed edges, and any other stored edge maps to Top or Left
        /// respectively.
        /// </summary>
        public StickyType NextStickyLocation(PaperModel paperModel)
        {
            if (paperModel.Width == paperModel.Height)
            {
                return (StickyType)(((int)stickyLocation + 1) % Enum.GetNames(typeof(StickyType)).Length);
            }
            else if (paperModel.Rotated)
            {
                if (stickyLocation == StickyType.Top)
                {
                    return StickyType.Bottom;
                }
                else
                {
                    return StickyType.Top;
                }
            }
            else
            {
                if (stickyLocation == StickyType.Left)
                {
                    return StickyType.Right;
                }
                else
                {
                    return StickyType.Left;
                }
            }
        }
        public void MoveStickyLocation(PaperModel paperModel)
        {
            StickyLocation = NextStickyLocation(paperModel);
        }

        public event EventHandler<StickyEventArgs> StickyChanged;

        /// <summary>
        /// Re-raises the current location so handlers can sync without the state changing.
        /// </summary>
        public void InvokeEvents()
        {
            StickyChanged?.Invoke(this, new StickyEventArgs(stickyLocation));
        }
    }
}
