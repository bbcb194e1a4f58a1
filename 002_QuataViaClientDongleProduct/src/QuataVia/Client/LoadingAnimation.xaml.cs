/*
 * Code-behind for a loading indicator control whose bindable Text property shows "Loading" until a
 * caller or binding sets another value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace QuataVia.Client
{
    /// <summary>
    /// Interaktionslogik für LoadingAnimation.xaml
    /// </summary>
    public partial class LoadingAnimation : UserControl
    {
        /// <summary>
        /// A dependency property, so XAML can bind, style or animate the text.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text",
            typeof(string),
            typeof(LoadingAnimation), new PropertyMetadata("Loading"));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public LoadingAnimation()
        {
            InitializeComponent();
        }
    }
}
