namespace Drabetro.Riverview
{
	/// <summary>
	/// How a Panel3D draws its border: with its BorderStyle (StyleNormal) or as a 3D border in its
	/// Border3DStyle (Style3D).
	/// </summary>
	public enum BorderStyleType
	{
		StyleNormal,
		Style3D
	}
}
