using Spine.Unity;
using UnityEngine;

/// <summary>
/// Holds the left teammate's skeleton; Level7Manager plays animation names taken from SophieLv7,
/// not these fields.
/// </summary>
public class DongDoiTraiLv7 : MonoBehaviour
{
    public SkeletonAnimation skeleton;
    [Spine.Unity.SpineAnimation]
    public string dung, nhay, vaytay, dachan, lactay;
    // Start is called before the first frame update
    void Start()
    {
        skeleton = GetComponent<SkeletonAnimation>();
    }
}
