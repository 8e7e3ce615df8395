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
    /// DefensePanel
    /// </summary>
    public partial class DefensePanel : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.TextBlock _statusTextBlock;
        internal System.Windows.Controls.StackPanel _playsPanel;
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/ZaldeNo.SimpleFootball.WP7;component/Controls/DefensePanel.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this._statusTextBlock = ((System.Windows.Controls.TextBlock)(this.FindName("_statusTextBlock")));
            this._playsPanel = ((System.Windows.Controls.StackPanel)(this.FindName("_playsPanel")));
        }
    }
}

#pragma warning restore 1591
