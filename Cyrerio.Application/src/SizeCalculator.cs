/*
 * Computes pixel sizes for the form's paper and for the view around it, from the current paper's
 * pixel size plus padding captured once in the constructor. The form's padding becomes the view
 * margin and the layers view's padding becomes the paper margin, so later padding changes are not
 * picked up.
 */
using Cyrerio.Application.Model;

namespace Cyrerio.Application {
    public class SizeCalculator {
        private CyrerioForm app;

        public SizeParameter Margins { get { return margins; } }
        private SizeParameter margins;

        public PaperModel CurrentPaper { get { return app.CurrentPaper; } }

        public SizeCalculator(CyrerioForm form) {
            app = form;
            margins = new SizeParameter((app.Padding.Horizontal, app.Padding.Vertical), (app.ControlLayersView.Padding.Horizontal, app.ControlLayersView.Padding.Vertical));
        }

        public (int width, int height) GetViewSize() {
            // Adds both margins: paper 800x600 with paper margin (10,10) and view margin (20,20)
            // gives (830,630).
            return (CurrentPaper.PixelSize.X + margins.paperMargin.width + margins.viewMargin.width, CurrentPaper.PixelSize.Y + margins.paperMargin.height + margins.viewMargin.height);

        }
        public (int width, int height) GetViewSize((int width, int height) extra) {
            // Each part calls GetViewSize again, so each reads CurrentPaper afresh.
            return (GetViewSize().width + extra.width, GetViewSize().height + extra.height);
        }
        public (int width, int height) GetPaperSize() {
            // Only the paper margin is added, so the same example gives (810,610).
            return (CurrentPaper.PixelSize.X + margins.paperMargin.width, CurrentPaper.PixelSize.Y + margins.paperMargin.height);
        }

        public (int width, int height) GetPaperSize((int width, int height) extra) {
            return (GetPaperSize().width + extra.width, GetPaperSize().height + extra.height);
        }

        public class SizeParameter {
            public (int width, int height) viewMargin;
            public (int width, int height) paperMargin;

            public SizeParameter((int width, int height) viewMargin, (int width, int height) paperMargin) {
                this.viewMargin = viewMargin;
                this.paperMargin = paperMargin;
            }
        }
    }
}
