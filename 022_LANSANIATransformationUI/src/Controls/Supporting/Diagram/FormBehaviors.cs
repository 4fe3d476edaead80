/*
 * Names form actions such as close, drag and edge or corner resizing; values are consecutive codes
 * from zero, not flags.
 */
namespace LANSANIA.Transformation.UI.Controls.Supporting.Diagram
{
	public enum FormBehaviors
	{
		None = 0x00,
		Close = 0x01,
		Drag = 0x02,
		Maximize = 0x03,
		Minimize = 0x04,
		TitleBar = 0x05,
		ResizeUpperLeft = 0x06,
		ResizeTop = 0x07,
		ResizeUpperRight = 0x08,
		ResizeRight = 0x09,
		ResizeLowerRight = 0x0a, 
		ResizeBottom = 0x0b,
		ResizeLowerLeft = 0x0c,
		ResizeLeft = 0x0d
	}
}
