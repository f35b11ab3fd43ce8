/*
 * Holds the text layer's plain text and RTF together with line-spacing settings and the remembered
 * height and spacing of the selected text; its properties are plain stored values.
 */
using Cyrerio.Application.ViewModel;

namespace Cyrerio.Application.Model
{
    public class TextLayerModel : LayerModel
    {
        public string Text;
        public string Rtf;

        private byte rule;
        private int value;

        private int selectionText_Height;
        private int selectionText_Spacing;
        /// <summary>
        /// Spacing is allowed by default until a caller sets CanSpaced to false.
        /// </summary>
        private bool canSpaced = true;

        public TextLayerModel(LayerViewModel layerViewModel, (int X, int Y) location, string text, string rtf) : base(layerViewModel, location)
        {
            Text = text;
            Rtf = rtf;
        }

        public byte SpacingRules
        {
            get { return rule; }
            set { rule = value; }
        }

        public int SpacingValues
        {
            get { return this.value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Sets rule and value together; LayerViewModel.SettingSpacing calls this before raising
        /// SpacingChanged, so handlers see both values already updated.
        /// </summary>
        public void SetSpacing(byte rule, int value)
        {
            SpacingRules = rule;
            SpacingValues = value;
        }

        /// <summary>
        /// 사용자가 블럭밴 글자의 높이와 line spacing값을 기억하여 적용시키기 위함
        /// </summary>
        public int SelectionText_Height
        {
            get { return selectionText_Height; }
            set { selectionText_Height = value; }
        }

        public int SelectionText_Spacing
        {
            get { return selectionText_Spacing; }
            set { selectionText_Spacing = value; }
        }

        public bool CanSpaced
        {
            get { return canSpaced; }
            set { canSpaced = value; }
        }
    }
}
