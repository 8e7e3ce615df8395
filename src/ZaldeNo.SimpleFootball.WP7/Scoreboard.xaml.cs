/*
 * Fills the scoreboard text and images from Game.Current when built and on every game-change
 * event; with no current game the display is left unchanged. A missing team falls back to the word
 * AWAY or HOME and no logo.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ZaldeNo.SimpleFootball.Engine;
using System.Windows.Media.Imaging;

namespace ZaldeNo.SimpleFootball.WP7
{
    public partial class Scoreboard : UserControl
    {
        public Scoreboard()
        {
            // Required to initialize variables
            InitializeComponent();

            ApplicationEvents.GameChanged += Current_GameChanged;
            UpdateUI();
        }

        private void Current_GameChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void UpdateUI()
        {
            if (Game.Current == null)
                return;

            // Each logo is loaded from a path built from the team name, so every team name needs a
            // matching PNG under /Images/Teams.
            _awayImage.Source = Game.Current.AwayTeam != null ? new BitmapImage(new Uri(string.Format("/Images/Teams/{0}.png", Game.Current.AwayTeam.Name), UriKind.Relative)) : null;
            // The ball marker shows beside whichever team is currently on offense.
            _awayBallRectangle.Visibility = Game.Current.OffenseTeam == Game.Current.AwayTeam ? Visibility.Visible : Visibility.Collapsed;
            _awayTeamNameTextBlock.Text = Game.Current.AwayTeam != null ? Game.Current.AwayTeam.Name : "AWAY";
            _awayTeamScoreTextBlock.Text = Game.Current.AwayTeamScore.ToString();
            _ballOnTextBlock.Text = string.Format("Ball on {0}", Game.Current.FieldPosition);
            _downTextBlock.Text = Game.Current.DownAndToGo;
            // Minutes and zero-padded seconds: 125 seconds left shows as 2:05.
            _gameClockTextBlock.Text = string.Format("{0}:{1:00}", Game.Current.SecondsLeft / 60, Game.Current.SecondsLeft % 60);
            _homeImage.Source = Game.Current.HomeTeam != null ? new BitmapImage(new Uri(string.Format("/Images/Teams/{0}.png", Game.Current.HomeTeam.Name), UriKind.Relative)) : null;
            _homeBallRectangle.Visibility = Game.Current.OffenseTeam == Game.Current.HomeTeam ? Visibility.Visible : Visibility.Collapsed;
            _homeTeamNameTextBlock.Text = Game.Current.HomeTeam != null ? Game.Current.HomeTeam.Name : "HOME";
            _homeTeamScoreTextBlock.Text = Game.Current.HomeTeamScore.ToString();
            // Once the game is over this reads FINAL instead of the quarter number.
            _quarterTextBlock.Text = Game.Current.IsOver ? "FINAL" : string.Format("Q{0}", Game.Current.Quarter);
        }
    }
}
