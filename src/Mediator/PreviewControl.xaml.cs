/*
 * Loads one image file into a WPF Image that is stretched uniformly inside a StackPanel. Preview
 * creates one for the screenshot with an absolute path and one for the lookup image with a
 * relative path, and hides or shows the Image through these methods.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using Timer = System.Windows.Forms.Timer;

namespace Mediator
{
    public partial class PreviewControl : System.Windows.Controls.UserControl
    {
        private int countDown;
        private Timer t1 = new Timer();

        private System.Windows.Controls.Image image = new System.Windows.Controls.Image();

        public void startCountDown()
        {
            image.Visibility = Visibility.Hidden;
        }

        public void updateVisibility()
        {
            // Leaves the image Visible whatever its state was before, which undoes startCountDown.
            image.Visibility = Visibility.Hidden;
            image.Visibility = Visibility.Visible;
        }

        public PreviewControl(string source, int uriKind)
        {
            InitializeComponent();

            // If the load throws, the Image is never added, so the control stays empty.
            try
            {
                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.UriSource = new Uri(source, (uriKind == 0 ? UriKind.Absolute : UriKind.Relative));
                // OnLoad reads the whole file when EndInit runs, so the file is not held open and
                // later changes to it show only in a new instance.
                bi.CacheOption = BitmapCacheOption.OnLoad;
                bi.EndInit();
                image.Source = bi;
                image.Stretch = Stretch.Uniform;
                sp.Children.Add(image);
            }
            catch { }
        }
    }
}
