/*
 * Per-track data read by TrackSelectPane; additionalParam is copied into the race's track info.
 */
using UnityEngine;

public class TrackSelectInfo : MonoBehaviour
{
	public string displayName;
	public TrackInfo.Track track;
	public bool isReverse;
	public Material overviewMat;
	public int additionalParam = 0;
}
