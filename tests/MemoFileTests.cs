/*
 * xUnit tests that drive CyrerioForm, MenuView, SaveAsPopup and the memo reader and writer as a
 * user would, then check what comes back from disk. One test saves a memo with chosen paper,
 * sticky, colour, text and two images, then reopens it from the menu view's list. Others load a
 * hand-written version-zero file, refuse an unknown version, check Save As name validation and F12
 * saving, confirm that closing the last memo ends the context and an init start reopens it, and
 * round-trip the reboot list. Private members are reached through reflection, with
 * MemoWindowTests.Invoke or GetField. Modal boxes and dialogs are answered by WinForms timers
 * ticking every 200 ms.
 */
using Cyrerio.Application;
using Cyrerio.Application.Model;
using Cyrerio.Application.Module;
using Cyrerio.Application.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;
using AppContext = Cyrerio.Application.AppContext;

namespace Cyrerio.Tests
{
    /// <summary>
    /// Save, Save As and Open through the memo files, and the list of memos the init start
    /// reopens.
    /// </summary>
    public class MemoFileTests
    {
        public MemoFileTests()
        {
            TestEnvironment.Start();
        }

        /// <summary>
        /// Unique names keep tests and repeated runs from colliding in the shared memo directory.
        /// </summary>
        private static string UniqueName() => "memo-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        [Fact]
        public void SavedMemoOpensWithItsPaperStickyThemeDateAndLayers()
        {
            string name = UniqueName();
            string path;
            Guid id;
            DateTime date;
            using (var form = new CyrerioForm())
            {
                // The paper built from 80 by 104 is expected back as P72x96mm after reopening, and
                // one ChangeSticky call as StickyType.Right.
                PaperModel.PaperSizeType(80, 104);
                form.MenuCtrl.ChangePaperType();
                form.MenuCtrl.ChangeSticky();
                form.MemoViewModel.ColorTheme = ThemeModel.ThemeType.Blue;
                form.ControlLayersView.TextLayerView.Text = "saved text";
                using (var first = MemoWindowTests.Picture(10, 10))
                using (var second = MemoWindowTests.Picture(20, 20))
                {
                    // The first image goes at (5, 6) and the second at the origin. After
                    // reopening, images[0] is expected to still be the 10 by 10 one at (5, 6), so
                    // layer order must survive the round trip.
                    form.ControlLayersView.AddImage(first, new Point(5, 6));
                    form.ControlLayersView.AddImage(second, Point.Empty);
                }

                // After SaveJson the form's MemoPath is expected to name a file whose title is
                // exactly the chosen name.
                form.MenuCtrl.SaveJson(name + CyrerioSettings.Extension);
                path = form.MemoPath;
                id = form.MemoViewModel.Id;
                date = form.MemoViewModel.Date;
                Assert.True(form.IsSaved);
                Assert.Equal(name, MemoManager.GetTitle(path));

                // Opened as a user does: from the memo list of the menu view.
                App.ApplicationContext = new AppContext(form, false);
                MenuView.Open(form);
                // Reads the private memoList field by name, so renaming that field breaks this
                // test.
                var list = (System.Windows.Forms.ListView)typeof(MenuView).GetField("memoList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MenuView.Instance);
                // Single needs exactly one list item with this title, which the unique name
                // provides.
                list.Items.Cast<System.Windows.Forms.ListViewItem>().Single(item => item.Text == name).Selected = true;
                MemoWindowTests.Invoke(MenuView.Instance, "OpenSelectedMemo");
                // Opening a memo from the list is expected to hide the menu view.
                Assert.False(MenuView.Instance.Visible);
                // A fresh menu for the next test: Mono may wait forever to map a window shown
                // again right after it was hidden.
                MenuView.Instance.Dispose();
            }

            // The first form was disposed when its using block ended. The only open CyrerioForm
            // with this path is therefore the one the menu view opened.
            using (var form = System.Windows.Forms.Application.OpenForms.OfType<CyrerioForm>().Single(open => open.MemoPath == path))
            {
                // Id and Date must come from the file and must not be regenerated on load.
                Assert.Equal(id, form.MemoViewModel.Id);
                Assert.Equal(date, form.MemoViewModel.Date);
                Assert.Equal(PaperModel.DefaultPaperType.P72x96mm, PaperModel.GetDefaultPaper(form.CurrentPaper));
                Assert.Equal(StickyModel.StickyType.Right, form.MemoViewModel.CurrentSticky);
                Assert.Equal(ThemeModel.ThemeType.Blue, form.MemoViewModel.ColorTheme);
                // TrimEnd tolerates trailing whitespace on the reloaded text.
                Assert.Equal("saved text", form.ControlLayersView.TextLayerView.Text.TrimEnd());
                Assert.NotNull(form.MemoViewModel.Thumbnail);
                var images = form.LayerViewModel.Layers.OfType<ImageLayerModel>().ToArray();
                Assert.Equal(new[] { (10, 10), (20, 20) }, images.Select(image => image.Size));
                Assert.Equal((5, 6), images[0].Location);
                // The layer list is expected to start with the template layer and end with the
                // text layer.
                Assert.IsType<TemplateLayerModel>(form.LayerViewModel.Layers.First.Value);
                Assert.IsType<TextLayerModel>(form.LayerViewModel.Layers.Last.Value);
                Assert.True(form.IsSaved);
            }
        }

        [Fact]
        public void VersionZeroMemoLoadsWithItsPaperNameAndShiftedImages()
        {
            // The same 4 by 4 picture serves as both the thumbnail and the image layer.
            string image = Convert.ToBase64String(Cyrerio.Library.ImageProcessor.ImageToByte(MemoWindowTests.Picture(4, 4)));
            string path = Path.Combine(Path.GetTempPath(), UniqueName() + CyrerioSettings.Extension);
            // A file in the older $type layout with no Version key, which the reader must take as
            // version zero.
            File.WriteAllText(path, "{\"$type\":\"Memo\",\"$values\":[" +
                "{\"$type\":\"Cyrerio.Memo.Config\",\"Paper\":\"p104x80mm\",\"Sticky\":\"Bottom\",\"Color\":\"Yellow\",\"LastDate\":\"636000000000000000\"}," +
                "{\"$type\":\"Cyrerio.Memo.Thumbnail\",\"image\":{\"$type\":\"System.Byte[]\",\"$value\":\"" + image + "\"}}," +
                "{\"$type\":\"Cyrerio.Memo.ImageLayer\",\"x\":30,\"y\":42,\"width\":50,\"height\":60,\"image\":{\"$type\":\"System.Byte[]\",\"$value\":\"" + image + "\"}}," +
                "{\"$type\":\"Cyrerio.Memo.RichTextLayer\",\"x\":0,\"y\":0,\"text\":\"old memo\",\"rtf\":null}]}");

            using (var form = new CyrerioForm(new CyrerioParameter(path)))
            {
                // The paper name "p104x80mm" is expected to map to P96x72mm.
                Assert.Equal(PaperModel.DefaultPaperType.P96x72mm, PaperModel.GetDefaultPaper(form.CurrentPaper));
                Assert.Equal(StickyModel.StickyType.Bottom, form.MemoViewModel.CurrentSticky);
                Assert.Equal(ThemeModel.ThemeType.Yellow, form.MemoViewModel.ColorTheme);
                // The LastDate ticks become the memo's Date unchanged.
                Assert.Equal(new DateTime(636000000000000000), form.MemoViewModel.Date);
                Assert.NotNull(form.MemoViewModel.Thumbnail);
                var layer = Assert.Single(form.LayerViewModel.Layers.OfType<ImageLayerModel>());
                // The stored x 30 and y 42 are each shifted by 12, giving (18, 30), while the size
                // of 50 by 60 is kept.
                Assert.Equal((18, 30), layer.Location);
                Assert.Equal((50, 60), layer.Size);
                Assert.Equal("old memo", form.ControlLayersView.TextLayerView.Text);
            }
        }

        [Fact]
        public void MemoOfAnUnknownVersionIsRefused()
        {
            string path = Path.Combine(Path.GetTempPath(), UniqueName() + CyrerioSettings.Extension);
            File.WriteAllText(path, "{\"Version\":2}");
            var memo = new MemoViewModel();
            var layers = new LayerViewModel();
            // A Version of 2 is expected to make the MemoReader constructor throw
            // NotImplementedException.
            Assert.Throws<NotImplementedException>(() => new MemoReader(path, ref memo, ref layers));
        }

        [Fact]
        public void SaveAsRefusesForbiddenCharactersAndDuplicatesAndAddsTheExtension()
        {
            string name = UniqueName();
            // An existing file with this name makes the first attempt a duplicate.
            File.WriteAllText(Path.Combine(CyrerioSettings.MemoDirectory, name + CyrerioSettings.Extension), "{}");
            using (var popup = new SaveAsPopup())
            using (var dismiss = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // Each refused name shows a message box; this closes it as a user would.
                dismiss.Tick += (sender, e) =>
                {
                    // Boxes are found by their type name. ToArray copies the list first, because
                    // closing a form changes OpenForms during the loop.
                    foreach (var box in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(form => form.GetType().Name.Contains("MessageBox")).ToArray())
                        box.Close();
                };
                dismiss.Start();
                popup.Show();
                popup.FileName = name;
                MemoWindowTests.Invoke(popup, "ValidationAndClose");
                Assert.True(popup.Visible);
                // A refused name still gets the extension appended to the box.
                Assert.Equal(name + CyrerioSettings.Extension, popup.FileName);

                // A slash and a pipe are each refused.
                popup.FileName = "a/b";
                MemoWindowTests.Invoke(popup, "ValidationAndClose");
                Assert.True(popup.Visible);

                popup.FileName = "a|b";
                MemoWindowTests.Invoke(popup, "ValidationAndClose");
                Assert.True(popup.Visible);

                // Enter in a box the user cleared keeps the dialog open, as the disabled OK does.
                popup.FileName = name + "-new";
                // Remove empties the box, so the following Enter has no name to accept.
                MemoWindowTests.Invoke(popup, "Button_Remove_Click", popup, EventArgs.Empty);
                MemoWindowTests.Invoke(popup, "TextBox_FileName_KeyDown", popup, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Enter));
                Assert.True(popup.Visible);

                popup.FileName = name + "-new";
                MemoWindowTests.Invoke(popup, "ValidationAndClose");
                // A new valid name hides the popup and gains the extension.
                Assert.False(popup.Visible);
                Assert.Equal(name + "-new" + CyrerioSettings.Extension, popup.FileName);
            }
        }

