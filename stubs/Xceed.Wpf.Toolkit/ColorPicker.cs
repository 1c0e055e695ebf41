// Stand-in for the Extended.Wpf.Toolkit package (not served here): a colour picker that lists the
// named colours; SelectedColor holds the one picked, null until one is.
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// The Extended WPF Toolkit ColorPicker drops down palettes and a colour canvas; this stub is a
    /// plain ComboBox of the named Colors, and a bound colour outside them becomes a new item named
    /// by its text.
    /// </summary>
    public class ColorPicker : ComboBox
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(nameof(SelectedColor),
            typeof(Color?), typeof(ColorPicker), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((ColorPicker)d).ShowColor((Color?)e.NewValue)));

        public Color? SelectedColor { get => (Color?)GetValue(SelectedColorProperty); set => SetValue(SelectedColorProperty, value); }

        public ColorPicker()
        {
            foreach (PropertyInfo color in typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static))
                Items.Add(Item((Color)color.GetValue(null), color.Name));
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (SelectedItem is ComboBoxItem item)
                SelectedColor = (Color)item.Tag;
        }

        private void ShowColor(Color? color)
        {
            if (color == null)
            {
                SelectedIndex = -1;
                return;
            }
            ComboBoxItem item = Items.OfType<ComboBoxItem>().FirstOrDefault(i => (Color)i.Tag == color.Value);
            if (item == null)
                Items.Add(item = Item(color.Value, color.Value.ToString()));
            SelectedItem = item;
        }

        private static ComboBoxItem Item(Color color, string name)
        {
            StackPanel content = new StackPanel { Orientation = Orientation.Horizontal };
            content.Children.Add(new Rectangle { Width = 14, Height = 14, Margin = new Thickness(0, 0, 6, 0), Fill = new SolidColorBrush(color), Stroke = Brushes.Gray });
            content.Children.Add(new TextBlock { Text = name });
            return new ComboBoxItem { Tag = color, Content = content };
        }
    }
}
