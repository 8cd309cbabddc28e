// SCAFFOLD issue 5: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Loader
{
	public static VoicePref_Scripts Voice; //SCAFFOLD issue 5
	public static Items itmc; //SCAFFOLD issue 5
	public static Language_Scripts lngc; //SCAFFOLD issue 5
	public static MainScript msc; //SCAFFOLD issue 5
}
