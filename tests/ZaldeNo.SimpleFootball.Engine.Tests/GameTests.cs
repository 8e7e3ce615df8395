/*
 * Tests play resolution, scoring, the clock, the change of quarter and the saved game, through
 * Game.Reset and RunPlay. The helpers build fixed situations. HomeBall gives unrated teams with
 * the home side on offense, Gain makes a run whose yardage band holds one value, and Run pairs
 * that play with a crafted defense of a chosen formation. Outcomes that depend on chance are run
 * many times, and each result must have one of the expected forms. TextTests reuses HomeBall.
 */
using System;
using System.IO.IsolatedStorage;
using System.Linq;
using Xunit;

using ZaldeNo.SimpleFootball.Engine;

// Game.Current, the play lists and the stored settings are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZaldeNo.SimpleFootball.Engine.Tests {
    public class GameTests {
        /// <summary>
        /// A game between two teams rated 0 everywhere, so that against a crafted defense rated 0
        /// a crafted play keeps its own weights; the home team has the ball.
        /// </summary>
        internal static Game HomeBall(int yardLine, int down, int yardsToGo) {
            // The away team is passed first and the home team second.
            Game.Reset(new Team { Name = "Away" }, new Team { Name = "Home" }, false);
            Game game = Game.Current;
            // Reset starts the game with the away team on offense, as
            // NewGameGivesTheAwayTeamTheBallAtItsTwenty checks, so possession is moved to the home
            // team here.
            game.OffenseTeam = game.HomeTeam;
            game.YardLine = yardLine;
            game.Down = down;
            game.YardsToGo = yardsToGo;
            return game;
        }

        /// <summary>
        /// A run whose whole weight is the average band, from yards to yards.
        /// </summary>
        internal static OffensivePlay Gain(int yards) {
            // Because AverageRangeLow equals AverageRangeHigh, the band has one value. Gain(3)
            // from the 20 can only end at the 23, as PlayMovesTheBallTheDownAndTheClock expects.
            return new OffensivePlay { Name = "Crafted", Type = OffensivePlayType.Run, Formation = OffensivePlayFormation.ProSet, AverageRangeLow = yards, AverageRangeHigh = yards };
        }

        internal static String Run(Game game, OffensivePlay play, DefensivePlayFormation defense) {
            game.PendingOffensivePlay = play;
            // Both pending plays are set before RunPlay, so no computer choice enters the result.
            game.PendingDefensivePlay = new DefensivePlay { Name = "Crafted", Formation = defense };
            return game.RunPlay();
        }

        [Fact]
        public void NewGameGivesTheAwayTeamTheBallAtItsTwenty() {
            // Counts GameChanged raises. The handler is detached right after Reset so that later
            // tests do not add to the count.
            int raised = 0;
            EventHandler handler = (sender, e) => raised++;
            // Clearing the stored game first lets the Contains check below prove that Reset itself
            // wrote it.
            IsolatedStorageSettings.ApplicationSettings.Remove("Game");
            ApplicationEvents.GameChanged += handler;
            Game.Reset(Game.Teams[0], Game.Teams[1], false);
            ApplicationEvents.GameChanged -= handler;

            Game game = Game.Current;
            Assert.Same(game.AwayTeam, game.OffenseTeam);
            Assert.Same(Game.Teams[0], game.AwayTeam);
            Assert.Equal(20, game.YardLine);
            // A fresh game at 900 seconds shows no down text. DownAndToGoNamesTheDown moves the
            // clock to 880 before reading it.
            Assert.Equal("", game.DownAndToGo);
            Assert.Equal(1, game.Down);
            Assert.Equal(10, game.YardsToGo);
            Assert.Equal(1, game.Quarter);
            Assert.Equal(900, game.SecondsLeft);
            Assert.True(game.IsNew);
            Assert.True(IsolatedStorageSettings.ApplicationSettings.Contains("Game"));
            Assert.Equal(1, raised);
        }

        [Fact]
        public void PlayMovesTheBallTheDownAndTheClock() {
            Game game = HomeBall(20, 1, 10);

            String result = Run(game, Gain(3), DefensivePlayFormation.FourThree);

            Assert.EndsWith("for a 3 yard gain", result);
            Assert.Equal(23, game.YardLine);
            Assert.Equal(2, game.Down);
            Assert.Equal(7, game.YardsToGo);
            // A single play must run off between 5 and 39 seconds, which leaves between 861 and
            // 895.
            Assert.InRange(game.SecondsLeft, 900 - 39, 900 - 5);
            Assert.Equal("2nd & 7", game.DownAndToGo);
        }

        /// <summary>
        /// Each row traces one ending. From the 20 on 2nd and 3, a gain of 3 reaches the 23, a
        /// first down, and the home team keeps the ball. From the 95, a gain of 10 crosses the goal
        /// line: 7 points, and the away team starts at the 20. From the 2, a loss of 5 goes behind
        /// the home goal: 2 points to the away team, which gets the ball at the 40. On 4th and 5
        /// from the 30, no gain turns the ball over at the 70, which is 100 - 30 because lines
        /// count from the offense's own goal.
        /// </summary>
        [Theory]
        [InlineData(20, 2, 3, 3, " - FIRST DOWN!", 0, 0, true, 23)]
        [InlineData(95, 1, 5, 10, " - TOUCHDOWN!", 7, 0, false, 20)]
        [InlineData(2, 1, 10, -5, "Away SAFETY!", 0, 2, false, 40)]
        [InlineData(30, 4, 5, 0, " - TURNOVER ON DOWNS!", 0, 0, false, 70)]
        public void GainEndsInItsOutcome(int yardLine, int down, int yardsToGo, int yards, String outcome, int homeScore, int awayScore, bool homeBall, int newYardLine) {
            Game game = HomeBall(yardLine, down, yardsToGo);

            String result = Run(game, Gain(yards), DefensivePlayFormation.FourThree);

            Assert.EndsWith(outcome, result);
            Assert.Equal(homeScore, game.HomeTeamScore);
            Assert.Equal(awayScore, game.AwayTeamScore);
            Assert.Equal(homeBall, game.OffenseTeam == game.HomeTeam);
            Assert.Equal(newYardLine, game.YardLine);
            Assert.Equal(1, game.Down);
            Assert.Equal(10, game.YardsToGo);
        }

        [Fact]
        public void PlayWithoutTurnoverWeightNeverTurnsOver() {
            // The crafted run has no turnover weight, so none of 2000 plays may change possession
            // or yield anything but the 1 yard gain.
            for (int i = 0; i < 2000; i++) {
                Game game = HomeBall(20, 1, 10);

                String result = Run(game, Gain(1), DefensivePlayFormation.FourThree);

                Assert.Same(game.HomeTeam, game.OffenseTeam);
                Assert.EndsWith("for a 1 yard gain", result);
            }
        }

        [Fact]
        public void FieldGoalFromTheOpponentsHalfScoresOrHandsOverAtTheKick() {
            // The expected numbers fit a kick distance of 100 - yard line + 17, and a miss handing
            // over at 100 - yard line + 7. From the 80 that is a 37 yard kick, with the opponent
            // at its 27 after a miss or its 20 after a make.
            OffensivePlay fieldGoal = Game.OffensivePlays.Single(item => item.Type == OffensivePlayType.FieldGoal);
            int good = 0, missed = 0;
            for (int i = 0; i < 200; i++) {
                Game game = HomeBall(80, 4, 5);

                String result = Run(game, fieldGoal, DefensivePlayFormation.SpecialTeams);

                Assert.Same(game.AwayTeam, game.OffenseTeam);
                if (result == "37 yard field goal is GOOD!") {
                    good++;
                    Assert.Equal(3, game.HomeTeamScore);
                    Assert.Equal(20, game.YardLine);
                } else {
                    missed++;
                    Assert.Equal("37 yard field goal is NO GOOD!", result);
                    Assert.Equal(0, game.HomeTeamScore);
                    Assert.Equal(27, game.YardLine);
                }
            }
            // Both results must show up in the 200 kicks, so at 37 yards success is neither
            // certain nor impossible.
            Assert.True(good > 0 && missed > 0);
        }

        [Fact]
        public void FieldGoalFromTheOwnHalfAlwaysMisses() {
            // From the 40 the kick is 77 yards. Every one of the 100 tries must miss, leaving the
            // opponent at 100 - 40 + 7 = 67.
            OffensivePlay fieldGoal = Game.OffensivePlays.Single(item => item.Type == OffensivePlayType.FieldGoal);
            for (int i = 0; i < 100; i++) {
                Game game = HomeBall(40, 4, 5);

                Assert.Equal("77 yard field goal is NO GOOD!", Run(game, fieldGoal, DefensivePlayFormation.FourThree));
                Assert.Equal(0, game.HomeTeamScore);
                Assert.Same(game.AwayTeam, game.OffenseTeam);
                Assert.Equal(67, game.YardLine);
            }
        }

        [Fact]
        public void PuntWithoutSpecialTeamsStopsShortOfTheGoalLine() {
            // Nickel is not the special teams formation, and the test expects no return. The
            // receiver ends between its 1 and 9, and the stated distance is 70 - YardLine. For
            // example, a finish at the 5 reads as 65 yards.
            OffensivePlay punt = Game.OffensivePlays.Single(item => item.Type == OffensivePlayType.Punt);
            for (int i = 0; i < 100; i++) {
                Game game = HomeBall(30, 4, 5);

                String result = Run(game, punt, DefensivePlayFormation.Nickel);

                Assert.Same(game.AwayTeam, game.OffenseTeam);
                Assert.InRange(game.YardLine, 1, 9);
                Assert.Equal(String.Format("Punt for {0} yards with no return", 70 - game.YardLine), result);
            }
        }

        [Fact]
        public void LimitedPlaybookHoldsOnlyItsPlays() {
            Game.Reset(Game.Teams[0], Game.Teams[1], true);

            Team team = Game.Current.HomeTeam;
            // Assert.Equal compares the sequences in order, so the team's lists must be the
            // flagged master plays in master order.
            Assert.Equal(Game.OffensivePlays.Where(item => item.InLimitedPlaybook), team.OffensivePlays);
            Assert.Equal(Game.DefensivePlays.Where(item => item.InLimitedPlaybook), team.DefensivePlays);
            Assert.True(team.OffensivePlays.Count < Game.OffensivePlays.Count);
        }

        [Fact]
        public void GamePlayedToItsEndHasHalftimeAndGameOver() {
            // The home team always runs Off Tackle on offense and plays 4-3 Cover on defense, and
            // the computer picks the rest. The 2000-play cap ends the loop if the game never
            // finishes.
            Game.Reset(Game.Teams[4], Game.Teams[5], false);
            Game game = Game.Current;
            String result = null;
            bool halftime = false;

            for (int plays = 0; !game.IsOver && plays < 2000; plays++) {
                if (game.OffenseTeam == game.HomeTeam) {
                    game.PendingOffensivePlay = game.HomeTeam.OffensivePlays.First(item => item.Name == "Off Tackle");
                    game.SelectAIDefense();
                } else {
                    game.SelectAIOffense();
                    game.PendingDefensivePlay = game.HomeTeam.DefensivePlays.First(item => item.Name == "4-3 Cover");
                }
                int quarter = game.Quarter;
                result = game.RunPlay();
                // Quarter going from 2 to 3 is halftime. The home team, which did not start the
                // game with the ball, starts the second half at its 20 with a full 900 seconds.
                if (quarter == 2 && game.Quarter == 3) {
                    halftime = true;
                    Assert.EndsWith(" - HALFTIME!", result);
                    Assert.Same(game.HomeTeam, game.OffenseTeam);
                    Assert.Equal(20, game.YardLine);
                    Assert.Equal(900, game.SecondsLeft);
                }
            }

            Assert.True(halftime);
            Assert.True(game.IsOver);
            // A finished game reports quarter 5.
            Assert.Equal(5, game.Quarter);
            Assert.EndsWith(" - GAME OVER!", result);
        }

        [Fact]
        public void SavedGameReadsBackAsItWasLeft() {
            // Teams[2] plays away and Teams[1] plays home. Reset gives the ball to the away team,
            // so the first play takes a computer offense against the home team's first defensive
            // play.
            Game.Reset(Game.Teams[2], Game.Teams[1], false);
            Game game = Game.Current;
            for (int i = 0; i < 3; i++) {
                game.SelectAIOffense();
                game.PendingDefensivePlay = game.HomeTeam.DefensivePlays[0];
                game.RunPlay();
            }

            // Copying the stored text under a key never read before means GetObject has nothing
            // cached for it and must rebuild the game from what was saved.
            IsolatedStorageSettings.ApplicationSettings["ResumedGame"] = IsolatedStorageSettings.ApplicationSettings["Game"];
            Game resumed = IsolatedStorageHelper.GetObject<Game>("ResumedGame");
            IsolatedStorageHelper.DeleteObject("ResumedGame");

            Assert.Equal("Moles", resumed.AwayTeam.Name);
            // The away team's color must survive the round trip as well as its name.
            Assert.Equal(Game.Teams[2].TeamColor, resumed.AwayTeam.TeamColor);
            Assert.Equal("Gladiators", resumed.HomeTeam.Name);
            Assert.Equal(game.OffenseTeam.Name, resumed.OffenseTeam.Name);
            Assert.Equal(game.AwayTeamScore, resumed.AwayTeamScore);
            Assert.Equal(game.HomeTeamScore, resumed.HomeTeamScore);
            Assert.Equal(game.Down, resumed.Down);
            Assert.Equal(game.YardsToGo, resumed.YardsToGo);
            Assert.Equal(game.YardLine, resumed.YardLine);
            Assert.Equal(game.Quarter, resumed.Quarter);
            Assert.Equal(game.SecondsLeft, resumed.SecondsLeft);
        }
    }
}
