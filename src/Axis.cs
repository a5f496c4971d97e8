/// <summary>
/// Names the three coordinate axes, numbered 0 to 2 in x, y, z order.
/// </summary>
public enum Axis
{
	x = 0,
	y = 1,
	z = 2
}
