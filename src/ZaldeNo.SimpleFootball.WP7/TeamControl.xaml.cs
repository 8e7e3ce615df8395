/*
 * Fills a team card from a Team: a logo image chosen by team name, name and description text, and
 * four rating bars for run and pass offense and defense.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

using ZaldeNo.SimpleFootball.Engine;

namespace ZaldeNo.SimpleFootball.WP7
{
    public partial class TeamControl : UserControl
    {
        private Team _team;
        public Team Team
        {
            get { return _team; }
            set
            {
                _team = value;
                _image.Source = new BitmapImage(new Uri(string.Format("/Images/Teams/{0}.png", _team.Name), UriKind.Relative));
                _nameTextBlock.Text = _team.Name;
                _descriptionTextBlock.Text = _team.Description;

                // Each rating is multiplied by 5 for the bar height, so a rating of 8 gives a
                // 40-unit bar.
                _runORectangle.Height = (_team.RunOffense * 5);
                _runDRectangle.Height = (_team.RunDefense * 5);
                _passORectangle.Height = (_team.PassOffense * 5);
                _passDRectangle.Height = (_team.PassDefense * 5);
            }
        }

        public TeamControl()
        {
            this.InitializeComponent();
        }
    }
}
