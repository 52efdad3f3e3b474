/*
 * Declares the ServerInfo namespace with a SERVER_INFO class that has no members.
 */
namespace ServerInfo{
	public class SERVER_INFO{
	}
}
