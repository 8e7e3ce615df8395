/*
 * Loads its XAML layout and has no further behaviour.
 */
namespace ZaldeNo.SimpleFootball.WP7
{
    public partial class FormationsPage
    {
        public FormationsPage()
        {
            this.InitializeComponent();
        }
    }
}
