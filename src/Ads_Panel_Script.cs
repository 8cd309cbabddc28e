// SCAFFOLD issue 4: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ads_Panel_Script : MonoBehaviour
{
	public void Inter_is_Failed() { } //SCAFFOLD issue 4
	public void Inter_is_Ready() { } //SCAFFOLD issue 4
	public void Reward_is_Received(int p0) { } //SCAFFOLD issue 4
	public void Video_is_Failed() { } //SCAFFOLD issue 4
	public void Video_is_Ready() { } //SCAFFOLD issue 4
}
