/// <summary>
/// Names the three axis-aligned planes, numbered 0 to 2 as xy, xz, yz.
/// </summary>
public enum AxisPlane
{
	xy = 0,
	xz = 1,
	yz = 2
}
