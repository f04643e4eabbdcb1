/*
 * Declares a handler signature identical to SearchDownEventHandler's; only the type name differs.
 */
namespace searchctl
{
	public delegate void SearchUpEventHandler(object sender,SearchEventArgs e);
}
