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
    using System.Windows.Shapes;
    
    
    /// <summary>
    /// OffensivePlayControl
    /// </summary>
    public partial class OffensivePlayControl : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.TextBlock _nameTextBlock;
        internal System.Windows.Controls.Image _image;
        internal System.Windows.Controls.TextBlock _typeTextBlock;
        internal System.Windows.Controls.TextBlock _formationTextBlock;
        internal System.Windows.Controls.TextBlock _guidanceTextBlock;
        internal System.Windows.Shapes.Rectangle _turnoverRectangle;
        internal System.Windows.Shapes.Rectangle _badRectangle;
        internal System.Windows.Shapes.Rectangle _noGainRectangle;
        internal System.Windows.Shapes.Rectangle _averageRectangle;
        internal System.Windows.Shapes.Rectangle _goodRectangle;
        internal System.Windows.Shapes.Rectangle _touchdownRectangle;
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/ZaldeNo.SimpleFootball.WP7;component/Controls/OffensivePlayControl.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this._nameTextBlock = ((System.Windows.Controls.TextBlock)(this.FindName("_nameTextBlock")));
            this._image = ((System.Windows.Controls.Image)(this.FindName("_image")));
            this._typeTextBlock = ((System.Windows.Controls.TextBlock)(this.FindName("_typeTextBlock")));
            this._formationTextBlock = ((System.Windows.Controls.TextBlock)(this.FindName("_formationTextBlock")));
            this._guidanceTextBlock = ((System.Windows.Controls.TextBlock)(this.FindName("_guidanceTextBlock")));
            this._turnoverRectangle = ((System.Windows.Shapes.Rectangle)(this.FindName("_turnoverRectangle")));
            this._badRectangle = ((System.Windows.Shapes.Rectangle)(this.FindName("_badRectangle")));
            this._noGainRectangle = ((System.Windows.Shapes.Rectangle)(this.FindName("_noGainRectangle")));
            this._averageRectangle = ((System.Windows.Shapes.Rectangle)(this.FindName("_averageRectangle")));
            this._goodRectangle = ((System.Windows.Shapes.Rectangle)(this.FindName("_goodRectangle")));
            this._touchdownRectangle = ((System.Windows.Shapes.Rectangle)(this.FindName("_touchdownRectangle")));
        }
    }
}

#pragma warning restore 1591
