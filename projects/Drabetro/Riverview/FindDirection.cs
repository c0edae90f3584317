/*
 * The two search directions the find dialog offers.
 */
namespace Drabetro.Riverview
{
	public enum FindDirection
	{
		Up,
		Down
	}
}
