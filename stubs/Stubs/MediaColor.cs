// Stand-in for WPF's System.Windows.Media.Color (PresentationCore), which Mono does not have:
// the ARGB struct and FromArgb that the program calls.
namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }
    }
}
