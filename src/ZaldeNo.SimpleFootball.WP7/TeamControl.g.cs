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
    /// TeamControl
    /// </summary>
    public partial class TeamControl : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.TextBlock _nameTextBlock;
        internal System.Windows.Controls.Image _image;
        internal System.Windows.Controls.TextBlock _descriptionTextBlock;
        internal System.Windows.Shapes.Rectangle _runORectangle;
        internal System.Windows.Shapes.Rectangle _runDRectangle;
        internal System.Windows.Shapes.Rectangle _passORectangle;
        internal System.Windows.Shapes.Rectangle _passDRectangle;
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/ZaldeNo.SimpleFootball.WP7;component/Controls/TeamControl.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this._nameTextBlock = ((System.Windows.Controls.TextBlock)(this.FindName("_nameTextBlock")));
            this._image = ((System.Windows.Controls.Image)(this.FindName("_image")));
            this._descriptionTextBlock = ((System.Windows.Controls.TextBlock)(this.FindName("_descriptionTextBlock")));
            this._runORectangle = ((System.Windows.Shapes.Rectangle)(this.FindName("_runORectangle")));
            this._runDRectangle = ((System.Windows.Shapes.Rectangle)(this.FindName("_runDRectangle")));
            this._passORectangle = ((System.Windows.Shapes.Rectangle)(this.FindName("_passORectangle")));
            this._passDRectangle = ((System.Windows.Shapes.Rectangle)(this.FindName("_passDRectangle")));
        }
    }
}

#pragma warning restore 1591
