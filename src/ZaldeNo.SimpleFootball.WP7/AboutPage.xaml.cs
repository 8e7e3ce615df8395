/*
 * Code-behind for a page with no logic of its own; its constructor only loads the layout declared
 * in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace ZaldeNo.SimpleFootball.WP7
{
	public partial class AboutPage : PhoneApplicationPage
	{
		public AboutPage()
		{
			// Required to initialize variables
			InitializeComponent();
		}
	}
}
