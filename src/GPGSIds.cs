// SCAFFOLD issue 7: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class GPGSIds
{
	public static string leaderboard_bestarena_online; //SCAFFOLD issue 7
}
