// Stand-in for WPF's PresentationFramework (System.Windows): the message box the project's code
// shows, handed on to the Windows Forms message box; the value converter interfaces and the
// template selector that 020_JTWPFControls' converters implement.
namespace System.Windows
{
    /// <summary>The button the user closed a message box with (same values as Windows Forms' DialogResult).</summary>
    public enum MessageBoxResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7
    }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            return (MessageBoxResult)System.Windows.Forms.MessageBox.Show(messageBoxText);
        }
    }
}

namespace System.Windows
{
    /// <summary>A cell or item template; the project's code only hands templates on.</summary>
    public class DataTemplate
    {
    }
}

namespace System.Windows.Controls
{
    /// <summary>Picks the template for an item; without an override there is none.</summary>
    public class DataTemplateSelector
    {
        public virtual DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return null;
        }
    }
}

namespace System.Windows.Data
{
    /// <summary>Turns a bound value into the value shown, and back.</summary>
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture);
    }

    /// <summary>Turns several bound values into the value shown, and back.</summary>
    public interface IMultiValueConverter
    {
        object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture);
        object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture);
    }
}
