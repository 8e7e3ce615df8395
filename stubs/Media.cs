// Stand-in for the part of System.Windows.Media (Silverlight for Windows Phone 7) that the
// engine uses: Color, Colors and SolidColorBrush. The phone app builds against the real one.
namespace System.Windows.Media {
    public struct Color {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b) {
            return new Color { A = a, R = r, G = g, B = b };
        }
    }

    public static class Colors {
        public static Color Red {
            get { return Color.FromArgb(255, 255, 0, 0); }
        }

        public static Color Black {
            get { return Color.FromArgb(255, 0, 0, 0); }
        }

        public static Color Purple {
            get { return Color.FromArgb(255, 128, 0, 128); }
        }
    }

    public class SolidColorBrush {
        public SolidColorBrush(Color color) {
            this.Color = color;
        }

        public Color Color { get; private set; }
    }
}
