/*
 * Carries one search string, set only in the constructor and returned unchanged.
 */
using System;

namespace searchctl
{
public class SearchEventArgs : EventArgs
 {
	public SearchEventArgs(String search)
	{
		this.search = search;
	}
	
	public String SearchString
	{
		get
		{
			return search;
		}
	}
	
	private String search;
 }
}
