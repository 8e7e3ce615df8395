/*
 * Holds a team's display data and ratings and serves its playbooks. When no list has been set, the
 * play lists fall back to the game's shared lists. They are filtered to limited-playbook plays
 * whenever the current game asks for that.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace ZaldeNo.SimpleFootball.Engine {
    public class Team {
        private SolidColorBrush _teamBrush;
        private List<OffensivePlay> _offensivePlays;
        private List<DefensivePlay> _defensivePlays;

        public string Name { get; set; }
        public string Description { get; set; }
        public Color TeamColor { get; set; }
        public SolidColorBrush TeamBrush {
            get {
                // The brush is built once from TeamColor on first access, so changing TeamColor
                // afterwards does not change the brush.
                if (_teamBrush == null) {
                    _teamBrush = new SolidColorBrush(this.TeamColor);
                }
                return _teamBrush;
            }
        }

        public int PassOffense { get; set; }
        public int PassDefense { get; set; }
        public int RunOffense { get; set; }
        public int RunDefense { get; set; }

        public List<OffensivePlay> OffensivePlays {
            get {
                if (_offensivePlays == null) {
                    // With no list assigned, the team keeps whatever list Game.OffensivePlays
                    // returns at this first read.
                    _offensivePlays = Game.OffensivePlays;
                }

                // With the limited playbook on, each read builds a new filtered list, so edits to
                // the returned list are not kept. Otherwise the stored list itself is returned.
                return Game.Current.UseLimitedPlaybook ? _offensivePlays.Where(item => item.InLimitedPlaybook).ToList() : _offensivePlays;
            }

            set {
                _offensivePlays = value;
            }
        }

        public List<DefensivePlay> DefensivePlays {
            get {
                if (_defensivePlays == null) {
                    _defensivePlays = Game.DefensivePlays;
                }

                // Applies the same filtering as OffensivePlays, using each defensive play's
                // InLimitedPlaybook flag.
                return Game.Current.UseLimitedPlaybook ? _defensivePlays.Where(item => item.InLimitedPlaybook).ToList() : _defensivePlays;
            }

            set {
                _defensivePlays = value;
            }
        }

        public override string ToString() {
            return this.Name;
        }
    }
}
