/*
 * Stretches this object along one axis at Awake, so a background laid out for standardObj_width by
 * standardObj_height fills screens of other aspect ratios.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DalneroClass_BgAdjustorMenu : MonoBehaviour {

	[FormerlySerializedAs("standard_width")]
	public float standardObj_width = 800f;

	[FormerlySerializedAs("standard_height")]
	public float standardObj_height = 480f;


	void Awake()
	{
		SetBgSize ();
	}

	void SetBgSize()
	{
		float width = Screen.width;
		float height = Screen.height;
		if(transform != null)
		{
			float standardObj_WH_rate = standardObj_width/standardObj_height;//标准物品的宽高比
			//当前屏幕的宽高比
			float curScr_WH_rate = width/height;

			float change_rate = 0;
			// Example: the defaults give 800/480 = 1.667. A 2160x1080 screen (2.0) scales X by
			// 2.0/1.667 = 1.2, while a 4:3 screen (1.333) scales Y by 1.667/1.333 = 1.25.
			if(  curScr_WH_rate > standardObj_WH_rate )
			{
				change_rate = curScr_WH_rate/standardObj_WH_rate;
				//当前屏幕宽高比 >  标准管子的宽高比 ，变宽。
				this.transform.localScale = new Vector3(change_rate, 1, 1);
			}
			else
			{
				change_rate = standardObj_WH_rate / curScr_WH_rate;
				//当前屏幕宽高比 <  标准物体的宽高比 ，变高。
				this.transform.localScale = new Vector3(1, change_rate, 1);
			}
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
