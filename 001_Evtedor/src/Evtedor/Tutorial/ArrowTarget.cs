/*
 * Eight directions clockwise from Top, then None as the last value, 8.
 */
namespace Evtedor.Tutorial
{
	public enum ArrowTarget 
	{	
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        BottomLeft,
        Left,
        TopLeft,
		None
		}
}
