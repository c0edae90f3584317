/*
 * Transport security for a connection: none, TLS or SSL.
 */
namespace Drabetro.TaskMerlin
{
	public enum SecureConnectionType
	{
		None,
		TLS,
		SSL
	}
}
