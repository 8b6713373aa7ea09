/*
 * A window whose constructor loads its XAML-defined content and whose click handler closes the
 * window.
 */
using System.Windows;

namespace WpfApplication2
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        public Window1()
        {
            // Must run first, since it builds the markup's elements and connects its handlers.
            InitializeComponent();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
