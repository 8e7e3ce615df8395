/*
 * Menu page for help topics; each of its three button handlers navigates to a relative page URI
 * under /Pages, leaving the return trip to the phone's back stack.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace ZaldeNo.SimpleFootball.WP7
{
	public partial class HelpPage : PhoneApplicationPage
	{
		public HelpPage()
		{
			// Required to initialize variables
			InitializeComponent();
		}

		private void _formationsButton_Click(object sender, RoutedEventArgs e)
		{
			this.NavigationService.Navigate(new System.Uri("/Pages/FormationsPage.xaml", UriKind.Relative));
		}

		private void _faqButton_Click(object sender, RoutedEventArgs e)
		{
			this.NavigationService.Navigate(new System.Uri("/Pages/FaqPage.xaml", UriKind.Relative));
		}

		private void _aboutButton_Click(object sender, RoutedEventArgs e)
		{
			this.NavigationService.Navigate(new System.Uri("/Pages/AboutPage.xaml", UriKind.Relative));
		}
	}
}
