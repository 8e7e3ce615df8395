/*
 * Describes one defensive play call with ratings against the run, the short pass and the deep
 * pass, and turns those ratings into a short text guide for the player.
 */
using System;

namespace ZaldeNo.SimpleFootball.Engine
{
    public class DefensivePlay {
        public String Name { get; set; }
        public String Description { get; set; }
        public DefensivePlayFormation Formation { get; set; }
        public int RunRating { get; set; }
        public int ShortPassRating { get; set; }
        public int DeepPassRating { get; set; }
        public bool InLimitedPlaybook { get; set; }


        /// <summary>
        /// Special teams formations get a fixed sentence. Every other formation lists three word
        /// grades, one per line, each built by GetStrength.
        /// </summary>
        public String Guidance {
            get {
                switch (this.Formation) {
                    case DefensivePlayFormation.SpecialTeams:
                        return "The best option for fielding punts or blocking kicks";
                    default:                        
                        return String.Format("-Run: {0}\n-Short Pass: {1}\n-Deep Pass: {2}", this.GetStrength(this.RunRating), this.GetStrength(this.ShortPassRating), this.GetStrength(this.DeepPassRating));
                }
            }
        }

        /// <summary>
        /// Maps a rating to a word using descending thresholds: above 6 is Great, 3 to 6 is Good,
        /// -2 to 2 is Fair, -6 to -3 is Weak, and -7 or lower is Bad. For example, 0 gives Fair and
        /// -3 gives Weak.
        /// </summary>
        private String GetStrength(int rating) {
            if (rating > 6) {
                return "Great";
            } else if (rating > 2) {
                return "Good";
            } else if (rating > -3) {
                return "Fair";
            } else if (rating > -7) {
                return "Weak";
            } else {
                return "Bad";
            }
        }

        public override string ToString() {
            return this.Name;
        }
    }
}
