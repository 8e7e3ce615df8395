/*
 * Describes one offensive play call with outcome rates in percent and yardage ranges for good,
 * average and bad results, and renders them as a text guide. Five rates are stored, and whatever
 * percentage is left over is treated as the average outcome.
 */
using System;

namespace ZaldeNo.SimpleFootball.Engine {
    public class OffensivePlay {
        public string Name { get; set; }
        public string Description { get; set; }
        public OffensivePlayType Type { get; set; }
        public OffensivePlayFormation Formation { get; set; }
        public int TouchdownRate { get; set; }
        public int GoodRate { get; set; }
        public int NoGainRate { get; set; }
        public int BadRate { get; set; }
        public int TurnoverRate { get; set; }
        public int GoodRangeHigh { get; set; }
        public int GoodRangeLow { get; set; }
        public int BadRangeHigh { get; set; }
        public int BadRangeLow { get; set; }
        public int AverageRangeHigh { get; set; }
        public int AverageRangeLow { get; set; }
        public bool InLimitedPlaybook { get; set; }

        /// <summary>
        /// The average rate is what remains of 100 after the other five rates. For example,
        /// touchdown 5, good 20, no gain 10, bad 15 and turnover 5 leave 45. If the five add up to
        /// more than 100, the result is negative.
        /// </summary>
        public int AverageRate {
            get {
                return 100 - (this.BadRate + this.GoodRate + this.NoGainRate + this.TouchdownRate + this.TurnoverRate);
            }
        }

        /// <summary>
        /// Field goals and punts get fixed sentences. Every other type lists the average range and
        /// its rate, the largest gain, the largest loss, and the touchdown and turnover rates.
        /// </summary>
        public string Guidance {
            get {
                switch (this.Type) {
                    case OffensivePlayType.FieldGoal:
                        return "Success scales with distance (within 40 yard line)";
                    case OffensivePlayType.Punt:
                        return "Range scales with field position";
                    default:
                        // BadRangeLow is negated for the loss figure, so a stored -8 reads as "Up
                        // to 8yd losses".
                        return
                            String.Format(
                                "-{0} to {1}yds {2}% of the time\n-Up to {3}yd gains\n-Up to {4}yd losses\n-{5}% TD rate\n-{6}% turnover rate",
                                this.AverageRangeLow,
                                this.AverageRangeHigh,
                                this.AverageRate,
                                this.GoodRangeHigh,
                                -this.BadRangeLow,
                                this.TouchdownRate,
                                this.TurnoverRate);
                }
            }
        }

        public override string ToString() {
            return this.Name;
        }
    }
}
