/*
 * Holds three Spine animation names chosen in the inspector and caches the attached
 * SkeletonAnimation at Start.
 */
using Spine.Unity;
using UnityEngine;

public class EvanLv4 : MonoBehaviour {

	[SpineAnimation]
	public string dung;
	[SpineAnimation]
	public string dung2;
	[SpineAnimation]
	public string dung3;

	public SkeletonAnimation skeleton;
	// Use this for initialization
	void Start () {
		skeleton = GetComponent<SkeletonAnimation>();
    }
	
}
