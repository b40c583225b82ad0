// Stand-in for the SocialNetworks plug-in (the phone's share sheet): plain, each share is recorded
// as an event for the host to print.
using UnityEngine;

public static class SocialNetworks
{
	public static void ShareURL(string title, string url) { Host.Record("share: " + title + " " + url); }
}
