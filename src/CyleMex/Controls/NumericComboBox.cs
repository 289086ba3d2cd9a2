/*
 * Editable ComboBox that rejects typed input unless the resulting text is a signed decimal with at
 * most 15 fractional digits. It also pushes its Text binding to the source when Enter is pressed.
 */
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Input;

namespace CyleMex.Controls
{
    public class NumericComboBox : ComboBox
    {
        private TextBox editableTextBox;

        public NumericComboBox()
        {

        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Writes Text to the bound source at once, whatever the binding's update trigger.
            if (e.Key == Key.Return)
            {
                var exp = GetBindingExpression(TextProperty);
                if (exp != null)
                {
                    exp.UpdateSource();
                }
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            editableTextBox = GetTemplateChild("PART_EditableTextBox") as TextBox;
            // Only an editable template has PART_EditableTextBox; without it there is no text to check.
            if (editableTextBox != null)
            {
                editableTextBox.PreviewTextInput += new TextCompositionEventHandler(OnTextBoxPreviewTextInput);
            }
        }

        private void OnTextBoxPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Builds the text as it would look after the insert, the typed text replacing the
            // selected text.
            string text = tb.Text.Substring(0, tb.SelectionStart) + e.Text + tb.Text.Substring(tb.SelectionStart + tb.SelectionLength);
            // text already includes e.Text, so it is only empty when both the box and the input
            // are empty.
            if (string.IsNullOrEmpty(text))
            {
                tb.Text = "0";
                return;
            }
            // Handled set to true cancels the typed input.
            e.Handled = !IsDec(text, 15);
        }

        private bool IsDec(string text, int dec)
        {
            // A lone sign is accepted so a number can be typed starting with "-" or "+".
            if (text == "-" || text == "+")
            {
                return true;
            }
            string pattern;
            if (dec == 0)
            {
                pattern = @"\A[-+]?\d+\z";
            }
            else
            {
                // With dec 15, "-12.5" and "3." pass, while ".5" fails because at least one digit
                // must come before the point.
                pattern = @"\A[-+]?\d+\.?\d{0," + dec.ToString() + @"}\z";
            }
            return Regex.Match(text, pattern).Success;
        }
    }
}
