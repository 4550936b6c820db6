/*
 * Attached string property for windows: setting it loads the icon at that path from the
 * application's pack resources and assigns it to the Window. GetIcon and SetIcon are the accessors
 * that XAML uses for the attached property.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace IconText
{
    /// <summary>
    /// WindowIcon.Icon="/Images/x.ico" sets the window's icon from that resource of the application.
    /// </summary>
    public static class WindowIcon
    {
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.RegisterAttached("Icon", typeof(string), typeof(WindowIcon), new PropertyMetadata(null, OnIconChanged));

        public static string GetIcon(DependencyObject obj)
        {
            return (string)obj.GetValue(IconProperty);
        }

        public static void SetIcon(DependencyObject obj, string value)
        {
            obj.SetValue(IconProperty, value);
        }

        private static void OnIconChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            Window window = obj as Window;
            if (window != null && e.NewValue != null)
            {
                window.Icon = BitmapFrame.Create(new Uri("pack://application:,,," + e.NewValue));
            }
        }
    }
}
