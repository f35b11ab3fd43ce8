using Cyrerio.Application.Module;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Cyrerio.Application
{
    /// <summary>
    /// Keeps every open memo window; the program ends when the last one closes.
    /// </summary>
    public class AppContext : ApplicationContext
    {
        private readonly List<CyrerioForm> forms = new List<CyrerioForm>();
        private bool isEnding;

        /// <summary>
        /// With withInit (the start at logon) the memos open at the last exit come back at their
        /// places; the given memo shows when there are none.
        /// </summary>
        public AppContext(CyrerioForm form, bool withInit)
        {
            if (withInit)
            {
                foreach (var memoData in RebootManager.Read().Where(memoData => File.Exists(memoData.MemoPath)))
                {
                    Show(new CyrerioForm(new CyrerioParameter(new System.Drawing.Point(memoData.X, memoData.Y), memoData.MemoPath)));
                }
            }

            if (forms.Count == 0)
            {
                Show(form);
            }
            else
            {
                form.Dispose();
            }
        }

        public CyrerioForm Show(CyrerioForm form)
        {
            forms.Add(form);
            form.FormClosing += (sender, e) =>
            {
                // The memos open when the program ends are the ones the next init start reopens.
                if (!e.Cancel && !isEnding && forms.Count == 1)
                {
                    RebootManager.Write(forms);
                }
            };
            form.FormClosed += (sender, e) =>
            {
                forms.Remove(form);
                if (forms.Count == 0)
                {
                    ExitThread();
                }
            };
            form.Show();
            return form;
        }

        /// <summary>
        /// A new memo from the default template, placed after the given one.
        /// </summary>
        public CyrerioForm OpenNew(CyrerioForm previous)
        {
            var (memo, template) = MemoManager.LoadTemplate();
            var location = CyrerioParameter.GetNextLocation(Screen.FromControl(previous), memo.CurrentPaper, previous.Location);
            return Show(new CyrerioForm(new CyrerioParameter(location, memo, template)));
        }

        /// <summary>
        /// Shows a memo file next to the given memo.
        /// </summary>
        public CyrerioForm OpenMemo(string memoPath, CyrerioForm previous)
        {
            var location = previous == null || previous.IsDisposed ? new CyrerioParameter(memoPath).Location : CyrerioParameter.GetNextLocation(Screen.FromControl(previous), previous.CurrentPaper, previous.Location);
            return Show(new CyrerioForm(new CyrerioParameter(location, memoPath)));
        }

        /// <summary>
        /// Closes every memo and ends the program.
        /// </summary>
        public void EndProcess()
        {
            isEnding = true;
            RebootManager.Write(forms);
            foreach (var form in forms.ToArray())
            {
                form.Close();
            }
            ExitThread();
        }
    }
}
