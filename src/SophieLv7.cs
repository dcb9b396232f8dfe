/*
 * Holds a SkeletonAnimation and five animation name strings picked in the Inspector through
 * SpineAnimation attributes; Start overwrites skeleton with this object's own component.
 */
using UnityEngine;
using Spine.Unity;
public class SophieLv7 : MonoBehaviour
{
    public SkeletonAnimation skeleton;
    [SpineAnimation]
    public string dung;
    
    [SpineAnimation]
    public string nhay;
    
    [SpineAnimation]
    public string vaytay;
    [SpineAnimation]
    public string dachan;
    [SpineAnimation]
    public string lactay;
    // Start is called before the first frame update
    void Start()
    {
        skeleton = GetComponent<SkeletonAnimation>();
    }

}
