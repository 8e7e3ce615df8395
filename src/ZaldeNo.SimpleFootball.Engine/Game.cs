/*
 * Runs a single simulated football game and keeps it saved between sessions. A static Game
 * instance is loaded from isolated storage on first access or replaced by Reset. Static lists of
 * teams, offensive plays and defensive plays hold the data used to simulate each play. Pending
 * offensive and defensive plays are set first, by the AI selectors or by other code, and then
 * RunPlay resolves them. RunPlay updates the score, field position, downs and clock, then saves
 * the game and raises the game-changed event. All yard lines are measured from the offense's own
 * goal line (0) toward the opponent's end zone (100).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace ZaldeNo.SimpleFootball.Engine
{
    public class Game
    {
        /// <summary>
        /// Backing field for Current; Reset assigns it directly so that Current returns the new
        /// game instead of loading the stored one.
        /// </summary>
        public static Game _current;

        /// <summary>
        /// Built lazily by the Teams getter the first time it is read.
        /// </summary>
        private static List<Team> _teams;

        private static List<OffensivePlay> _offensivePlays;

        private static List<DefensivePlay> _defensivePlays;

        /// <summary>
        /// Lazily returns the single game, loading the saved copy under the key "Game" the first
        /// time it is read after startup.
        /// </summary>
        public static Game Current
        {
            get
            {
                if (_current == null)
                {
                    try
                    {
                        _current = IsolatedStorageHelper.GetObject<Game>("Game");
                        if (_current != null)
                        {
                            // Rebinds OffenseTeam to the same object as AwayTeam or HomeTeam,
                            // matched by name, so the comparisons against HomeTeam in DefenseTeam
                            // and RunPlay still pick the right side after loading; a name that
                            // matches neither falls through to HomeTeam.
                            if (_current.AwayTeam.Name == _current.OffenseTeam.Name)
                            {
                                _current.OffenseTeam = _current.AwayTeam;
                            }
                            else
                            {
                                _current.OffenseTeam = _current.HomeTeam;
                            }
                        }
                        // Re-saves the loaded game and notifies listeners, so views refresh from
                        // the restored state.
                        _current.OnGameChanged();
                    }
                    catch (Exception)
                    { }
                }

                return _current;
            }
        }

        /// <summary>
        /// Ratings run from 0 to 10; RunPlay subtracts a defending team's rating from the attacking
        /// team's matching rating, so equal teams cancel out and All Stars against Clowns gives a
        /// net +10.
        /// </summary>
        public static List<Team> Teams 
        { 
            get
            {
                if (_teams == null)
                {
                    _teams = new List<Team>();
                    _teams.Add(new Team { Name = "Clowns", TeamColor = Colors.Red, PassDefense = 0, PassOffense = 0, RunDefense = 0, RunOffense = 0, Description = "A very weak team" });
                    _teams.Add(new Team { Name = "Gladiators", TeamColor = Color.FromArgb(255, 24, 0, 132), PassDefense = 5, PassOffense = 5, RunDefense = 5, RunOffense = 5, Description = "A team with great balance but without stars" });
                    _teams.Add(new Team { Name = "Moles", TeamColor = Color.FromArgb(255, 84, 52, 0), PassDefense = 0, PassOffense = 0, RunDefense = 10, RunOffense = 10, Description = "Built to grind out running games, but with no pass presence" });
                    _teams.Add(new Team { Name = "Doves", TeamColor = Colors.Black, PassDefense = 10, PassOffense = 10, RunDefense = 0, RunOffense = 0, Description = "They can beat anyone in the air, but struggle on the ground" });
                    _teams.Add(new Team { Name = "Miners", TeamColor = Colors.Black, PassDefense = 8, PassOffense = 4, RunDefense = 8, RunOffense = 6, Description = "A hard-working defensive team with respectable offense" });
                    _teams.Add(new Team { Name = "Bolts", TeamColor = Colors.Purple, PassDefense = 4, PassOffense = 8, RunDefense = 6, RunOffense = 8, Description = "An effective offense with a serviceable defense" });
                    _teams.Add(new Team { Name = "Minotaurs", TeamColor = Colors.Red, PassDefense = 6, PassOffense = 9, RunDefense = 7, RunOffense = 9, Description = "A perennial contender for the league championship" });
                    _teams.Add(new Team { Name = "All Stars", TeamColor = Colors.Black, PassDefense = 10, PassOffense = 10, RunDefense = 10, RunOffense = 10, Description = "The best of the best" });
                }

                return _teams;
            }
        }

        /// <summary>
        /// Rates are relative weights, not percentages: RunPlay adds them up, together with the
        /// play's AverageRate, and rolls within that total. Yard ranges are inclusive at both ends
        /// for normal gains and losses.
        /// </summary>
        public static List<OffensivePlay> OffensivePlays 
        {
            get
            {
                if (_offensivePlays == null)
                {
                    _offensivePlays = new List<OffensivePlay>();

                    // A bad result rolls a loss between BadRangeLow and BadRangeHigh; for example,
                    // Dive loses 0 to 5 yards.
                    _offensivePlays.Add(new OffensivePlay { Name = "Dive", Description = "A short-yardage play to gain a tough yard", Type = OffensivePlayType.Run, Formation = OffensivePlayFormation.GoalLine, TurnoverRate = 3, BadRate = 10, BadRangeLow = -5, BadRangeHigh = 0, NoGainRate = 20, AverageRangeLow = 1, AverageRangeHigh = 2, GoodRate = 10, GoodRangeLow = 2, GoodRangeHigh = 3, TouchdownRate = 0 });
                    _offensivePlays.Add(new OffensivePlay { Name = "Off Tackle", Description = "A staple run with reliable results", Type = OffensivePlayType.Run, Formation = OffensivePlayFormation.ProSet, InLimitedPlaybook = true, TurnoverRate = 1, BadRate = 30, BadRangeLow = -3, BadRangeHigh = 0, NoGainRate = 10, AverageRangeLow = 0, AverageRangeHigh = 7, GoodRate = 10, GoodRangeLow = 7, GoodRangeHigh = 10, TouchdownRate = 1 });
                    _offensivePlays.Add(new OffensivePlay { Name = "Counter", Description = "An off-beat inside run", Type = OffensivePlayType.Run, Formation = OffensivePlayFormation.ProSet, TurnoverRate = 1, BadRate = 20, BadRangeLow = -4, BadRangeHigh = -2, NoGainRate = 15, AverageRangeLow = 2, AverageRangeHigh = 6, GoodRate = 30, GoodRangeLow = 7, GoodRangeHigh = 10, TouchdownRate = 1 });
                    _offensivePlays.Add(new OffensivePlay { Name = "Bootleg", Description = "A sneaky QB run", Type = OffensivePlayType.Run, Formation = OffensivePlayFormation.SingleBack, TurnoverRate = 1, BadRate = 25, BadRangeLow = -3, BadRangeHigh = 0, NoGainRate = 25, AverageRangeLow = 5, AverageRangeHigh = 8, GoodRate = 15, GoodRangeLow = 10, GoodRangeHigh = 13, TouchdownRate = 1 });
                    _offensivePlays.Add(new OffensivePlay { Name = "Sweep", Description = "A staple outside run", Type = OffensivePlayType.Run, Formation = OffensivePlayFormation.I, TurnoverRate = 3, BadRate = 30, BadRangeLow = -5, BadRangeHigh = 0, NoGainRate = 10, AverageRangeLow = 3, AverageRangeHigh = 7, GoodRate = 10, GoodRangeLow = 10, GoodRangeHigh = 15, TouchdownRate = 1 });
                    _offensivePlays.Add(new OffensivePlay { Name = "Reverse", Description = "A trick play carried by the WR", Type = OffensivePlayType.Run, Formation = OffensivePlayFormation.I, InLimitedPlaybook = true, TurnoverRate = 3, BadRate = 30, BadRangeLow = -7, BadRangeHigh = -5, NoGainRate = 15, AverageRangeLow = 3, AverageRangeHigh = 9, GoodRate = 15, GoodRangeLow = 10, GoodRangeHigh = 20, TouchdownRate = 3 });
                    _offensivePlays.Add(new OffensivePlay { Name = "Draw", Description = "A slowly developing play strong against pass defenses", Type = OffensivePlayType.Run, Formation = OffensivePlayFormation.Shotgun, TurnoverRate = 5, NoGainRate = 10, BadRate = 40, BadRangeLow = -5, BadRangeHigh = -3, AverageRangeLow = 7, AverageRangeHigh = 10, GoodRate = 10, GoodRangeLow = 10, GoodRangeHigh = 15, TouchdownRate = 0 });

                    _offensivePlays.Add(new OffensivePlay { Name = "Screen", Description = "A screen pass", Type = OffensivePlayType.ShortPass, Formation = OffensivePlayFormation.SingleBack, TurnoverRate = 3, BadRate = 30, BadRangeLow = -5, BadRangeHigh = 0, NoGainRate = 20, AverageRangeLow = 3, AverageRangeHigh = 7, GoodRate = 10, GoodRangeLow = 10, GoodRangeHigh = 15, TouchdownRate = 1 });
                    _offensivePlays.Add(new OffensivePlay { Name = "Quick Slant", Description = "A quick pass play designed for a few yards", Type = OffensivePlayType.ShortPass, Formation = OffensivePlayFormation.I, TurnoverRate = 5, BadRate = 10, BadRangeLow = -5, BadRangeHigh = 0, NoGainRate = 30, AverageRangeLow = 3, AverageRangeHigh = 5, GoodRate = 10, GoodRangeLow = 5, GoodRangeHigh = 8, TouchdownRate = 1 });
                    _offensivePlays.Add(new OffensivePlay { Name = "Hitch", Description = "A short route to throw off coverage", Type = OffensivePlayType.ShortPass, Formation = OffensivePlayFormation.ProSet, TurnoverRate = 5, BadRate = 20, BadRangeLow = -7, BadRangeHigh = -5, NoGainRate = 20, AverageRangeLow = 3, AverageRangeHigh = 8, GoodRate = 10, GoodRangeLow = 8, GoodRangeHigh = 12, TouchdownRate = 1 });
                    _offensivePlays.Add(new OffensivePlay { Name = "Cross", Description = "A medium range crossing pattern", Type = OffensivePlayType.ShortPass, Formation = OffensivePlayFormation.SingleBack, InLimitedPlaybook = true, TurnoverRate = 5, BadRate = 10, BadRangeLow = -10, BadRangeHigh = -5, NoGainRate = 30, AverageRangeLow = 7, AverageRangeHigh = 17, GoodRate = 10, GoodRangeLow = 17, GoodRangeHigh = 25, TouchdownRate = 3 });

                    _offensivePlays.Add(new OffensivePlay { Name = "Fly", Description = "An aggressive pass play for big gains", Type = OffensivePlayType.DeepPass, Formation = OffensivePlayFormation.ProSet, TurnoverRate = 10, BadRate = 20, BadRangeLow = -15, BadRangeHigh = -8, NoGainRate = 40, AverageRangeLow = 18, AverageRangeHigh = 25, GoodRate = 10, GoodRangeLow = 27, GoodRangeHigh = 35, TouchdownRate = 3 });
                    _offensivePlays.Add(new OffensivePlay { Name = "Deep Post", Description = "A deep passing attack with high risk/reward", Type = OffensivePlayType.DeepPass, Formation = OffensivePlayFormation.Shotgun, InLimitedPlaybook = true, TurnoverRate = 15, BadRate = 15, BadRangeLow = -15, BadRangeHigh = -8, NoGainRate = 30, AverageRangeLow = 20, AverageRangeHigh = 30, GoodRate = 10, GoodRangeLow = 30, GoodRangeHigh = 40, TouchdownRate = 5 });
                    _offensivePlays.Add(new OffensivePlay { Name = "Hail Mary", Description = "An all-or-nothing aerial assault", Type = OffensivePlayType.DeepPass, Formation = OffensivePlayFormation.HailMary, TurnoverRate = 30, BadRate = 20, BadRangeLow = -15, BadRangeHigh = -8, NoGainRate = 30, AverageRangeLow = 20, AverageRangeHigh = 30, GoodRate = 10, GoodRangeLow = 30, GoodRangeHigh = 60, TouchdownRate = 10 });

                    // Field goals and punts have every rate at zero because RunPlay resolves them
                    // separately, before any rating or roll is computed.
                    _offensivePlays.Add(new OffensivePlay { Name = "Field Goal", Description = "Field goal attempt", Type = OffensivePlayType.FieldGoal, Formation = OffensivePlayFormation.FieldGoal, InLimitedPlaybook = true, TurnoverRate = 0, BadRate = 0, BadRangeLow = 0, BadRangeHigh = 0, NoGainRate = 0, AverageRangeLow = 0, AverageRangeHigh = 0, GoodRate = 0, GoodRangeLow = 0, GoodRangeHigh = 0, TouchdownRate = 0 });
                    _offensivePlays.Add(new OffensivePlay { Name = "Punt", Description = "Punt attempt", Type = OffensivePlayType.Punt, Formation = OffensivePlayFormation.Punt, InLimitedPlaybook = true, TurnoverRate = 0, BadRate = 0, BadRangeLow = 0, BadRangeHigh = 0, NoGainRate = 0, AverageRangeLow = 0, AverageRangeHigh = 0, GoodRate = 0, GoodRangeLow = 0, GoodRangeHigh = 0, TouchdownRate = 0 });
                }
                return _offensivePlays;
            }

            // Replacing the list bypasses the built-in plays; the getter rebuilds the defaults
            // only when the field is null.
            set
            {
                _offensivePlays = value;
            }
        }

        /// <summary>
        /// Each rating is subtracted from the offensive rating for that play type, so a positive
        /// value helps the defense. For example, Goal Line's RunRating of 10 cuts a run rating of 0
        /// down to -10.
        /// </summary>
        public static List<DefensivePlay> DefensivePlays
        {
            get
            {
                if (_defensivePlays == null)
                {
                    _defensivePlays = new List<DefensivePlay>();

                    _defensivePlays.Add(new DefensivePlay { Name = "Goal Line", Description = "An all-out run stopping defense", Formation = DefensivePlayFormation.GoalLine, RunRating = 10, ShortPassRating = -10, DeepPassRating = -10 });
                    _defensivePlays.Add(new DefensivePlay { Name = "46", Description = "A defense focused on stopping the run with lighter pass coverage", Formation = DefensivePlayFormation.FourSix, RunRating = 8, ShortPassRating = -10, DeepPassRating = -6 });
                    _defensivePlays.Add(new DefensivePlay { Name = "4-3 Cover", Description = "A balanced defense favoring the run", Formation = DefensivePlayFormation.FourThree, InLimitedPlaybook = true, RunRating = 2, ShortPassRating = 2, DeepPassRating = 2 });
                    _defensivePlays.Add(new DefensivePlay { Name = "4-3 Blitz", Description = "A balanced defense favoring the run with a blitz option", Formation = DefensivePlayFormation.FourThree, InLimitedPlaybook = true, RunRating = 2, ShortPassRating = -10, DeepPassRating = 4 });
                    _defensivePlays.Add(new DefensivePlay { Name = "Nickel Cover", Description = "A balanced defense favoring the pass", Formation = DefensivePlayFormation.Nickel, RunRating = -2, ShortPassRating = 6, DeepPassRating = 4 });
                    _defensivePlays.Add(new DefensivePlay { Name = "Nickel Blitz", Description = "A balanced defense favoring the pass with a blitz option", Formation = DefensivePlayFormation.Nickel, RunRating = -2, ShortPassRating = 0, DeepPassRating = 8 });
                    _defensivePlays.Add(new DefensivePlay { Name = "Dime", Description = "An all-out pass stopping defense", Formation = DefensivePlayFormation.Dime, RunRating = -10, ShortPassRating = 4, DeepPassRating = 10 });
                    _defensivePlays.Add(new DefensivePlay { Name = "Special Teams", Description = "The best defense for field goals and punts", Formation = DefensivePlayFormation.SpecialTeams, InLimitedPlaybook = true, RunRating = -2, ShortPassRating = -10, DeepPassRating = -10 });
                }

                return _defensivePlays;
            }

            // Like the offensive setter, assigning null makes the next read rebuild the default
            // list.
            set
            {
                _defensivePlays = value;
            }
        }

        /// <summary>
        /// Saving happens before the event is raised, so handlers that reload the game see the new
        /// state.
        /// </summary>
        protected void OnGameChanged()
        {
            IsolatedStorageHelper.SaveObject<Game>("Game", this);
            ApplicationEvents.OnGameChanged();
        }

        public Team HomeTeam
        {
            get;
            set;
        }

        public Team AwayTeam
        {
            get;
            set;
        }

        public int HomeTeamScore
        {
            get;
            set;
        }

        public int AwayTeamScore
        {
            get;
            set;
        }

        /// <summary>
        /// Must refer to the same object as HomeTeam or AwayTeam; DefenseTeam and the scoring
        /// branches in RunPlay compare it with HomeTeam using ==.
        /// </summary>
        public Team OffenseTeam
        {
            get;
            set;
        }

        public Team DefenseTeam
        {
            get
            {
                // Returns HomeTeam whenever OffenseTeam is not HomeTeam, including when
                // OffenseTeam is null.
                return HomeTeam == OffenseTeam ? AwayTeam : HomeTeam;
            }
        }

        /// <summary>
        /// Yards from the offense's own goal line; 100 is the opponent's goal line. RunPlay treats
        /// a value below 0 as a safety.
        /// </summary>
        public int YardLine
        {
            get;
            set;
        }

        /// <summary>
        /// Set to the starting spot of each possession by ChangePossession.
        /// </summary>
        public int DriveBeganYardLine
        {
            get;
            set;
        }

        public int Down
        {
            get;
            set;
        }

        /// <summary>
        /// Distance to a first down; ChangePossession and first downs cap it at the distance to the
        /// goal line, so at YardLine 95 it becomes 5.
        /// </summary>
        public int YardsToGo
        {
            get;
            set;
        }

        public int Quarter
        {
            get;
            set;
        }

        /// <summary>
        /// Counts down from 900 in each quarter; RunPlay removes 5 to 39 seconds per play.
        /// </summary>
        public int SecondsLeft
        {
            get;
            set;
        }

        public string FieldPosition
        {
            get
            {
                if (YardLine == 50)
                {
                    return "Midfield";
                }
                else if (YardLine > 50)
                {
                    // Past midfield the spot is named from the defense's side: YardLine 65 shows
                    // the defense's name and 35.
                    return string.Format("{0} {1}", DefenseTeam.Name, 100 - YardLine);
                }
                else
                {
                    // Falls back to "HOME" when no offense has been set yet.
                    return string.Format("{0} {1}", OffenseTeam != null ? OffenseTeam.Name : "HOME", YardLine);
                }
            }
        }

        /// <summary>
        /// Empty before the first play; otherwise a down from 1 to 4 with the yards to go, such as
        /// "3rd &amp; 4".
        /// </summary>
        public string DownAndToGo
        {
            get
            {
                if (IsNew)
                {
                    return string.Empty;
                }
                else
                {
                    switch (Down)
                    {
                        case 1:
                            return string.Format("1st & {0}", YardsToGo);
                        case 2:
                            return string.Format("2nd & {0}", YardsToGo);
                        case 3:
                            return string.Format("3rd & {0}", YardsToGo);
                        case 4:
                            return string.Format("4th & {0}", YardsToGo);
                    }

                    // RunPlay never leaves Down outside 1 to 4, because reaching down 5 always
                    // hands over possession.
                    throw new InvalidOperationException("Unknown down");
                }
            }
        }

        /// <summary>
        /// Set when the clock runs out in the fourth quarter and RunPlay advances Quarter to 5.
        /// </summary>
        public bool IsOver
        {
            get
            {
                return Quarter == 5;
            }
        }

        /// <summary>
        /// True only before the first play: every play uses at least 5 seconds, and later quarters
        /// start at 900 with Quarter above 1.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return Quarter == 1 && SecondsLeft == 900;
            }
        }

        /// <summary>
        /// Set only by Reset.
        /// </summary>
        public bool UseLimitedPlaybook
        {
            get;
            private set;
        }

        /// <summary>
        /// Must be set before RunPlay, which reads it without a null check; SelectAIDefense also
        /// reads its Formation.
        /// </summary>
        public OffensivePlay PendingOffensivePlay
        {
            get;
            set;
        }

        /// <summary>
        /// Must be set before RunPlay; its Formation decides the field goal and punt handling, and
        /// its ratings adjust other plays.
        /// </summary>
        public DefensivePlay PendingDefensivePlay
        {
            get;
            set;
        }

        /// <summary>
        /// The spot passed in is measured from the new offense's goal line, so callers mirror the
        /// old spot with 100 minus it. For example, a turnover on downs at 70 gives the new offense
        /// the ball at 30.
        /// </summary>
        private void ChangePossession(int yardLine)
        {
            OffenseTeam = DefenseTeam;
            Down = 1;
            YardLine = yardLine;
            YardsToGo = Math.Min(10, 100 - YardLine);
            DriveBeganYardLine = YardLine;
        }

        /// <summary>
        /// Shows the clock as minutes and zero-padded seconds, so SecondsLeft 754 reads 12:34.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                "{0} {1} - {2} {3}\r\n{4}:{5:00} - Q{6}\r\n{7} ball {8} down {9} to go\r\n{10}",
                AwayTeam.Name,
                AwayTeamScore,
                HomeTeamScore,
                HomeTeam.Name,
                SecondsLeft / 60,
                SecondsLeft % 60,
                Quarter,
                OffenseTeam.Name,
                Down,
                YardsToGo,
                FieldPosition);
        }

        /// <summary>
        /// Resolves the pending plays and returns a description of the result. Field goals, punts
        /// and scrimmage plays each move the ball or score, then the clock runs and the game is
        /// saved. The pending plays are not cleared, so the same pair would run again unless they
        /// are replaced.
        /// </summary>
        public string RunPlay()
        {
            var play = PendingOffensivePlay;
            var defensivePlay = PendingDefensivePlay;

            string result;
            if (play.Type == OffensivePlayType.FieldGoal)
            {
                // Success chance in percent; for example, at YardLine 70 it is 70 against special
                // teams and 85 against any other defense.
                var fieldGoalRating = YardLine;

                // special teams avoid the boost on defense
                if (defensivePlay.Formation != DefensivePlayFormation.SpecialTeams)
                {
                    fieldGoalRating = (100 + YardLine) / 2;
                }

                // A kick from the offense's own half always misses, whatever the rating.
                if (YardLine > 50 && Utilities.Random.Next(100) < fieldGoalRating)
                {
                    // Distance is 117 minus YardLine, so at YardLine 70 the kick is 47 yards.
                    result = string.Format("{0} yard field goal is GOOD!", 117 - YardLine);

                    if (OffenseTeam == HomeTeam)
                    {
                        HomeTeamScore += 3;
                    }
                    else
                    {
                        AwayTeamScore += 3;
                    }

                    // After a made kick the other team starts at its own 20.
                    ChangePossession(20);
                }
                else
                {
                    result = string.Format("{0} yard field goal is NO GOOD!", 117 - YardLine);
                    // The other team starts 7 yards beyond the mirrored spot, capped at 99: a miss
                    // at 70 gives them the ball at 37, and a miss at 5 gives it at 99 instead of
                    // 102.
                    ChangePossession(Math.Min(99, 107 - YardLine));
                }
            }
            else if (play.Type == OffensivePlayType.Punt)
            {
                // Random.Next excludes the upper bound; at YardLine 40 the punt travels 35 to 69
                // yards.
                var yardsPunted = Utilities.Random.Next((110 - YardLine) / 2, 110 - YardLine);

                if (defensivePlay.Formation != DefensivePlayFormation.SpecialTeams)
                {
                    // Without special teams the ball always lands 1 to 9 yards short of the goal
                    // line, so the receiver starts at its own 1 to 9; for example, at YardLine 40
                    // with a draw of 4, the punt is 56 yards and the receiver starts at 4.
                    yardsPunted = 100 - YardLine - Utilities.Random.Next(1, 10);
                    result = string.Format("Punt for {0} yards with no return", yardsPunted);

                    ChangePossession(100 - (YardLine + yardsPunted));
                }
                else
                {
                    // touchback
                    if (yardsPunted + YardLine >= 100)
                    {
                        // Any punt reaching the goal line is a touchback at the receiver's 20.
                        result = "Punt for a touchback";

                        ChangePossession(20);
                    }
                    else
                    {
                        // fair catch
                        if (Utilities.Random.Next(3) == 0)
                        {
                            result = string.Format("Punt for {0} yards caught with a fair catch", yardsPunted);
                        }
                        else
                        {
                            // Two in three non-touchback punts are returned 1 to 19 yards, which
                            // shortens the net punt.
                            var returnYards = Utilities.Random.Next(1, 20);
                            result = string.Format("Punt for {0} yards with a {1} yard return", yardsPunted, returnYards);

                            yardsPunted -= returnYards;
                        }

                        // At YardLine 40, a 50-yard punt with a 10-yard return gives a net of 40,
                        // so the receiver starts at 100 - 80 = 20.
                        ChangePossession(100 - (YardLine + yardsPunted));
                    }
                }
            }
            else
            {
                int rating;

                // The rating is the offense's strength minus the defense's strength for this play
                // type, minus the defensive play's rating; for example, RunOffense 9, RunDefense 0
                // and RunRating 2 give 7.
                switch (play.Type)
                {
                    case OffensivePlayType.DeepPass:
                        rating = OffenseTeam.PassOffense - DefenseTeam.PassDefense - defensivePlay.DeepPassRating;
                        break;
                    case OffensivePlayType.ShortPass:
                        rating = OffenseTeam.PassOffense - DefenseTeam.PassDefense - defensivePlay.ShortPassRating;
                        break;
                    case OffensivePlayType.Run:
                        rating = OffenseTeam.RunOffense - DefenseTeam.RunDefense - defensivePlay.RunRating;
                        break;
                    default:
                        throw new ArgumentException("Unexpected OffensivePlay.Type");
                }

                // Integer division truncates toward zero, so with rating 7 the turnover rate drops
                // by 1, the bad rate by 3, the good rate rises by 3 and the touchdown rate by 1;
                // negative ratings shift them the other way, and every rate is floored at 0.
                int turnoverRate = Math.Max(0, play.TurnoverRate - rating / 5);
                int badRate = Math.Max(0, play.BadRate - rating / 2);
                int noGainRate = Math.Max(0, play.NoGainRate);
                int goodRate = Math.Max(0, play.GoodRate + rating / 2);
                int touchdownRate = Math.Max(0, play.TouchdownRate + rating / 5);

                // roll determines actual outcome, rating shifts the probabilities
                var roll = Utilities.Random.Next(0, touchdownRate + goodRate + play.AverageRate + noGainRate + badRate + turnoverRate);

                if (roll < turnoverRate)
                {
                    // Turnover spots are measured from the old offense's goal line and clamped to
                    // 1 to 99 before being mirrored for the new offense.
                    var newYardLine = YardLine;

                    switch (play.Type)
                    {
                        case OffensivePlayType.Run:
                            result = "The running back fumbles--recovered by the defense!";
                            newYardLine = YardLine + Utilities.Random.Next(-10, 10);
                            break;
                        default:
                            // Of pass turnovers, 2 in 5 are sacks with a fumble 2 to 10 yards
                            // behind the line, 2 in 5 are interceptions and 1 in 5 is a receiver
                            // fumble.
                            switch (Utilities.Random.Next(5))
                            {
                                case 0:
                                case 1:
                                    result = "The QB is hit and fumbles--recovered by the defense!";
                                    newYardLine = YardLine + Utilities.Random.Next(-10, -1);
                                    break;
                                case 2:
                                case 3:
                                    result = "The pass is intercepted by the defense!";
                                    // Here Random.Next excludes the high end of the range, unlike
                                    // the inclusive gain rolls below.
                                    newYardLine = YardLine + Utilities.Random.Next(play.AverageRangeLow, play.AverageRangeHigh);
                                    break;
                                default:
                                    result = "The WR fumbles--recovered by the defense!";
                                    newYardLine = YardLine + Utilities.Random.Next(play.GoodRangeLow, play.GoodRangeHigh);
                                    break;
                            }
                            break;
                    }

                    // At YardLine 30, an interception 20 yards downfield (spot 50) gives the new
                    // offense the ball at 50; a fumble at YardLine 5 and 8 yards back clamps to 1,
                    // so the new offense starts at 99.
                    ChangePossession(100 - Math.Min(99, Math.Max(1, newYardLine)));
                }
                else
                {
                    int yards;
                    // Outcome buckets are checked in a fixed order: turnover, bad, no gain,
                    // average, good, and the remainder is a touchdown. The total matches the
                    // roll's upper bound, so each bucket's chance is its rate divided by the
                    // total.
                    if (roll < turnoverRate + badRate)
                    {
                        yards = Utilities.Random.Next(play.BadRangeLow, play.BadRangeHigh + 1);
                    }
                    else if (roll < turnoverRate + badRate + noGainRate)
                    {
                        yards = 0;
                    }
                    else if (roll < turnoverRate + badRate + noGainRate + play.AverageRate)
                    {
                        yards = Utilities.Random.Next(play.AverageRangeLow, play.AverageRangeHigh + 1);
                    }
                    else if (roll < turnoverRate + badRate + noGainRate + play.AverageRate + goodRate)
                    {
                        yards = Utilities.Random.Next(play.GoodRangeLow, play.GoodRangeHigh + 1);
                    }
                    else
                    {
                        // A touchdown roll asks for 100 yards, which the cap below cuts to exactly
                        // the distance to the goal line.
                        yards = 100;
                    }

                    // no more yards to the end zone
                    yards = Math.Min(100 - YardLine, yards);

                    string direction;
                    // Cosmetic only: picks one of three directions for the message, and sacks do
                    // not use it.
                    switch (Utilities.Random.Next(3))
                    {
                        case 0:
                            direction = "to the left";
                            break;
                        case 1:
                            direction = "up the middle";
                            break;
                        default:
                            direction = "to the right";
                            break;
                    }

                    // A pass that gains no yards is reported as incomplete, and a pass that loses
                    // yards is reported as a sack.
                    if (yards > 0)
                    {
                        switch (play.Type)
                        {
                            case OffensivePlayType.ShortPass:
                            case OffensivePlayType.DeepPass:
                                result = string.Format("{0} {1} complete for a {2} yard gain", play.Name, direction, yards);
                                break;
                            case OffensivePlayType.Run:
                                result = string.Format("{0} {1} for a {2} yard gain", play.Name, direction, yards);
                                break;
                            default:
                                throw new ArgumentException("Unexpected OffensivePlay.Type");
                        }
                    }
                    else if (yards < 0)
                    {
                        switch (play.Type)
                        {
                            case OffensivePlayType.ShortPass:
                            case OffensivePlayType.DeepPass:
                                result = string.Format("The QB is sacked for a {0} yard loss", -yards);
                                break;
                            case OffensivePlayType.Run:
                                result = string.Format("{0} {1} for a {2} yard loss", play.Name, direction, -yards);
                                break;
                            default:
                                throw new ArgumentException("Unexpected OffensivePlay.Type");
                        }
                    }
                    else
                    {
                        switch (play.Type)
                        {
                            case OffensivePlayType.ShortPass:
                            case OffensivePlayType.DeepPass:
                                result = string.Format("{0} {1} incomplete", play.Name, direction);
                                break;
                            case OffensivePlayType.Run:
                                result = string.Format("{0} {1} for no gain", play.Name, direction);
                                break;
                            default:
                                throw new ArgumentException("Unexpected OffensivePlay.Type");
                        }
                    }

                    // The down and distance are updated before scoring is checked; the branches
                    // below reset them when possession changes or a first down is made.
                    YardLine = YardLine + yards;
                    Down = Down + 1;
                    YardsToGo = YardsToGo - yards;

                    // Because gains are capped at the distance to the goal line, YardLine can
                    // reach exactly 100 but not more.
                    if (YardLine >= 100)
                    {
                        result += " - TOUCHDOWN!";

                        if (OffenseTeam == HomeTeam)
                        {
                            HomeTeamScore += 7;
                        }
                        else
                        {
                            AwayTeamScore += 7;
                        }

                        ChangePossession(20);
                    }
                    else if (this.YardLine < 0)
                    {
                        // This suffix is replaced below; the defense scores 2 and, after
                        // ChangePossession, also takes the ball at its own 40. YardLine exactly 0
                        // is not a safety.
                        result += " - SAFETY!";

                        if (OffenseTeam == HomeTeam)
                        {
                            result = string.Format("Tackled for a loss - {0} SAFETY!", AwayTeam.Name);
                            AwayTeamScore += 2;
                        }
                        else
                        {
                            result = string.Format("Tackled for a loss - {0} SAFETY!", HomeTeam.Name);
                            HomeTeamScore += 2;
                        }

                        // The offense has already switched, so the team that scored the safety
                        // starts at its own 40.
                        ChangePossession(40);
                    }
                    else if (YardsToGo <= 0)
                    {
                        // Checked before the down limit, so gaining the distance on fourth down
                        // converts instead of turning the ball over.
                        result += " - FIRST DOWN!";
                        Down = 1;
                        YardsToGo = Math.Min(10, 100 - YardLine);
                    }
                    else if (Down == 5)
                    {
                        result += " - TURNOVER ON DOWNS!";
                        // Down 5 means fourth down failed; the defense takes over at the mirrored
                        // spot.
                        ChangePossession(100 - YardLine);
                    }
                }
            }

            // Time runs for every play type, including kicks and scores.
            var seconds = Utilities.Random.Next(5, 40);
            SecondsLeft -= seconds;

            // Seconds that overrun the end of a quarter are discarded, and the next quarter starts
            // with a full 900.
            if (SecondsLeft <= 0)
            {
                SecondsLeft = 900;
                Quarter += 1;
                if (Quarter == 3)
                {
                    // Setting the away team as offense makes ChangePossession hand the ball to the
                    // home team at its 20; Reset gives the away team the first possession, so each
                    // team starts one half.
                    OffenseTeam = AwayTeam;
                    ChangePossession(20);
                    result += " - HALFTIME!";
                }
            }

            // Quarter 5 is the end of the game, which IsOver reports; no further plays are blocked
            // by this method.
            if (Quarter == 5)
            {
                result = result + " - GAME OVER!";
            }

            // Saves and notifies after every play, so a restart resumes from this point.
            OnGameChanged();
            return result;
        }

        /// <summary>
        /// Starts a new game and saves it, replacing any stored game.
        /// </summary>
        public static void Reset(Team awayTeam, Team homeTeam, bool useLimitedPlaybook)
        {
            // Assigned to the field so that the Current getter below returns this game without
            // loading from storage.
            _current = new Game();
            Game.Current.HomeTeam = homeTeam;
            Game.Current.AwayTeam = awayTeam;
            Game.Current.OffenseTeam = Game.Current.HomeTeam;
            Game.Current.HomeTeamScore = 0;
            Game.Current.AwayTeamScore = 0;
            // Offense is set to home first so that this call flips possession to the away team,
            // starting at its 20 on first and 10.
            Game.Current.ChangePossession(20);
            Game.Current.Quarter = 1;
            Game.Current.SecondsLeft = 15 * 60;
            Game.Current.UseLimitedPlaybook = useLimitedPlaybook;
            Game.Current.OnGameChanged();
        }

        /// <summary>
        /// Chooses PendingOffensivePlay from the away team's playbook by down and distance, then
        /// picks uniformly among the candidates. Duplicate entries in the candidate list make those
        /// plays more likely.
        /// </summary>
        public void SelectAIOffense()
        {
            var basicOffense = AwayTeam.OffensivePlays;

            IEnumerable<OffensivePlay> choices;

            // On fourth down it always kicks: a field goal from the 60 onward and a punt
            // otherwise. These lists are not checked for being empty, unlike the non-kicking
            // branch.
            if (Down == 4)
            {
                if (YardLine >= 60)
                {
                    choices = AwayTeam.OffensivePlays.Where(item => item.Type == OffensivePlayType.FieldGoal);
                }
                else
                {
                    choices = AwayTeam.OffensivePlays.Where(item => item.Type == OffensivePlayType.Punt);
                }
            }
            else
            {
                // Excludes kicks and the two special-purpose formations, goal line and hail mary,
                // from normal play calling.
                choices = basicOffense.Where(item => item.Type != OffensivePlayType.Punt && item.Type != OffensivePlayType.FieldGoal && item.Formation != OffensivePlayFormation.GoalLine && item.Formation != OffensivePlayFormation.HailMary);

                if (Down == 3)
                {
                    if (YardsToGo == 1)
                    {
                        // Third and 1 uses only goal-line plays, taken from the unfiltered
                        // playbook.
                        choices = basicOffense.Where(item => item.Formation == OffensivePlayFormation.GoalLine);
                    }
                    else if (YardsToGo <= 3)
                    {
                        // focus on running or short high probability passes
                        choices = choices.Where(item => ((item.AverageRangeHigh + item.AverageRangeLow) / 2) > YardsToGo && item.AverageRangeLow > YardsToGo);
                    }
                    else
                    {
                        // Uses the integer midpoint of the average range; for third and 5, Off
                        // Tackle's midpoint (0 + 7) / 2 = 3 fails, while Cross's 12 passes.
                        choices = choices.Where(item => ((item.AverageRangeHigh + item.AverageRangeLow) / 2) > YardsToGo);
                    }
                }
                else
                {
                    // more variety on 1st/2nd downs
                    choices = choices.Concat(choices.Where(item => ((item.AverageRangeHigh + item.AverageRangeLow) / 2) > YardsToGo)).Concat(choices.Where(item => ((item.GoodRangeHigh + item.GoodRangeLow) / 2) > YardsToGo));
                }

                // Falls back to the three plays with the largest AverageRangeHigh when no play
                // qualifies, for example on a long third down.
                if (choices.Count() == 0)
                {
                    // ToList fixes the fallback list so that Count and Skip below see the same
                    // three plays.
                    choices = basicOffense.OrderByDescending(item => item.AverageRangeHigh).Take(3).ToList();
                }
            }

            // Random.Next(count) gives an index from 0 to count - 1, so every entry, including
            // duplicates, is equally likely.
            PendingOffensivePlay = choices.Skip(Utilities.Random.Next(choices.Count())).First();
        }

        /// <summary>
        /// Picks PendingDefensivePlay from the away team's defensive playbook to match the
        /// formation of the pending offensive play, so SelectAIOffense or another assignment must
        /// come first. Goal line meets goal line, hail mary meets dime, and kicks meet special
        /// teams. Any other formation picks uniformly among the defenses that are not one of those
        /// three.
        /// </summary>
        public void SelectAIDefense()
        {
            var basicDefense = AwayTeam.DefensivePlays;

            IEnumerable<DefensivePlay> choices;

            switch (PendingOffensivePlay.Formation)
            {
                case OffensivePlayFormation.GoalLine:
                    choices = AwayTeam.DefensivePlays.Where(item => item.Formation == DefensivePlayFormation.GoalLine);
                    break;
                case OffensivePlayFormation.HailMary:
                    choices = AwayTeam.DefensivePlays.Where(item => item.Formation == DefensivePlayFormation.Dime);
                    break;
                case OffensivePlayFormation.FieldGoal:
                case OffensivePlayFormation.Punt:
                    choices = AwayTeam.DefensivePlays.Where(item => item.Formation == DefensivePlayFormation.SpecialTeams);
                    break;
                default:
                    choices = AwayTeam.DefensivePlays.Where(item => item.Formation != DefensivePlayFormation.SpecialTeams && item.Formation != DefensivePlayFormation.Dime && item.Formation != DefensivePlayFormation.GoalLine);
                    break;
            }

            // Picks one matching play uniformly at random, as in SelectAIOffense.
            PendingDefensivePlay = choices.Skip(Utilities.Random.Next(choices.Count())).First();
        }
    }
}
