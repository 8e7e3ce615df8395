/*
 * Drives the main game screen: a start menu, a status line, and a play button that opens the
 * offensive or defensive play picker depending on which side the home team is on. After the human
 * picks, the computer's play is chosen and Game.Current.RunPlay runs, and its returned text is
 * shown in _playTextBlock. The back key closes open pickers before reopening the menu.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;

using ZaldeNo.SimpleFootball.Engine;

namespace ZaldeNo.SimpleFootball.WP7
{
    public partial class MainPage
    {
        public MainPage()
        {
            this.InitializeComponent();
            ApplicationEvents.GameChanged += new EventHandler(Current_GameChanged);
            UpdateUI();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // With no game yet, the menu is forced open and Resume is hidden. With a game in
            // progress, the menu starts collapsed and Resume is offered.
            _menuPanel.Visibility = Game.Current == null ? Visibility.Visible : Visibility.Collapsed;
            _resumeButton.Visibility = Game.Current == null ? Visibility.Collapsed : Visibility.Visible;
        }

        private void Current_GameChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void UpdateUI()
        {
            if (Game.Current == null) return;
            // A finished game shows the post-game text and hides the play button. Otherwise the
            // label reads OFFENSE when the home team has the ball, else DEFENSE.
            _statusTextBlock.Text = Game.Current.IsOver ? "POST-GAME INTERVIEW" : Game.Current.OffenseTeam == Game.Current.HomeTeam ? "OFFENSE" : "DEFENSE";
            _selectPlayButton.Visibility = Game.Current.IsOver ? Visibility.Collapsed : Visibility.Visible;
        }

        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            base.OnBackKeyPress(e);
            // The back key keeps its default behaviour only while the menu is showing. Otherwise
            // it is cancelled and closes the offense picker first, then the defense picker, and
            // only then reopens the menu.
            if (_menuPanel.Visibility == Visibility.Visible) return;
            e.Cancel = true;
            if (_offensePanel.Visibility == Visibility.Visible)
            {
                _offensePanel.Visibility = Visibility.Collapsed;
            }
            else if (_defensePanel.Visibility == Visibility.Visible)
            {
                _defensePanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                _menuPanel.Visibility = Visibility.Visible;
            }
        }

        private void _selectPlayButton_Click(object sender, RoutedEventArgs e)
        {
            // In trial mode, once SecondsLeft drops below 600, the button only offers the purchase
            // prompt. OK opens the marketplace detail page; Cancel leaves everything as it is.
            if (PhoneUtilities.InTrialMode && Game.Current.SecondsLeft < 600)
            {
                if (MessageBox.Show("You may only play 5 minutes of the first quarter in Trial mode. Please click OK to see purchase options or Cancel to continue.", "Trial Mode", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    MarketplaceDetailTask marketplaceDetailTask = new MarketplaceDetailTask();
                    marketplaceDetailTask.Show();
                }
            }
            else if (Game.Current.HomeTeam == Game.Current.OffenseTeam)
            {
                _offensePanel.Visibility = Visibility.Visible;
            }
            else
            {
                // The computer's offensive play is picked before the defense picker opens, so its
                // formation can be shown in the panel's status line.
                Game.Current.SelectAIOffense();
                _defensePanel.OffensivePlay = Game.Current.PendingOffensivePlay;
                _defensePanel.Visibility = Visibility.Visible;
            }
        }

        private void _offensePanel_OffensivePlaySelected(object sender, EventArgs<OffensivePlay> e)
        {
            _offensePanel.Visibility = Visibility.Collapsed;
            // The human's play is stored as pending before SelectAIDefense and RunPlay are called.
            Game.Current.PendingOffensivePlay = e.Data;
            Game.Current.SelectAIDefense();
            _playTextBlock.Text = Game.Current.RunPlay();
        }

        private void _defensePanel_DefensivePlaySelected(object sender, EventArgs<DefensivePlay> e)
        {
            _defensePanel.Visibility = Visibility.Collapsed;
            Game.Current.PendingDefensivePlay = e.Data;
            _playTextBlock.Text = Game.Current.RunPlay();
        }

        private void _newGameButton_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Pages/NewGamePage.xaml", UriKind.Relative));
        }

        private void _resumeButton_Click(object sender, RoutedEventArgs e)
        {
            _menuPanel.Visibility = Visibility.Collapsed;
        }

        private void _helpButton_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Pages/HelpPage.xaml", UriKind.Relative));
        }
    }
}
