/*
 * Builds one reusable popup: a fading, transparent popup holding a bordered dark blue box with
 * white text. Open replaces the text and shows the popup under a given element, or at the mouse
 * when no element is given. Clicking the popup closes it, and because StaysOpen is false, clicking
 * outside it also closes it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;

namespace RENBEVIO
{
    internal class PopupController
    {
        public Popup Popup { get; }

        public TextBlock TextBlock { get; }

        public Border Border { get; }

        public PopupController()
        {
            Popup = new Popup
            {
                IsOpen = false,
                StaysOpen = false,
                AllowsTransparency = true,
                PopupAnimation = PopupAnimation.Fade,
                Focusable = true
            };
            Border = new Border
            {
                Background = Brushes.DarkBlue,
                BorderBrush = Brushes.AliceBlue,
                BorderThickness = new Thickness(1d),
                Padding = new Thickness(4d)
            };
            TextBlock = new TextBlock
            {
                Foreground = Brushes.White
            };
            Popup.Child = Border;
            Border.Child = TextBlock;
            Popup.MouseDown += (sender, args) => Popup.IsOpen = false;
        }

        /// <summary>
        /// The title is bold, and a line break is added only when both title and text are present.
        /// When both are blank or null, an empty box still opens.
        /// </summary>
        public void Open(string title, string text, UIElement target = null)
        {
            // Closing first means an already open popup is reopened with the new content and
            // placement.
            Popup.IsOpen = false;
            TextBlock.Inlines.Clear();
            if (!string.IsNullOrWhiteSpace(title))
            {
                TextBlock.Inlines.Add(new Bold(new Run(title)));
            }
            if (!string.IsNullOrWhiteSpace(text))
            {
                if (TextBlock.Inlines.Count > 0)
                {
                    TextBlock.Inlines.Add(new LineBreak());
                }
                TextBlock.Inlines.Add(new Run(text));
            }
            Popup.PlacementTarget = target;
            Popup.Placement = target == null ? PlacementMode.Mouse : PlacementMode.Bottom;
            Popup.IsOpen = true;
        }
    }
}
