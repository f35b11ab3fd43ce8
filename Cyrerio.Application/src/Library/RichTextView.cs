using System.Windows.Forms;

namespace Cyrerio.Library
{
    /// <summary>
    /// The rich text box the text layer is built on.
    /// </summary>
    public class RichTextView : RichTextBox
    {
    }
}
