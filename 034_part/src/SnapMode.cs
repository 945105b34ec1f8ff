/*
 * Offers two snapping choices, either snap lines or a grid.
 */
#define TRACE
using System.Windows.Forms;
using System.Windows.Forms.Design;

internal enum SnapMode
{
	SnapLines,
	SnapToGrid
}
