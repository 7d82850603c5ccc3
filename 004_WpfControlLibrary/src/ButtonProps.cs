/*
 * Registers four attached dependency properties that any UIElement can carry: three ImageSource
 * values that default to null and one Brush that defaults to blue. Each property has a static Set
 * and Get pair that calls SetValue or GetValue on the element, which is how XAML reads and writes
 * attached properties. No change callback is registered, so storing a value does nothing more by
 * itself.
 */
using System.Windows;
using System.Windows.Media;

namespace WpfControlLibrary
{
    public static class ButtonProps
    {
        /// <summary>
        /// The registered name must match the suffix of the Get and Set methods, or XAML cannot
        /// find the accessors.
        /// </summary>
        public static readonly DependencyProperty HoverImageProperty =
      DependencyProperty.RegisterAttached("HoverImage", typeof(ImageSource), typeof(ButtonProps), new PropertyMetadata(null));

        public static void SetHoverImage(UIElement element, ImageSource value)
        {
            element.SetValue(HoverImageProperty, value);
        }

        public static ImageSource GetHoverImage(UIElement element)
        {
            // GetValue returns object, and the cast holds because the property only accepts
            // ImageSource; an unset element returns null.
            return (ImageSource)element.GetValue(HoverImageProperty);
        }

        public static readonly DependencyProperty CheckedImageProperty =
    DependencyProperty.RegisterAttached("CheckedImage", typeof(ImageSource), typeof(ButtonProps), new PropertyMetadata(null));

        public static void SetCheckedImage(UIElement element, ImageSource value)
        {
            element.SetValue(CheckedImageProperty, value);
        }

        public static ImageSource GetCheckedImage(UIElement element)
        {
            return (ImageSource)element.GetValue(CheckedImageProperty);
        }

        public static readonly DependencyProperty CheckedHoverImageProperty =
    DependencyProperty.RegisterAttached("CheckedHoverImage", typeof(ImageSource), typeof(ButtonProps), new PropertyMetadata(null));

        public static void SetCheckedHoverImage(UIElement element, ImageSource value)
        {
            element.SetValue(CheckedHoverImageProperty, value);
        }

        public static ImageSource GetCheckedHoverImage(UIElement element)
        {
            return (ImageSource)element.GetValue(CheckedHoverImageProperty);
        }

        /// <summary>
        /// Every element without its own value reads the same frozen Brushes.Blue instance.
        /// </summary>
        public static readonly DependencyProperty CheckedColorProperty =
    DependencyProperty.RegisterAttached("CheckedColor", typeof(Brush), typeof(ButtonProps), new PropertyMetadata(Brushes.Blue));

        public static void SetCheckedColor(UIElement element, Brush value)
        {
            element.SetValue(CheckedColorProperty, value);
        }

        public static Brush GetCheckedColor(UIElement element)
        {
            return (Brush)element.GetValue(CheckedColorProperty);
        }
    }
}
