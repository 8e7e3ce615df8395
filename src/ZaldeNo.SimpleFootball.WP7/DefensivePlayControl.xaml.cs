/*
 * Fills one defensive play card from a DefensivePlay: a picture chosen by formation, name,
 * formation and guidance text, and three bars sized from the play's run, short-pass and deep-pass
 * ratings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using ZaldeNo.SimpleFootball.Engine;

namespace ZaldeNo.SimpleFootball.WP7
{
    public partial class DefensivePlayControl : UserControl
    {
        private DefensivePlay _defensivePlay;

        public DefensivePlayControl()
        {
            this.InitializeComponent();
        }

        public DefensivePlay DefensivePlay
        {
            get { return _defensivePlay; }
            set
            {
                _defensivePlay = value;
                _image.Source = new BitmapImage(new Uri(string.Format("/Images/Defenses/{0}.jpg", _defensivePlay.Formation), UriKind.Relative));
                _nameTextBlock.Text = _defensivePlay.Name;
                _typeTextBlock.Text = _defensivePlay.Formation.ToString();
                _guidanceTextBlock.Text = _defensivePlay.Guidance;
                // Ratings are shifted by 10 and scaled by 2.5: -10 gives a zero-height bar, 0
                // gives 25 and 10 gives 50.
                _runRectangle.Height = (_defensivePlay.RunRating + 10) * 2.5;
                _shortPassRectangle.Height = (_defensivePlay.ShortPassRating + 10) * 2.5;
                _deepPassRectangle.Height = (_defensivePlay.DeepPassRating + 10) * 2.5;
            }
        }
    }
}
