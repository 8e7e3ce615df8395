/*
 * Fills one offensive play card from an OffensivePlay: a picture chosen by play name, name, type,
 * formation and guidance text, and six outcome bars.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using ZaldeNo.SimpleFootball.Engine;

namespace ZaldeNo.SimpleFootball.WP7
{
    public partial class OffensivePlayControl : UserControl
    {
        private OffensivePlay _offensivePlay;
        public OffensivePlay OffensivePlay
        {
            get { return _offensivePlay; }
            set
            {
                _offensivePlay = value;
                // The picture path uses the play's Name, so a play named Sweep loads
                // /Images/Plays/Sweep.jpg.
                _image.Source = new BitmapImage(new Uri(string.Format("/Images/Plays/{0}.jpg", _offensivePlay.Name), UriKind.Relative));
                _nameTextBlock.Text = _offensivePlay.Name;
                _typeTextBlock.Text = _offensivePlay.Type.ToString();
                _formationTextBlock.Text = String.Format("{0} Formation", _offensivePlay.Formation);
                _guidanceTextBlock.Text = _offensivePlay.Guidance;

                // Each outcome rate is used directly as a bar height with no scaling. For example,
                // a TurnoverRate of 5 gives a bar 5 units tall, so all six bars compare rates on
                // one scale.
                _turnoverRectangle.Height = _offensivePlay.TurnoverRate;
                _badRectangle.Height = _offensivePlay.BadRate;
                _noGainRectangle.Height = _offensivePlay.NoGainRate;
                _averageRectangle.Height = _offensivePlay.AverageRate;
                _goodRectangle.Height = _offensivePlay.GoodRate;
                _touchdownRectangle.Height = _offensivePlay.TouchdownRate;
            }
        }

        public OffensivePlayControl()
        {
            this.InitializeComponent();
        }
    }
}
