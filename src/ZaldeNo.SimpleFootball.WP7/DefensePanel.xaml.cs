/*
 * Shows the current game's home team defensive plays as tappable cards and raises
 * DefensivePlaySelected with the tapped play. Whenever ApplicationEvents.GameChanged fires, it
 * rebuilds its status line and card list from Game.Current. The host sets OffensivePlay before
 * showing the panel, so the status line also names the offense's formation.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Tasks;
using System.Windows.Resources;

using ZaldeNo.SimpleFootball.Engine;

namespace ZaldeNo.SimpleFootball.WP7
{
    public partial class DefensePanel : UserControl
    {
        /// <summary>
        /// Raised with the DefensivePlay of the tapped card; when no handler is attached, a tap
        /// does nothing.
        /// </summary>
        public event EventHandler<EventArgs<DefensivePlay>> DefensivePlaySelected;

        private OffensivePlay _offensivePlay;
        public OffensivePlay OffensivePlay
        {
            get { return _offensivePlay; }
            // The value must be non-null and Game.Current must be set, because both are read to
            // build this status text. It replaces the shorter text that UpdateUI wrote.
            set
            {
                _offensivePlay = value;
                _statusTextBlock.Text = String.Format("{0} - {1} - Offense in {2} formation", Game.Current.DownAndToGo, Game.Current.FieldPosition, _offensivePlay.Formation);
            }
        }
        private List<DefensivePlay> _defensivePlays;
        private List<DefensivePlay> DefensivePlays
        {
            get { return _defensivePlays; }
            set
            {
                // Only a different list instance rebuilds the cards. Assigning the same list again
                // keeps the existing cards, even after its contents change.
                if (_defensivePlays == value) return;
                _defensivePlays = value;
                _playsPanel.Children.Clear();
                for (int i = 0; i < _defensivePlays.Count; i++)
                {
                    // Each play card sits inside its own StackPanel within _playsPanel, in list
                    // order.
                    var stackPanel = new StackPanel();
                    _playsPanel.Children.Add(stackPanel);
                    var control = new DefensivePlayControl
                    {
                        DefensivePlay = _defensivePlays[i],
                    };
                    control.MouseLeftButtonUp += new MouseButtonEventHandler(defensivePlayControl_MouseLeftButtonUp);
                    stackPanel.Children.Add(control);
                }
            }
        }

        public DefensePanel()
        {
            this.InitializeComponent();
            ApplicationEvents.GameChanged += new EventHandler(Current_GameChanged);
            UpdateUI();
        }

        private void Current_GameChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void UpdateUI()
        {
            // Does nothing until a game exists. With no home team, the previous cards stay.
            if (Game.Current == null) return;
            _statusTextBlock.Text = String.Format("{0} on {1}", Game.Current.DownAndToGo, Game.Current.FieldPosition);
            if (Game.Current.HomeTeam != null)
            {
                DefensivePlays = Game.Current.HomeTeam.DefensivePlays;
            }
        }

        void defensivePlayControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (DefensivePlaySelected != null)
            {
                DefensivePlaySelected(this, new EventArgs<DefensivePlay>((sender as DefensivePlayControl).DefensivePlay));
            }
        }
    }
}
