// Stand-in for the native sharing plug-in: ShareURL records what would be shared.
using System.Collections.Generic;

public class SocialNetworks {

	// Text and link of each share, in order, for a host or test to read.
	public static List<string> shared = new List<string>();

	public static void ShareURL (string text, string url) {
		shared.Add(text + url);
	}
}
