/*
 * Draws the current game on a 120-yard strip: the ball marker, a first-down band, a band for yards
 * gained on this drive, team-coloured end zones and team names. All drawing happens in UpdateUI,
 * which reads Game.Current and the control's actual size, so it reruns on each game change and
 * each resize. The away offense moves left to right and the home offense right to left, so the two
 * branches mirror each other.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ZaldeNo.SimpleFootball.Engine;

namespace ZaldeNo.SimpleFootball.WP7
{
	public partial class Field : UserControl
	{
		public Field()
		{
			// Required to initialize variables
			InitializeComponent();

			ApplicationEvents.GameChanged += new System.EventHandler(Current_GameChanged);
			UpdateUI();
		}

		private void Current_GameChanged(object sender, EventArgs e)
		{
			UpdateUI();
		}

		private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			UpdateUI();
		}

		private void UpdateUI()
		{
			if (Game.Current == null)
				return;

			// The field is 120 yards long, 100 total plus 2 10-yard end zones
			int adjustedYardLine = Game.Current.OffenseTeam == Game.Current.AwayTeam ? Game.Current.YardLine : 100 - Game.Current.YardLine;
			// Yards gained since the drive began, clamped at zero so a drive that lost ground
			// gives a zero-width band rather than a negative width.
			int drivenYards = Math.Max(0, Game.Current.YardLine - Game.Current.DriveBeganYardLine);
			double fieldPixelsPerYard = this.ActualWidth / 120.0;

			Canvas.SetLeft(_fieldPositionPanel, 10 * fieldPixelsPerYard + adjustedYardLine * fieldPixelsPerYard - _fieldPositionPanel.ActualWidth / 2);
			Canvas.SetTop(_fieldPositionPanel, (this.ActualHeight - _fieldPositionPanel.ActualHeight) / 2);

			if (Game.Current.OffenseTeam == Game.Current.AwayTeam)
			{
				_firstDownPanel.Height = this.ActualHeight;
				_firstDownPanel.Width = fieldPixelsPerYard * Game.Current.YardsToGo;
				Canvas.SetLeft(_firstDownPanel, 10 * fieldPixelsPerYard + adjustedYardLine * fieldPixelsPerYard);

				_drivePanel.Height = this.ActualHeight;
				_drivePanel.Width = fieldPixelsPerYard * drivenYards;
				Canvas.SetLeft(_drivePanel, 10 * fieldPixelsPerYard + (adjustedYardLine - drivenYards) * fieldPixelsPerYard);
			}
			else
			{
				_firstDownPanel.Height = this.ActualHeight;
				_firstDownPanel.Width = fieldPixelsPerYard * Game.Current.YardsToGo;
				// The home offense heads toward smaller pixel positions, so its first-down band
				// ends at the ball and starts YardsToGo yards to the left, while its drive band
				// starts at the ball and reaches right.
				Canvas.SetLeft(_firstDownPanel, 10 * fieldPixelsPerYard + (adjustedYardLine - Game.Current.YardsToGo) * fieldPixelsPerYard);

				_drivePanel.Height = this.ActualHeight;
				_drivePanel.Width = fieldPixelsPerYard * drivenYards;
				Canvas.SetLeft(_drivePanel, 10 * fieldPixelsPerYard + adjustedYardLine * fieldPixelsPerYard);
			}

			_awayEndZoneRectangle.Fill = Game.Current.AwayTeam != null ? Game.Current.AwayTeam.TeamBrush : null;
			_homeEndZoneRectangle.Fill = Game.Current.HomeTeam != null ? Game.Current.HomeTeam.TeamBrush : null;

			_awayTextBlock.Text = Game.Current.AwayTeam != null ? Game.Current.AwayTeam.Name.ToUpper() : "AWAY";
			_homeTextBlock.Text = Game.Current.HomeTeam != null ? Game.Current.HomeTeam.Name.ToUpper() : "HOME";

			Canvas.SetLeft(_awayTextBlock, -_awayEndZoneRectangle.ActualHeight + (_awayEndZoneRectangle.ActualHeight - _awayTextBlock.ActualWidth) / 2);
			Canvas.SetLeft(_homeTextBlock, (_homeEndZoneRectangle.ActualHeight - _homeTextBlock.ActualWidth) / 2);
		}
	}
}
