/*
 * Declares a handler signature taking a sender and a SearchEventArgs.
 */
namespace searchctl
{
	public delegate void SearchDownEventHandler(object sender,SearchEventArgs e);
}
