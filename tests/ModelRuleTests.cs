/*
 * Checks the rules of the paper, sticky, theme and layer models and of HelperMethods directly,
 * without opening a memo window. A MemoViewModel is created bare where a sticky edge needs a
 * paper. PaperModel's size choice goes through static members, so each test starts from a reset
 * test environment.
 */
using Cyrerio.Application;
using Cyrerio.Application.Model;
using Cyrerio.Application.ViewModel;
using System;
using System.Drawing;
using System.Linq;
using Xunit;

namespace Cyrerio.Tests
{
    /// <summary>
    /// The rules of the models and helpers that the memo window rests on.
    /// </summary>
    public class ModelRuleTests
    {
        public ModelRuleTests()
        {
            TestEnvironment.Start();
        }

        [Fact]
        public void PaperNeedsOneSideOf72mmAndUnknownSizesKeepTheLastChoice()
        {
            // A 48 mm by 96 mm paper has no 72 mm side and is refused.
            Assert.Throws<InvalidOperationException>(() => new PaperModel(PaperModel.Inch48mm, PaperModel.Inch96mm));
            PaperModel.PaperSizeType(56, 80);
            // The unknown size 1 by 2 leaves the earlier 56 by 80 choice in place, which
            // GetNextDefaultPaperModel turns into P48x72mm.
            PaperModel.PaperSizeType(1, 2);
            Assert.Equal(PaperModel.DefaultPaperType.P48x72mm, PaperModel.GetDefaultPaper(PaperModel.GetNextDefaultPaperModel(null)));
            // P20x72mm counts as rotated, while P72x20mm doesn't.
            Assert.True(PaperModel.DefaultPaperModels[PaperModel.DefaultPaperType.P20x72mm].Rotated);
            Assert.False(PaperModel.DefaultPaperModels[PaperModel.DefaultPaperType.P72x20mm].Rotated);
        }

        [Fact]
        public void StickyEdgeThePaperCannotTakeFallsBackToTheDefault()
        {
            var memo = new MemoViewModel { CurrentPaper = PaperModel.DefaultPaperModels[PaperModel.DefaultPaperType.P72x96mm] };
            // P72x96mm can't take the Top edge, so StickyModel throws. The view model instead maps
            // an edge the paper can't take, here Bottom, to Left.
            Assert.Throws<InvalidOperationException>(() => new StickyModel(memo.CurrentPaper).SetStickyLocation(memo.CurrentPaper, StickyModel.StickyType.Top));
            memo.CurrentSticky = StickyModel.StickyType.Right;
            Assert.Equal(StickyModel.StickyType.Right, memo.CurrentSticky);
            memo.CurrentSticky = StickyModel.StickyType.Bottom;
            Assert.Equal(StickyModel.StickyType.Left, memo.CurrentSticky);
        }

        [Fact]
        public void ThemeColourOutsideTheByteRangeIsRefused()
        {
            // 256 is one past the byte range 0 to 255.
            Assert.Throws<InvalidOperationException>(() => new ThemeModel.Color(0, 256, 0));
            // The yellow theme's paper colour is RGB 255, 242, 181.
            Assert.Equal(Color.FromArgb(255, 242, 181), HelperMethods.ThemeColorToColor(ThemeModel.Themes[ThemeModel.ThemeType.Yellow].Paper));
        }

        [Fact]
        public void LayersKeepTemplateFirstAndTextLastWhileImagesMove()
        {
            // Two image layers are added, then a template layer, yet the template still comes
            // first and the text layer last.
            var layers = new LayerViewModel();
            layers.AddImageLayer((0, 0), (1, 1), null);
            layers.AddImageLayer((0, 0), (2, 2), null);
            layers.AddTemplateLayer((0, 0), new byte[] { 1 });
            var images = layers.Layers.OfType<ImageLayerModel>().ToArray();

            // Moving images[1] with the first flag true leaves the order as it was; images[0] with
            // false swaps the two.
            layers.SwapImgLayer(IntPtr.Zero, images[1], true, true);
            Assert.Equal(images, layers.Layers.OfType<ImageLayerModel>());
            layers.SwapImgLayer(IntPtr.Zero, images[0], false, true);
            Assert.Equal(new[] { images[1], images[0] }, layers.Layers.OfType<ImageLayerModel>());

            Assert.IsType<TemplateLayerModel>(layers.Layers.First.Value);
            Assert.Same(layers.TextLayer, layers.Layers.Last.Value);
            // Template, two images and text make four layers.
            Assert.Equal(4, layers.Layers.Count);
        }

        [Fact]
        public void HelpersNameFoldersAndReadBits()
        {
            // Folder names map to display names, and an unknown folder gives an empty string.
            Assert.Equal("Calendar 3", HelperMethods.TranslateDirectory("/templates/calendar_3"));
            Assert.Equal("To-do list", HelperMethods.TranslateDirectory("/templates/todo_list"));
            Assert.Equal(string.Empty, HelperMethods.TranslateDirectory("/templates/unknown"));
            // 5 is binary 101; over four bits the result lists the lowest bit first: true, false,
            // true, false.
            Assert.Equal(new[] { true, false, true, false }, HelperMethods.GetBitOnOff(5, 4));
            // 255 has set bits past the fourth, and asking for only four bits throws
            // IndexOutOfRangeException.
            Assert.Throws<IndexOutOfRangeException>(() => HelperMethods.GetBitOnOff(255, 4));
        }

        [Fact]
        public void ImageFitsThePaperWhenTheAspectRatiosAreClose()
        {
            var square = PaperModel.DefaultPaperModels[PaperModel.DefaultPaperType.P72x72mm];
            // 600×620 is close to square (about 0.97), so it suits P72x72mm; 600×900 (about 0.67)
            // doesn't.
            Assert.True(HelperMethods.IsPoperPaperSize(square, new Size(600, 620)));
            Assert.False(HelperMethods.IsPoperPaperSize(square, new Size(600, 900)));
        }
    }
}
