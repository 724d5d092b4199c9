/*
 * Handler signatures for the server's join, leave and incoming-data events.
 */
namespace KPA1500_Remote
{
	public delegate void DataAvailableEventHandler(object sender, DataAvailableEventArgs e);
	public delegate void UserInOutEventHandler(object sender, UserInOutEventArgs e);
}
