/*
 * Lists teams as tappable TeamControl items and raises TeamSelected with the tapped team. The list
 * is rebuilt from scratch each time Teams is assigned. UpdateUI assigns the full Game.Teams list
 * when the panel is built and on every game change.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using ZaldeNo.SimpleFootball.Engine;

namespace ZaldeNo.SimpleFootball.WP7
{
    public partial class TeamsPanel : UserControl
    {
        public event EventHandler<EventArgs<Team>> TeamSelected;

        public string Title
        {
            get { return _titleTextBlock.Text; }
            set { _titleTextBlock.Text = value; }
        }

        public List<Team> Teams
        {
            get { return _teams; }
            set
            {
                _teams = value;

                // Old items are cleared first so each assignment shows exactly the new list; each
                // team is wrapped in its own StackPanel.
                _teamsPanel.Children.Clear();

                for (int i = 0; i < _teams.Count; i++)
                {
                    var panel = new StackPanel();
                    _teamsPanel.Children.Add(panel);

                    var teamControl = new TeamControl()
                    {
                        Team = _teams[i]
                    };

                    // This handler is attached only to TeamControl instances, which is why the
                    // handler can cast its sender.
                    teamControl.MouseLeftButtonUp += new MouseButtonEventHandler(teamControl_MouseLeftButtonUp);
                    panel.Children.Add(teamControl);
                }
            }
        }

        private List<Team> _teams;

        public TeamsPanel()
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

        private void UpdateUI()
        {
            // This replaces any list assigned from outside, such as a filtered one, with every
            // team.
            Teams = Game.Teams;
        }

        private void teamControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.TeamSelected != null)
            {
                this.TeamSelected(this, new EventArgs<Team>((sender as TeamControl).Team));
            }
        }
    }
}
