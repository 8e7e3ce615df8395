#pragma warning disable 1591

namespace ZaldeNo.SimpleFootball.WP7 {
    using System;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Resources;
    
    
    /// <summary>
    /// MainPage
    /// </summary>
    public partial class MainPage : Microsoft.Phone.Controls.PhoneApplicationPage {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        internal Scoreboard _scoreboard;
        internal Field _field;
        internal System.Windows.Controls.TextBlock _playTextBlock;
        internal System.Windows.Controls.TextBlock _statusTextBlock;
        internal System.Windows.Controls.Button _selectPlayButton;
        internal OffensePanel _offensePanel;
        internal DefensePanel _defensePanel;
        internal System.Windows.Controls.Grid _menuPanel;
        internal System.Windows.Controls.Button _resumeButton;
        internal System.Windows.Controls.Button _newGameButton;
        internal System.Windows.Controls.Button _helpButton;
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/ZaldeNo.SimpleFootball.WP7;component/MainPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this._scoreboard = ((Scoreboard)(this.FindName("_scoreboard")));
            this._field = ((Field)(this.FindName("_field")));
            this._playTextBlock = ((System.Windows.Controls.TextBlock)(this.FindName("_playTextBlock")));
            this._statusTextBlock = ((System.Windows.Controls.TextBlock)(this.FindName("_statusTextBlock")));
            this._selectPlayButton = ((System.Windows.Controls.Button)(this.FindName("_selectPlayButton")));
            this._offensePanel = ((OffensePanel)(this.FindName("_offensePanel")));
            this._defensePanel = ((DefensePanel)(this.FindName("_defensePanel")));
            this._menuPanel = ((System.Windows.Controls.Grid)(this.FindName("_menuPanel")));
            this._resumeButton = ((System.Windows.Controls.Button)(this.FindName("_resumeButton")));
            this._newGameButton = ((System.Windows.Controls.Button)(this.FindName("_newGameButton")));
            this._helpButton = ((System.Windows.Controls.Button)(this.FindName("_helpButton")));
        }
    }
}

#pragma warning restore 1591
