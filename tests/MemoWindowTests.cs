/*
 * Drives a real CyrerioForm through its menu controls, key handlers and layer views, then checks
 * the state of the form, its view models and its paper. Each test builds its own form in a using
 * block. Handlers that aren't public are called through Invoke, which finds a method by name with
 * reflection, and private fields are read the same way. The constructor resets the shared test
 * environment and deletes the template file, so each test starts without a saved template. Several
 * tests set IsSaved to true after changing the memo, before the form is disposed.
 */
using Cyrerio.Application;
using Cyrerio.Application.Model;
using Cyrerio.Application.Module;
using Cyrerio.Application.View;
using Cyrerio.Library;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using AppContext = Cyrerio.Application.AppContext;

namespace Cyrerio.Tests
{
    /// <summary>
    /// The memo window as the program builds it: paper, sticky edge, theme, edit mode, text,
    /// spacing, images and the window's life.
    /// </summary>
    public class MemoWindowTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for every Fact, so this reset runs before each
        /// test; deleting MemoManager.TemplatePath keeps a template written by one test from
        /// shaping the memos of the next.
        /// </summary>
        public MemoWindowTests()
        {
            TestEnvironment.Start();
            File.Delete(MemoManager.TemplatePath);
        }

        /// <summary>
        /// Looks the method up by name among instance members, public or not, and calls it with
        /// args. GetMethod returns null for an unknown name, so a renamed handler makes this throw
        /// NullReferenceException. An overloaded name makes GetMethod throw
        /// AmbiguousMatchException. Exceptions thrown by the target arrive wrapped in
        /// TargetInvocationException.
        /// </summary>
        internal static void Invoke(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>
        /// Returns a width-by-height bitmap filled with red, which the caller owns and disposes.
        /// Only the Graphics is disposed here, so the bitmap stays usable.
        /// </summary>
        internal static Bitmap Picture(int width, int height)
        {
            var bitmap = new Bitmap(width, height);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Red);
            }
            return bitmap;
        }

        [Fact]
        public void PaperSizeButtonResizesTheMemoAndResetsTheStickyEdge()
        {
            using (var form = new CyrerioForm())
            {
                // Moves the sticky edge away from Top first, so the later check for Top shows that
                // the paper button reset it.
                form.MemoViewModel.MoveStickyLocation();
                // Calls the 4x3 button's click handler directly, with the form as sender;
                // afterwards the paper is P96x72mm.
                Invoke(form.MenuCtrl.Controls.OfType<PaperSizeCtrl>().Single(), "Button_4x3_Click", form, EventArgs.Empty);

                Assert.Equal(PaperModel.DefaultPaperType.P96x72mm, PaperModel.GetDefaultPaper(form.CurrentPaper));
                // The expected client size comes from the form's own size calculator, given (0,
                // MenuCtrl.MenuHeight), rather than from fixed numbers.
                var (width, height) = form.SizeCalculator.GetViewSize((0, MenuCtrl.MenuHeight));
                Assert.Equal(new Size(width, height), form.ClientSize);
                Assert.Equal(form.CurrentPaper.PixelSize.X, form.ControlLayersView.TextLayerView.Width);
                Assert.Equal(StickyModel.StickyType.Top, form.MemoViewModel.CurrentSticky);
                Assert.Equal(MenuCtrl.MenuList.Utility, form.MenuCtrl.CurrentMenu);
                // A paper change counts as an unsaved edit.
                Assert.False(form.IsSaved);
            }
        }

        [Fact]
        public void ChangeStickyFollowsTheEdgesThePaperAllows()
        {
            using (var form = new CyrerioForm())
            {
                // Select is lazy, so ChangeSticky runs only when ToArray enumerates it, four times
                // in order; on the default paper the edge goes Left, Bottom, Right and back to
                // Top.
                var square = Enumerable.Range(0, 4).Select(i => { form.MenuCtrl.ChangeSticky(); return form.MemoViewModel.CurrentSticky; });
                Assert.Equal(new[] { StickyModel.StickyType.Left, StickyModel.StickyType.Bottom, StickyModel.StickyType.Right, StickyModel.StickyType.Top }, square.ToArray());

                // After the 56 by 80 choice is applied, the edge resets to Top, and the next
                // ChangeSticky goes straight to Bottom, skipping the Left edge that the default
                // paper takes after Top.
                PaperModel.PaperSizeType(56, 80);
                form.MenuCtrl.ChangePaperType();
                Assert.Equal(StickyModel.StickyType.Top, form.MemoViewModel.CurrentSticky);
                form.MenuCtrl.ChangeSticky();
                Assert.Equal(StickyModel.StickyType.Bottom, form.MemoViewModel.CurrentSticky);
            }
        }

        [Fact]
        public void ThemeColoursTheMenuAndThePaper()
        {
            using (var form = new CyrerioForm())
            {
                // Setting the theme through the title control's view model is enough for the menu
                // and the spacing panel both to take the theme's menu colour.
                form.MenuCtrl.TitleCtrl.memoViewModel.ColorTheme = ThemeModel.ThemeType.Green;
                Assert.Equal(HelperMethods.ThemeColorToColor(ThemeModel.Themes[ThemeModel.ThemeType.Green].Menu), form.MenuCtrl.BackColor);
                Assert.Equal(form.MenuCtrl.BackColor, form.MenuCtrl.SpacingCtrl.BackColor);
            }
        }

        [Fact]
        public void TextShortcutsStyleTheSelection()
        {
            using (var form = new CyrerioForm())
            {
                var text = form.ControlLayersView.TextLayerView;
                text.Text = "hello world";
                text.Select(0, 5);
                // OnKeyDown is protected, so it is called by reflection; Ctrl+B over "hello"
                // (characters 0 to 4) makes them bold.
                Invoke(text, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.B));
                // SelectionFont is read over one character, so each check is about a single
                // character's style, not a mixed selection.
                text.Select(0, 1);
                Assert.True(text.SelectionFont.Bold);
                // Index 6 is the "w" of "world", outside the styled range, so it stays regular.
                text.Select(6, 1);
                Assert.False(text.SelectionFont.Bold);

                text.Select(0, 5);
                // A second Ctrl+B over the same bold range turns bold off again.
                Invoke(text, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.B));
                text.Select(0, 1);
                Assert.False(text.SelectionFont.Bold);

                text.Select(0, 1);
                float before = text.SelectionFont.SizeInPoints;
                // Ctrl+Shift+period enlarges the selected text by exactly two points.
                Invoke(text, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Shift | Keys.OemPeriod));
                text.Select(0, 1);
                Assert.Equal(before + 2, text.SelectionFont.SizeInPoints);
            }
        }

        [Fact]
        public void SpacingPanelSetsTheTextLayersLineSpacing()
        {
            using (var form = new CyrerioForm())
            {
                form.OpenSpacingMenu();
                // Apply_Spacing(12) stores spacing rule 4 with the value 240, twenty times the
                // argument (12 × 20 = 240).
                form.MenuCtrl.SpacingCtrl.Apply_Spacing(12);
                Assert.Equal(4, form.LayerViewModel.TextLayer.SpacingRules);
                Assert.Equal(240, form.LayerViewModel.TextLayer.SpacingValues);

                // Single spacing sets the rule back to 0.
                form.MenuCtrl.SpacingCtrl.Apply_SingleSpacing();
                Assert.Equal(0, form.LayerViewModel.TextLayer.SpacingRules);
            }
        }

        [Fact]
        public void SpacingPanelsUndoKeepsTheCaretAndItsEditBoxIgnoresPastedText()
        {
            using (var form = new CyrerioForm())
            {
                // The form is shown so the text box gets a handle and real line wrapping.
                form.Show();
                var text = form.ControlLayersView.TextLayerView;
                // Twelve copies of the phrase joined by spaces make one long paragraph that wraps.
                text.Text = string.Join(" ", Enumerable.Repeat("a paragraph that wraps", 12));
                text.Select(text.TextLength - 5, 0);
                // Typing "!" five characters before the end gives the undo something to take back.
                text.SelectedText = "!";
                // Lines counts hard line breaks only. A display line at the end of the text that
                // is at or past Lines.Length shows the paragraph wraps over several display lines.
                Assert.True(text.GetLineFromCharIndex(text.TextLength) >= text.Lines.Length);

                // Undo with the spacing panel open goes through the form to the text layer.
                form.OpenSpacingMenu();
                form.TextLayerView_KeyDown(new KeyEventArgs(Keys.Control | Keys.Z));
                Assert.DoesNotContain("!", text.Text);
                // After the undo nothing is selected, so the caret stays a plain caret.
                Assert.Equal(0, text.SelectionLength);

                // The spacing panel holds one CustomComboBox; its private EditBox field is read by
                // reflection.
                var combo = form.MenuCtrl.SpacingCtrl.Controls.OfType<CustomComboBox>().Single();
                var edit = (TextBox)typeof(CustomComboBox).GetField("EditBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(combo);
                edit.Text = "abc";
                // Letters set straight into the edit box, as a paste would, and then confirmed
                // with Return leave Text_EditBox_Text empty, so they aren't taken as a spacing
                // value.
                Invoke(combo, "EditBox_KeyDown", edit, new KeyEventArgs(Keys.Return));
                Assert.Equal("", combo.Text_EditBox_Text);
                form.IsSaved = true;
            }
        }

        [Fact]
        public void DroppedImageBecomesAnImageLayerThatDeleteRemoves()
        {
            using (var form = new CyrerioForm())
            {
                form.Show();
                // A Guid in the file name gives each run its own temporary PNG.
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
                // A 1000×500 picture, so width to height is 2:1.
                using (var picture = Picture(1000, 500))
                {
                    picture.Save(file);
                }
                // The drop carries the PNG and a second path that doesn't exist; exactly one image
                // layer still comes of it.
                var data = new DataObject(DataFormats.FileDrop, new[] { file, file + ".txt" });
                // Key state 0, point (0, 0), allowed effect Copy, current effect None; DragEnter
                // has to change Effect to Copy for the drop to be accepted.
                var drop = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);

                form.ControlLayersView.Image_DragEnter(drop);
                Assert.Equal(DragDropEffects.Copy, drop.Effect);
                form.ControlLayersView.Image_DragDrop(drop);

                // The picture is scaled to the paper's pixel width with its 2:1 ratio kept, so the
                // layer's height is half that width.
                var layer = Assert.Single(form.LayerViewModel.Layers.OfType<ImageLayerModel>());
                Assert.Equal(form.CurrentPaper.PixelSize.X, layer.Size.X);
                Assert.Equal(form.CurrentPaper.PixelSize.X / 2, layer.Size.Y);

                // Switches to image edit mode before the image view takes focus and gets the
                // Delete key.
                form.MenuCtrl.ToggleEditMode((uint)MenuCtrl.EditMode.Image);
                var view = form.ControlLayersView.Controls.OfType<ImageLayerView>().Single();
                view.Focus();
                Invoke(view, "ImageLayerView_KeyDown", view, new KeyEventArgs(Keys.Delete));
                // DoEvents lets any messages posted by the removal run before the checks.
                System.Windows.Forms.Application.DoEvents();
                Assert.Empty(form.LayerViewModel.Layers.OfType<ImageLayerModel>());
                Assert.Empty(form.ControlLayersView.Controls.OfType<ImageLayerView>());
                // After the delete the window stays open and focus goes back to the text layer.
                Assert.True(form.Visible);
                Assert.True(form.ControlLayersView.TextLayerView.Focused);
                form.IsSaved = true;
            }
        }

        [Fact]
        public void EditModeAndLayerOrderDecideWhichViewIsOnTop()
        {
            using (var form = new CyrerioForm())
            {
                form.Show();
                var layers = form.ControlLayersView;
                using (var first = Picture(10, 10))
                using (var second = Picture(20, 20))
                {
                    // The 10-pixel image is added first, then the 20-pixel one.
                    layers.AddImage(first, Point.Empty);
                    layers.AddImage(second, Point.Empty);
                }
                var views = layers.Controls.OfType<ImageLayerView>().ToArray();
                // In text mode the text layer is Controls[0], which is the top of the WinForms
                // z-order.
                Assert.Equal(layers.TextLayerView, layers.Controls[0]);

                // Toggle from text mode goes to image mode and shows every image view.
                form.MenuCtrl.ToggleEditMode((uint)MenuCtrl.EditMode.Toggle);
                Assert.True(layers.IsImageMode);
                Assert.True(views.All(view => view.Visible));
                // The last ImageLayerView in Controls is the lowest one in the z-order, and it is
                // the first, 10-pixel image.
                var bottom = layers.Controls.OfType<ImageLayerView>().Last();
                Assert.Equal(10, bottom.Width);

                // Going through the layer view model with that view's handle also brings the view
                // to Controls[0].
                layers.LayerViewModel.SwapImgLayer(bottom.Handle, (ImageLayerModel)bottom.LayerModel, true, true);
                Assert.Equal(bottom, layers.Controls[0]);

                // Moving the view by (5, 7) from (0, 0) writes the same offset into its layer
                // model's Location.
                bottom.Location = new Point(bottom.Left + 5, bottom.Top + 7);
                Assert.Equal((5, 7), bottom.LayerModel.Location);

                // Back in text mode the text layer returns to the top and every image view is
                // hidden.
                form.MenuCtrl.ToggleEditMode((uint)MenuCtrl.EditMode.Text);
                Assert.Equal(layers.TextLayerView, layers.Controls[0]);
                Assert.True(views.All(view => !view.Visible));
                form.IsSaved = true;
            }
        }

        [Fact]
        public void ScreenShotAddsAnImageThatFitsThePaper()
        {
            using (var form = new CyrerioForm())
            {
                form.Show();
                // The screenshot submenu is opened before the capture is taken.
                form.MenuCtrl.ChangeSubCtrl(MenuCtrl.MenuList.ScreenShot);
                form.MenuCtrl.TakeScreenShot();

                var layer = Assert.Single(form.LayerViewModel.Layers.OfType<ImageLayerModel>());
                // The captured image is scaled to fit inside the paper on both axes.
                Assert.True(layer.Size.X <= form.CurrentPaper.PixelSize.X && layer.Size.Y <= form.CurrentPaper.PixelSize.Y);
                Assert.True(form.Visible);
                // After the capture the window is shown again and the menu is back at Title.
                Assert.Equal(MenuCtrl.MenuList.Title, form.MenuCtrl.CurrentMenu);
                form.IsSaved = true;
            }
        }

        [Fact]
        public void CopiesMenuClampsToThePrintersCap()
        {
            using (var form = new CyrerioForm())
            {
                var title = form.MenuCtrl.TitleCtrl;
                // The private copies text box is the one that the DropDownClosed handler reads.
                var box = (ToolStripTextBox)typeof(TitleCtrl).GetField("StripMenuItem_CopiesTextBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(title);

                // "0" is raised to the minimum of one copy.
                box.Text = "0";
                Invoke(title, "StripMenuItem_Copies_DropDownClosed", title, EventArgs.Empty);
                Assert.Equal(1, title.PrintCopies);

                // 42 is kept while the cap allows it, and it reaches the memo view model as well.
                box.Text = "42";
                Invoke(title, "StripMenuItem_Copies_DropDownClosed", title, EventArgs.Empty);
                Assert.Equal(42, form.MemoViewModel.PrintCopies);

                // With MaxCopies set to 5, the same 42 is cut to 5, and that value reaches
                // CurrentPaper.CountPrint.
                title.MaxCopies = 5;
                box.Text = "42";
                Invoke(title, "StripMenuItem_Copies_DropDownClosed", title, EventArgs.Empty);
                Assert.Equal(5, form.CurrentPaper.CountPrint);
            }
        }

        [Fact]
        public void NarrowPapersKeepTheirButtonsReachable()
        {
            using (var form = new CyrerioForm())
            {
                // Both buttons are private fields, read by reflection before the form is shown.
                var more = (Button)typeof(TitleCtrl).GetField("Button_MenuMore", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form.MenuCtrl.TitleCtrl);
                var print = (Button)typeof(TitleCtrl).GetField("Button_Print", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form.MenuCtrl.TitleCtrl);
                form.Show();
                Assert.True(print.Visible);

                // On a 28 by 80 paper the More button shows, Print hides, and so does the spacing
                // slider.
                PaperModel.PaperSizeType(28, 80);
                form.MenuCtrl.ChangePaperType();
                Assert.True(more.Visible);
                Assert.False(print.Visible);
                Assert.False(form.MenuCtrl.SpacingCtrl.SliderBar.Visible);
                form.IsSaved = true;
            }
        }

        [Fact]
        public void NewMemoStartsFromTheDefaultTemplateNextToThePreviousOne()
        {
            using (var first = new CyrerioForm())
            {
                // The first memo gets a Pink theme, the paper chosen by 80 by 56, and some text,
                // then saves itself as the template.
                first.MemoViewModel.ColorTheme = ThemeModel.ThemeType.Pink;
                PaperModel.PaperSizeType(80, 56);
                first.MenuCtrl.ChangePaperType();
                first.ControlLayersView.TextLayerView.Text = "template";
                first.ControlLayersView.SetCurrentMemoTemplate();

                var context = new AppContext(first, false);
                // OpenNew builds the second memo from the template. Theme, paper and a template
                // image layer carry over, the Id is new, the window sits 30 pixels right of and
                // below the first, and the text starts empty.
                var second = context.OpenNew(first);
                try
                {
                    Assert.Equal(ThemeModel.ThemeType.Pink, second.MemoViewModel.ColorTheme);
                    Assert.Equal(PaperModel.DefaultPaperType.P72x48mm, PaperModel.GetDefaultPaper(second.CurrentPaper));
                    Assert.NotNull(second.LayerViewModel.TemplateLayer.ImageByte);
                    Assert.NotEqual(first.MemoViewModel.Id, second.MemoViewModel.Id);
                    Assert.Equal(new Point(first.Location.X + 30, first.Location.Y + 30), second.Location);
                    Assert.Equal("", second.ControlLayersView.TextLayerView.Text);
                }
                finally
                {
                    // The second form isn't in a using block, so both forms are marked saved and
                    // closed here, after the template file is removed.
                    File.Delete(MemoManager.TemplatePath);
                    first.IsSaved = second.IsSaved = true;
                    second.Close();
                    first.Close();
                }
            }
        }

        [Fact]
        public void SettingsPageKeepsTheDefaultFontForNewMemosAndTheDropboxToken()
        {
            using (var memo = new CyrerioForm())
            {
                // MenuView.Open sets up MenuView.Instance for this memo; the page is then switched
                // to the app settings.
                MenuView.Open(memo);
                var menu = MenuView.Instance;
                menu.CurrentMenu = MenuView.MenuType.AppSettings;
                // Every nested control is collected once. The settings page has a single check box
                // and a single text box, and its buttons are told apart by their text.
                var controls = AllControls(menu).ToArray();
                try
                {
                    // The font dialog's choice, then the check box that turns the default font on.
                    Invoke(menu, "SaveDefaultFont", false, SystemFonts.DefaultFont.Name, 21);
                    // Once the box is checked, a fresh ConfigManager reads EnableDefaultFont
                    // "True" and DefaultFontSize "21".
                    controls.OfType<CheckBox>().Single().Checked = true;
                    var config = new ConfigManager().ConfigData;
                    Assert.Equal("True", config["EnableDefaultFont"]);
                    Assert.Equal("21", config["DefaultFontSize"]);
                    using (var form = new CyrerioForm())
                    {
                        // A memo opened after that starts with the 21-point default font.
                        Assert.Equal(21, form.ControlLayersView.TextLayerView.Font.SizeInPoints);
                    }

                    // The token typed here is stored on OK and gives a Dropbox client; Logout then
                    // clears both the client and the stored token.
                    controls.OfType<TextBox>().Single().Text = "token";
                    controls.OfType<Button>().Single(button => button.Text == Cyrerio.Application.Properties.Messages.Option_OK).PerformClick();
                    Assert.Equal("token", Cyrerio.Application.Properties.Settings.Default.DropboxAccessToken);
                    Assert.NotNull(DropboxManager.DropboxClient);
                    controls.OfType<Button>().Single(button => button.Text == "Logout").PerformClick();
                    Assert.Null(DropboxManager.DropboxClient);
                    Assert.True(string.IsNullOrEmpty(Cyrerio.Application.Properties.Settings.Default.DropboxAccessToken));
                }
                finally
                {
                    // Unchecking the box in finally turns the default font off again for the tests
                    // that follow.
                    controls.OfType<CheckBox>().Single().Checked = false;
                    menu.Dispose();
                }
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
        {
            // Walks the tree depth-first. Each control comes before its own descendants, and the
            // recursion descends into every child's Controls.
            return parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(AllControls(control)));
        }
    }
}
