/*
 * A button that carries an image and a text as dependency properties, so a style or template can
 * bind to them. Click handling and commands come from ButtonBase.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace ObmeLix.UI.CentralManager.Controls
{
    public class ExplorerBarItemButton : ButtonBase
    {
        /// <summary>
        /// No default is registered, so the image is null until it is set.
        /// </summary>
        public static readonly DependencyProperty ItemImageProperty = DependencyProperty.Register("ItemImage", typeof(ImageSource), typeof(ExplorerBarItemButton));
        public ImageSource ItemImage
        {
            get
            {
                return (ImageSource)GetValue(ItemImageProperty);
            }
            set
            {
                SetValue(ItemImageProperty, value);
            }
        }

        /// <summary>
        /// The default is an empty string, so bindings to the text see null only if null is
        /// assigned explicitly.
        /// </summary>
        public static readonly DependencyProperty ItemTextProperty = DependencyProperty.Register("ItemText", typeof(string), typeof(ExplorerBarItemButton), new PropertyMetadata(string.Empty));
        public string ItemText
        {
            get
            {
                return (string)GetValue(ItemTextProperty);
            }
            set
            {
                SetValue(ItemTextProperty, value);
            }
        }
    }
}
