/*
 * Five public per-check flags. The class stores them and has no logic.
 */
using UnityEngine;

public class EvanLv2 : MonoBehaviour {
	public bool checkThuoc,checkCan,checkHuyetAp,checkNhipTim,checkLucTay;
	
}
