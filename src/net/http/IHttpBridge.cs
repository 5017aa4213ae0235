/*
 * Requests the server list, passing an address and version parts.
 */
using Brirerix.net.http;

namespace Brirerix.net.http
{
	public interface IHttpBridge
	{
		HTTPRequestGetServers GetServers( string address, string major, string minor, string revision, string build, string branch );
	}
}
