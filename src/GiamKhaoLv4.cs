/*
 * Holds two Spine animation names chosen in the inspector and caches the attached
 * SkeletonAnimation at Start.
 */
using Spine.Unity;
using UnityEngine;

public class GiamKhaoLv4 : MonoBehaviour {
	[SpineAnimation]
	public string ngoi;
	[SpineAnimation]
	public string cambien;
	public SkeletonAnimation skeleton;

	// Use this for initialization
	void Start () {
		skeleton = GetComponent<SkeletonAnimation>();
    }
	
	
}
