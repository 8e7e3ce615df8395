/*
 * Builds the FAQ page by turning a fixed list of question and answer pairs into FaqItemControl
 * entries stacked in _faqPanel. The pairs are written inline in the constructor, so changing the
 * FAQ means editing that array. The panel shows them in exactly the order they appear there.
 */
namespace ZaldeNo.SimpleFootball.WP7
{
    public partial class FaqPage
    {
        public FaqPage()
        {
            // InitializeComponent must run first because it looks up _faqPanel from the XAML.
            // Before it runs, the field is null and the loop below could not add entries.
            this.InitializeComponent();

            // Each inner array is read by position: element 0 becomes the question and element 1
            // the answer. An entry with fewer than two strings makes faqItem[1] throw
            // IndexOutOfRangeException while the page is being constructed. Any strings beyond the
            // second are ignored.
            var faqItems = new[]
            {
                new[] {"How is the outcome of a play determined?", "Even though the performance of each play is determined randomly, effective coaching can make a significant difference. Each offensive play has a range of results that includes turnover, touchdown, loss, no gain, typical, and big gain rates. These rates are adjusted by three factors: the offense’s ability to run those types plays, the defense’s ability to defend those types of plays, and the play selected by the defense. In extreme cases, rates can be impacted by around 30%, most of which is based on the defensive play call."},
                new[] {"I picked the perfect defense, but they still scored a touchdown. Why?", "All plays have a certain level of randomness and most have a small likelihood of scoring a touchdown, turning the ball over, etc. Picking the right or wrong defense usually impacts the outcome, but sometimes players will make great plays on either side of the ball."},
                new[] {"How do I control which direction plays occur in? It seems random.", "It is random. Fortunately, it also has no impact on the outcome."},
                new[] {"What happens if I don't use the Special Teams defense against punts?", "You'll get pinned within your 10 yard line."},
                new[] {"What happens if I don't use the Special Teams defense against field goals?", "The kicker's percentage goes up. It's not guaranteed, but it's more likely."},
                new[] {"Can I manage the clock?", "Not at this time. All plays use up a random amount of time. As a result, it doesn't matter how long you take to call a play, etc."},
                new[] {"Does the AI cheat?", "No, but it's extremely lucky. It makes calls with the same knowledge you have."},
                new[] {"Do all teams have the same plays?", "Yes, at this time. This applies to both full and limited playbooks."},
                new[] {"Why don’t you have feature X? I can’t believe you shipped without it!", "We’re very sorry, but we had to cut feature X at the last minute. We knew it was critical, but there was really no way we could ship a quality game on time without dropping it. If you don’t mind, please drop us a note at support@company.example letting us know you’d like to have feature X and we’ll do our best to make it happen in a future update."},
                new[] {"Madden is a better game. Why isn’t this game like Madden? I really like Madden.", "Unfortunately, by playing this game you have implicitly accepted our terms of use, which bar you from playing any other football game, so just say goodbye to Madden. Please note that international users are also barred from playing soccer. At all. Seriously, what kind of football won’t let you use your hands?!? Obviously we’re kidding about this answer, but no, this game isn’t as good as Madden. It's still cool though."},
                new[] {"Can I make my own team?", "Yes. When you make your own game."},
                new[] {"Why does the AI team always start the game with the ball at the 20?", "It was easier for us that way. The play simulation and AI strategy were easy, but we just couldn’t figure out the coin flip logic."},
            };

            // Adds one control per pair in array order, so the first pair listed comes first in
            // the panel; a duplicate pair would simply appear twice.
            foreach (var faqItem in faqItems)
            {
                // Question and Answer are set through the object initializer right after the
                // control is constructed, before it joins the panel.
                _faqPanel.Children.Add(new FaqItemControl { Question = faqItem[0], Answer = faqItem[1] });
            }
        }
    }
}
