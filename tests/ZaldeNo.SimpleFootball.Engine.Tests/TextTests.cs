/*
 * Checks the text the engine builds for the screens: guidance for defensive and offensive plays,
 * the field position counted from the nearer goal, and the down and distance line.
 */
using System;
using System.Linq;
using Xunit;

using ZaldeNo.SimpleFootball.Engine;

namespace ZaldeNo.SimpleFootball.Engine.Tests {
    public class TextTests {
        /// <summary>
        /// The rows map ratings to words: 7 is Great, 6 and 3 are Good, 2, 0 and -2 are Fair, -3
        /// and -6 are Weak, and -7 is Bad. Values between those tested are not pinned here.
        /// </summary>
        [Theory]
        [InlineData(7, 3, -2, "-Run: Great\n-Short Pass: Good\n-Deep Pass: Fair")]
        [InlineData(6, 2, -3, "-Run: Good\n-Short Pass: Fair\n-Deep Pass: Weak")]
        [InlineData(-6, -7, 0, "-Run: Weak\n-Short Pass: Bad\n-Deep Pass: Fair")]
        public void DefensiveGuidanceNamesEachRatingsBand(int run, int shortPass, int deepPass, String guidance) {
            DefensivePlay play = new DefensivePlay { Formation = DefensivePlayFormation.Nickel, RunRating = run, ShortPassRating = shortPass, DeepPassRating = deepPass };

            Assert.Equal(guidance, play.Guidance);
        }

        [Fact]
        public void SpecialTeamsGuidanceIsFixed() {
            // The last play in the master defensive list must carry this fixed text whatever its
            // ratings.
            Assert.Equal("The best option for fielding punts or blocking kicks", Game.DefensivePlays.Last().Guidance);
        }

        /// <summary>
        /// A run's guidance is built from its numbers, line by line, while field goals and punts
        /// carry fixed text.
        /// </summary>
        [Theory]
        [InlineData("Off Tackle", "-0 to 7yds 48% of the time\n-Up to 10yd gains\n-Up to 3yd losses\n-1% TD rate\n-1% turnover rate")]
        [InlineData("Field Goal", "Success scales with distance (within 40 yard line)")]
        [InlineData("Punt", "Range scales with field position")]
        public void OffensiveGuidanceFollowsThePlayType(String name, String guidance) {
            Assert.Equal(guidance, Game.OffensivePlays.Single(item => item.Name == name).Guidance);
        }

        /// <summary>
        /// With the home team on offense, the 30 reads Home 30, the 70 reads Away 30 (100 - 70),
        /// and the 50 reads Midfield.
        /// </summary>
        [Theory]
        [InlineData(30, "Home 30")]
        [InlineData(70, "Away 30")]
        [InlineData(50, "Midfield")]
        public void FieldPositionCountsFromTheNearerGoal(int yardLine, String position) {
            Assert.Equal(position, GameTests.HomeBall(yardLine, 1, 10).FieldPosition);
        }

        [Theory]
        [InlineData(1, 10, "1st & 10")]
        [InlineData(2, 7, "2nd & 7")]
        [InlineData(3, 1, "3rd & 1")]
        [InlineData(4, 5, "4th & 5")]
        public void DownAndToGoNamesTheDown(int down, int yardsToGo, String text) {
            Game game = GameTests.HomeBall(20, down, yardsToGo);
            // The clock is moved off 900 because a fresh game shows no down text, as
            // NewGameGivesTheAwayTeamTheBallAtItsTwenty expects.
            game.SecondsLeft = 880;

            Assert.Equal(text, game.DownAndToGo);
        }
    }
}
