using System;
using System.Collections.Generic;
using System.Linq;

using ZaldeNo.SimpleFootball.Engine;

namespace ZaldeNo.SimpleFootball.Example {
    /// <summary>
    /// Plays the phone pages' part from the console: a new game as NewGamePage starts it, or the
    /// saved one as MainPage resumes it, then one home team play a line as MainPage runs them.
    /// </summary>
    public static class Program {
        /// <summary>
        /// There is no marketplace here, so the example runs as the app does before a purchase:
        /// in trial mode, behind the trial checks of NewGamePage and MainPage.
        /// </summary>
        private const bool InTrialMode = true;

        public static int Main(String[] args) {
            if (args.Length > 0) {
                Team homeTeam = Game.Teams.FirstOrDefault(item => item.Name == args[0]);
                Team awayTeam = Game.Teams.FirstOrDefault(item => args.Length > 1 && item.Name == args[1]);
                if (homeTeam == null || awayTeam == null) {
                    Console.WriteLine("Unknown team. The teams are: {0}", String.Join(", ", Game.Teams));
                    return 1;
                }
                bool useLimitedPlaybook = args.Length > 2 && args[2] == "limited";
                if (InTrialMode && (homeTeam.Name != "Gladiators" || awayTeam.Name != "Clowns" || !useLimitedPlaybook)) {
                    Console.WriteLine("In Trial mode you may only play as the Gladiators against the Clowns with the Limited Playbook.");
                    return 1;
                }
                Game.Reset(awayTeam, homeTeam, useLimitedPlaybook);
            } else if (Game.Current == null) {
                Console.WriteLine("There is no saved game. Start one with: \"<home team>\" \"<away team>\" [limited]");
                return 1;
            }

            Console.WriteLine(Game.Current);
            while (!Game.Current.IsOver) {
                Game game = Game.Current;
                if (InTrialMode && game.SecondsLeft < 600) {
                    Console.WriteLine("You may only play 5 minutes of the first quarter in Trial mode.");
                    break;
                }
                if (game.OffenseTeam == game.HomeTeam) {
                    Console.WriteLine("OFFENSE - your play:");
                    game.PendingOffensivePlay = ReadPlay(game.HomeTeam.OffensivePlays, item => item.Guidance);
                    if (game.PendingOffensivePlay == null) break;
                    game.SelectAIDefense();
                } else {
                    game.SelectAIOffense();
                    Console.WriteLine("DEFENSE - {0} - {1} - Offense in {2} formation - your play:", game.DownAndToGo, game.FieldPosition, game.PendingOffensivePlay.Formation);
                    game.PendingDefensivePlay = ReadPlay(game.HomeTeam.DefensivePlays, item => item.Guidance);
                    if (game.PendingDefensivePlay == null) break;
                }
                Console.WriteLine(game.RunPlay());
                Console.WriteLine(game);
            }
            return 0;
        }

        /// <summary>
        /// Reads names until one is in the playbook, listing the playbook after each other name;
        /// null at the end of input.
        /// </summary>
        private static T ReadPlay<T>(List<T> playbook, Func<T, String> guidance) where T : class {
            String line;
            while ((line = Console.ReadLine()) != null) {
                T play = playbook.FirstOrDefault(item => item.ToString() == line.Trim());
                if (play != null) {
                    return play;
                }
                Console.WriteLine("\"{0}\" is not in the playbook:", line.Trim());
                foreach (T item in playbook) {
                    Console.WriteLine("{0}\n{1}", item, guidance(item));
                }
            }
            return null;
        }
    }
}
