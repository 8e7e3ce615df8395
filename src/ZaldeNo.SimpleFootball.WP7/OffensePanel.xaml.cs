/*
 * Shows the home team's offensive plays as tappable controls and raises OffensivePlaySelected with
 * the play that was tapped. The constructor subscribes to ApplicationEvents.GameChanged. On each
 * change, UpdateUI rereads Game.Current: it sets the status line to the down and the field
 * position, and passes the home team's play list to the OffensivePlays setter. The setter rebuilds
 * the controls only for a different list, and each control's tap handler reads its play back from
 * the control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;

using ZaldeNo.SimpleFootball.Engine;

namespace ZaldeNo.SimpleFootball.WP7
{
    public partial class OffensePanel : UserControl
    {
        public event EventHandler<EventArgs<OffensivePlay>> OffensivePlaySelected;

        private List<OffensivePlay> _offensivePlays;
        /// <summary>
        /// The setter compares references. Assigning the same list again keeps the existing
        /// controls, while a different list object rebuilds them all, even if it holds the same
        /// plays.
        /// </summary>
        private List<OffensivePlay> OffensivePlays
        {
            get { return _offensivePlays; }
            set
            {
                // As in DefensePanel, the panel is rebuilt only when the team's list has changed.
                if (_offensivePlays == value) return;
                _offensivePlays = value;
                _playsPanel.Children.Clear();
                // Each play gets its own StackPanel holding one OffensivePlayControl, in list
                // order.
                for (int i = 0; i < _offensivePlays.Count; i++)
                {
                    var stackPanel = new StackPanel();
                    _playsPanel.Children.Add(stackPanel);
                    var control = new OffensivePlayControl
                    {
                        OffensivePlay = _offensivePlays[i],
                    };
                    control.MouseLeftButtonUp += new MouseButtonEventHandler(offensivePlayControl_MouseLeftButtonUp);
                    stackPanel.Children.Add(control);
                }
            }
        }

        public OffensePanel()
        {
            this.InitializeComponent();
            ApplicationEvents.GameChanged += new EventHandler(Current_GameChanged);
            // Filling the panel here means it already shows a game that existed before it was
            // built, without waiting for the next GameChanged.
            UpdateUI();
        }

        private void Current_GameChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void UpdateUI()
        {
            // With no game, both the status text and the plays stay as they were.
            if (Game.Current == null) return;
            _statusTextBlock.Text = String.Format("{0} on {1}", Game.Current.DownAndToGo, Game.Current.FieldPosition);
            // A game without a home team still updates the status line but keeps the old plays.
            if (Game.Current.HomeTeam != null)
            {
                OffensivePlays = Game.Current.HomeTeam.OffensivePlays;
            }
        }

        void offensivePlayControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OffensivePlaySelected != null)
            {
                // The play is taken from the control that raised the tap, so no index into
                // _offensivePlays is needed.
                OffensivePlaySelected(this, new EventArgs<OffensivePlay>((sender as OffensivePlayControl).OffensivePlay));
            }
        }
    }
}
