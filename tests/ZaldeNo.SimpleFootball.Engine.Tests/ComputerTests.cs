/*
 * Checks the computer's play choices. SelectAIOffense is tested on fourth down and on third and
 * one, and SelectAIDefense against given offensive formations. Each test resets Game.Current with
 * Game.Reset, writes the situation straight into the game's fields, then reads the pending play
 * the call left behind. Choices that may vary from call to call are drawn 30 times, and every draw
 * must pass.
 */
using System;
using Xunit;

using ZaldeNo.SimpleFootball.Engine;

namespace ZaldeNo.SimpleFootball.Engine.Tests {
    public class ComputerTests {
        /// <summary>
        /// The two rows sit one yard apart. The test expects a field goal from the 60 and a punt
        /// from the 59, so a change to the fourth-down rule that moves this boundary fails one of
        /// them.
        /// </summary>
        [Theory]
        [InlineData(60, OffensivePlayType.FieldGoal)]
        [InlineData(59, OffensivePlayType.Punt)]
        public void FourthDownKicks(int yardLine, OffensivePlayType kick) {
            Game.Reset(Game.Teams[0], Game.Teams[1], false);
            Game.Current.Down = 4;
            Game.Current.YardLine = yardLine;

            Game.Current.SelectAIOffense();

            Assert.Equal(kick, Game.Current.PendingOffensivePlay.Type);
        }

        /// <summary>
        /// With the full playbook, the only accepted choice is Dive. With the limited playbook, any
        /// of Deep Post, Cross or Reverse is accepted, which the test name calls the fallback.
        /// </summary>
        [Theory]
        [InlineData(false, "Dive")]
        [InlineData(true, "Deep Post,Cross,Reverse")]
        public void ThirdAndOneGoesToGoalLinePlaysOrTheFallback(bool useLimitedPlaybook, String plays) {
            Game.Reset(Game.Teams[0], Game.Teams[1], useLimitedPlaybook);
            Game.Current.Down = 3;
            Game.Current.YardsToGo = 1;

            // One draw could pass by luck, so each of the 30 draws must land in the allowed list.
            for (int i = 0; i < 30; i++) {
                Game.Current.SelectAIOffense();
                Assert.Contains(Game.Current.PendingOffensivePlay.Name, plays.Split(','));
            }
        }

        [Theory]
        [InlineData(OffensivePlayFormation.FieldGoal, DefensivePlayFormation.SpecialTeams)]
        [InlineData(OffensivePlayFormation.Punt, DefensivePlayFormation.SpecialTeams)]
        [InlineData(OffensivePlayFormation.GoalLine, DefensivePlayFormation.GoalLine)]
        [InlineData(OffensivePlayFormation.HailMary, DefensivePlayFormation.Dime)]
        public void DefenseAnswersTheOffensesFormation(OffensivePlayFormation offense, DefensivePlayFormation defense) {
            Game.Reset(Game.Teams[0], Game.Teams[1], false);
            // The crafted play carries only a name and a formation, so the defense can be chosen
            // from the formation alone.
            Game.Current.PendingOffensivePlay = new OffensivePlay { Name = "Crafted", Formation = offense };

            Game.Current.SelectAIDefense();

            Assert.Equal(defense, Game.Current.PendingDefensivePlay.Formation);
        }

        [Fact]
        public void DefenseLeavesOutTheSpecialtiesAgainstOtherFormations() {
            Game.Reset(Game.Teams[0], Game.Teams[1], false);
            Game.Current.PendingOffensivePlay = new OffensivePlay { Name = "Crafted", Formation = OffensivePlayFormation.Shotgun };

            // Against Shotgun, none of the 30 draws may use any of the three formations the
            // previous theory ties to kicks, goal line or hail mary.
            for (int i = 0; i < 30; i++) {
                Game.Current.SelectAIDefense();
                Assert.DoesNotContain(Game.Current.PendingDefensivePlay.Formation, new[] { DefensivePlayFormation.SpecialTeams, DefensivePlayFormation.Dime, DefensivePlayFormation.GoalLine });
            }
        }
    }
}
