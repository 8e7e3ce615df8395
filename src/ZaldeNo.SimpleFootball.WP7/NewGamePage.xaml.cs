/*
 * Sets up a new game on one page by showing one of three panels in turn: playbook options, then
 * home team, then away team. The playbook choice and home team wait in fields until the away team
 * is picked, when the game is reset and the page navigates back. In trial mode only one choice is
 * accepted at each step. The back key steps back one panel and leaves the page only from the
 * options panel.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;
using ZaldeNo.SimpleFootball.Engine;

namespace ZaldeNo.SimpleFootball.WP7
{
	public partial class NewGamePage : PhoneApplicationPage
	{
		/// <summary>
		/// Set by whichever playbook button was pressed on the options panel; read only when the
		/// game is reset.
		/// </summary>
		private bool _useLimitedPlaybook;
		/// <summary>
		/// Home team chosen on the second panel, kept until the away choice completes setup.
		/// </summary>
		private Team _homeTeam;

		public NewGamePage()
		{
			// Required to initialize variables
			InitializeComponent();
		}

		protected override void OnBackKeyPress(CancelEventArgs e)
		{
			base.OnBackKeyPress(e);

			// If we're on the options panel, let the default back page happen
			if (_optionsPanel.Visibility == Visibility.Visible)
				return;

			// If we're on the home team panel, go back to the options panel
			if (_homeTeamPanel.Visibility == Visibility.Visible)
			{
				_homeTeamPanel.Visibility = Visibility.Collapsed;
				_optionsPanel.Visibility = Visibility.Visible;
			}
			// If we're on the away team panel, go back to the home team panel
			else if (_awayTeamPanel.Visibility == Visibility.Visible)
			{
				_awayTeamPanel.Visibility = Visibility.Collapsed;
				_homeTeamPanel.Visibility = Visibility.Visible;
			}

			// Don't allow the back button to fully back through the page
			e.Cancel = true;
		}

		private void _homeTeamPanel_TeamSelected(object sender, EventArgs<Team> e)
		{
			if (PhoneUtilities.InTrialMode)
			{
				if (e.Data.Name != "Gladiators")
				{
					if (MessageBox.Show(
						"You may only play as the Gladiators in Trial mode. Please click OK to see purchase options or Cancel to continue.",
						"Trial Mode",
						MessageBoxButton.OKCancel) == MessageBoxResult.OK)
					{
						new MarketplaceDetailTask().Show();
					}

					// Returning keeps the same panel visible so the player can choose again,
					// whichever button closed the message.
					return;
				}
			}

			_homeTeam = e.Data;
			// The away list is filtered by name so the home team cannot also be picked as its own
			// opponent.
			_awayTeamPanel.Teams = Game.Teams.Where(item => item.Name != e.Data.Name).ToList();
			_homeTeamPanel.Visibility = Visibility.Collapsed;
			_awayTeamPanel.Visibility = Visibility.Visible;
		}

		private void _awayTeamPanel_TeamSelected(object sender, EventArgs<Team> e)
		{
			if (PhoneUtilities.InTrialMode)
			{
				if (e.Data.Name != "Clowns")
				{
					if (MessageBox.Show(
						"You may only play against the Clowns in Trial mode. Please click OK to see purchase options or Cancel to continue.",
						"Trial Mode",
						MessageBoxButton.OKCancel) == MessageBoxResult.OK)
					{
						new MarketplaceDetailTask().Show();
					}

					return;
				}
			}

			// Starts the game with the chosen away team, the stored home team and the playbook
			// choice, then returns to the previous page.
			Game.Reset(e.Data, _homeTeam, _useLimitedPlaybook);
			this.NavigationService.GoBack();
		}

		private void _limitedPlaybookButton_Click(object sender, RoutedEventArgs e)
		{
			_useLimitedPlaybook = true;
			_optionsPanel.Visibility = Visibility.Collapsed;
			_homeTeamPanel.Visibility = Visibility.Visible;
		}

		private void _fullPlaybookButton_Click(object sender, RoutedEventArgs e)
		{
			if (PhoneUtilities.InTrialMode)
			{
				if (MessageBox.Show(
					"You may only use the Limited Playbook in Trial mode. Please click OK to see purchase options or Cancel to continue.",
					"Trial Mode",
					MessageBoxButton.OKCancel) == MessageBoxResult.OK)
				{
					new MarketplaceDetailTask().Show();
				}

				return;
			}

			_useLimitedPlaybook = false;
			_optionsPanel.Visibility = Visibility.Collapsed;
			_homeTeamPanel.Visibility = Visibility.Visible;
		}
	}
}
