using System.Windows;
using Microsoft.Phone.Controls;

namespace ZaldeNo.SimpleFootball.WP7
{
    public partial class App : Application
    {
        /// <summary>
        /// The frame is the root visual; the phone navigates it to the manifest's DefaultTask,
        /// MainPage.xaml.
        /// </summary>
        public App()
        {
            this.InitializeComponent();
            this.RootVisual = new PhoneApplicationFrame();
        }
    }
}
