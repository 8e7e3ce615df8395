#pragma warning disable 1591

namespace ZaldeNo.SimpleFootball.WP7 {
    using Microsoft.Phone.Controls;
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
    /// FaqPage
    /// </summary>
    public partial class FaqPage : Microsoft.Phone.Controls.PhoneApplicationPage {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.StackPanel _faqPanel;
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/ZaldeNo.SimpleFootball.WP7;component/Pages/FaqPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this._faqPanel = ((System.Windows.Controls.StackPanel)(this.FindName("_faqPanel")));
        }
    }
}

#pragma warning restore 1591