        [Fact]
        public void EnterInTheSaveAsOfANewMemoSavesUnderItsTitleAndANewNameRetitlesIt()
        {
            string untitled = Path.Combine(CyrerioSettings.MemoDirectory, CyrerioSettings.Untitled + CyrerioSettings.Extension);
            // Deleting the file first means File.Exists can only pass if this save wrote it.
            File.Delete(untitled);
            string newName = null;
            using (var form = new CyrerioForm())
            using (var enter = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // Presses Enter in the open dialog, after typing newName when one is set.
                enter.Tick += (sender, e) =>
                {
                    // ToArray copies the list, because Enter may close the popup while OpenForms
                    // is being enumerated.
                    foreach (var popup in System.Windows.Forms.Application.OpenForms.OfType<SaveAsPopup>().ToArray())
                    {
                        if (newName != null)
                            popup.FileName = newName;
                        MemoWindowTests.Invoke(popup, "TextBox_FileName_KeyDown", popup, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Enter));
                    }
                };
                enter.Start();
                // F12 opens Save As. On the first press newName is null, so Enter accepts the
                // default title and the memo is saved as the untitled file.
                form.ControlKeyDown(form, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.F12));
                Assert.True(File.Exists(untitled));

                newName = UniqueName();
                // This time the timer types the unique name first, so the form's title and
                // MemoPath are expected to move to it.
                form.ControlKeyDown(form, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.F12));
                Assert.Equal(newName, form.Text);
                Assert.Equal(Path.Combine(CyrerioSettings.MemoDirectory, newName + CyrerioSettings.Extension), form.MemoPath);
            }
        }

        [Fact]
        public void ClosingTheLastMemoEndsTheProgramAndTheInitStartReopensIt()
        {
            string name = UniqueName();
            // The position (40, 50) is expected back on the memo that the init start reopens.
            var form = new CyrerioForm(new CyrerioParameter(new Point(40, 50), new MemoViewModel(), null));
            // Saved first so that the memo has a file path when it closes.
            form.MenuCtrl.SaveJson(name + CyrerioSettings.Extension);
            var context = new AppContext(form, false);
            bool ended = false;
            context.ThreadExit += (sender, e) => ended = true;

            // The form is the context's only memo, so closing it is expected to raise ThreadExit.
            form.Close();

            Assert.True(ended);
            // true marks an init start, which is expected to reopen the saved memo at its old
            // location.
            var reopened = new AppContext(new CyrerioForm(), true);
            try
            {
                var memo = System.Windows.Forms.Application.OpenForms.OfType<CyrerioForm>().Single(open => open.MemoPath == form.MemoPath);
                Assert.Equal(name, MemoManager.GetTitle(memo.MemoPath));
                Assert.Equal(new Point(40, 50), memo.Location);
            }
            finally
            {
                // Ends the reopened context so that its forms do not stay open into later tests.
                reopened.EndProcess();
            }
        }

        [Fact]
        public void RebootListRoundTripsAndRefusesTwoMemosWithOneTitle()
        {
            string path = Path.Combine(Path.GetTempPath(), UniqueName() + ".json");
            // Entries are keyed by title. The numbers are the X and Y that are read back below.
            new RebootWriter(path).Write(new Dictionary<string, RebootManager.MemoData>
            {
                { "a", new RebootManager.MemoData("/memos", "a", 1, 2) },
                { "b", new RebootManager.MemoData("/other", "b", 3, 4) },
            });
            var read = new RebootReader(path).Read();
            // Reading is expected to keep the written order of entries.
            Assert.Equal(new[] { "/memos", "/other" }, read.Values.Select(memo => memo.Directory));
            Assert.Equal((3, 4), (read["b"].X, read["b"].Y));

            // Two entries share the title "a", which the title-keyed result cannot hold, so
            // reading is expected to throw ArgumentException.
            File.WriteAllText(path, JsonConvert.SerializeObject(new[] { new { Directory = "/x", Title = "a" }, new { Directory = "/y", Title = "a" } }));
            Assert.Throws<ArgumentException>(() => new RebootReader(path).Read());
        }
    }
}
