/// <summary>
/// Scales a button from its design page to this screen, keeping its own proportions: after
/// buttoncalculations, Screen.width / widthDivisor is its width and Screen.width / heightDivisor
/// its height.
/// </summary>
public class guiControl {
	public static float widthDivisor;
	public static float heightDivisor;

	public static void buttoncalculations(float width, float height, float pageWidth, float pageHeight)
	{
		// Both sides follow the page width's scale, so a 128x64 button on a 1280-wide page is a
		// tenth of the screen wide and half as high as it is wide.
		widthDivisor = pageWidth / width;
		heightDivisor = pageWidth / height;
	}
}
