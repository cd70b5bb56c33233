// Stand-in for Dotnetrix.Controls.TrackBar (third-party slider, not available here): the standard
// TrackBar, which in addition accepts a transparent BackColor as the designer code sets one.
namespace Dotnetrix.Controls
{
	public class TrackBar : System.Windows.Forms.TrackBar
	{
		public TrackBar()
		{
			SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
		}
	}
}
