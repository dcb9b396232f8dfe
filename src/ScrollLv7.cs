/*
 * Drives a vertical, looping strip of hop images around the center marker. Each frame Update
 * rebuilds the distance arrays, and ScrollHop measures each image from hop[amount] to
 * hop[amount+arrayLength-1] against the center's world y. It moves images that drift past 2 units
 * by a whole strip length and enables the BoxCollider2D only on the image near the centre. Unless
 * a drag is under way, it also eases the panel toward the closest image. ScrollHopPos does the
 * same for hopPos without touching colliders. Because dragging and amount are static, all
 * instances share them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollLv7 : MonoBehaviour {
	public RectTransform panel; //Reference to the panel that holds the images

	public Image[] hop;
	public Image[] hopPos;

	public GameObject nextScroll;
	public GameObject backScroll;
	public RectTransform center;
	public bool checkNext=false;
	public bool checkThay=false;
	
	public float[] distance;
	public float[] distancePos;

	public float[] distReposition;
	public float[] distRepositionPos;

	 int imgDistance;
	 public static int arrayLength=5;
	 int constance =0;
	
	int minImgNum;
	public static bool dragging = false;
	public static int amount=0;
	
	void Start () {
		// imgDistance is the spacing of the first two images, truncated to int: hop[0] at y 0 and
		// hop[1] at y -150.6 give 150, and with arrayLength 5 a wrap then moves an image 750.
		imgDistance = (int)Mathf.Abs (hop [1].GetComponent<RectTransform>().anchoredPosition.y -hop [0].GetComponent<RectTransform>().anchoredPosition.y);
	}
	
	void Update () {
		
		// Rebuilt every frame at the current arrayLength, so the public arrays hold only this
		// frame's values and always match the loop bounds.
		distance = new  float[arrayLength];
		distReposition = new  float[arrayLength];


		distancePos = new  float[arrayLength];
		distRepositionPos = new  float[arrayLength];

		ScrollHop ();
		

		
		
		
	}
	void ScrollHop()
	{
		

		for(int i=0;i<arrayLength;i++)
		{
			distReposition [i]=center.GetComponent<RectTransform>().position.y-hop [i+amount].GetComponent<RectTransform>().position.y;
			distance[i]=Mathf.Abs(distReposition[i]);
			
			// distReposition is center minus image in world y: above 2 the image lies below the
			// centre and is lifted by arrayLength*imgDistance, and below -2 it is lowered by the
			// same amount.
			if(distReposition[i]>2)
			{
				float x=hop[i+amount].GetComponent<RectTransform>().anchoredPosition.x;
				float y=hop[i+amount].GetComponent<RectTransform>().anchoredPosition.y;
				Vector2 newAnchoredPos= new Vector2(x,y+(arrayLength*imgDistance));
				hop[i+amount].GetComponent<RectTransform>().anchoredPosition=newAnchoredPos;
			}
			if(distReposition[i]<-2)
			{
				float x=hop[i+amount].GetComponent<RectTransform>().anchoredPosition.x;
				float y=hop[i+amount].GetComponent<RectTransform>().anchoredPosition.y;
				Vector2 newAnchoredPos= new Vector2(x,y-(arrayLength*imgDistance));
				hop[i+amount].GetComponent<RectTransform>().anchoredPosition=newAnchoredPos;
			}
			
		}
		
		for(int i=0;i<arrayLength;i++)
		{
			// Ties go to the last matching index, since each later match overwrites minImgNum.
			if(Mathf.Min(distance)==distance[i])
			{
				minImgNum=i+amount;
			}
			if(checkThay==false)
			{
				// A distance of exactly 1.2 meets neither test, so that collider keeps its
				// previous state; with checkThay true no collider is changed at all.
				if(distance[i]<1.2f)
				{
				
					hop[i+amount].GetComponent<BoxCollider2D>().enabled = true;

				
				}
				else if(distance[i]>1.2f)
				{
				
					hop[i+amount].GetComponent<BoxCollider2D>().enabled=false;
				
				}
			}
			
		}
		if(!dragging)
		{
			LerpToIMG(-hop[minImgNum].GetComponent<RectTransform>().anchoredPosition.y);
		}
	}

	void ScrollHopPos()
	{
		for(int i=0;i<arrayLength;i++)
		{
			distRepositionPos [i]=center.GetComponent<RectTransform>().position.y-hopPos [i+amount].GetComponent<RectTransform>().position.y;
			distancePos[i]=Mathf.Abs(distRepositionPos[i]);
			
			if(distRepositionPos[i]>2)
			{
				float x=hopPos[i+amount].GetComponent<RectTransform>().anchoredPosition.x;
				float y=hopPos[i+amount].GetComponent<RectTransform>().anchoredPosition.y;
				Vector2 newAnchoredPos= new Vector2(x,y+(arrayLength*imgDistance));
				hopPos[i+amount].GetComponent<RectTransform>().anchoredPosition=newAnchoredPos;
			}
			if(distRepositionPos[i]<-2)
			{
				float x=hopPos[i+amount].GetComponent<RectTransform>().anchoredPosition.x;
				float y=hopPos[i+amount].GetComponent<RectTransform>().anchoredPosition.y;
				Vector2 newAnchoredPos= new Vector2(x,y-(arrayLength*imgDistance));
				hopPos[i+amount].GetComponent<RectTransform>().anchoredPosition=newAnchoredPos;
			}
			
		}
		
		for(int i=0;i<arrayLength;i++)
		{
			if(Mathf.Min(distancePos)==distancePos[i])
			{
				minImgNum=i+amount;
				

			}


		}
		if(!dragging)
		{
			LerpToIMG(-hopPos[minImgNum].GetComponent<RectTransform>().anchoredPosition.y);
		}
	}
	void LerpToIMG(float position)
	{
		// t is deltaTime*10, so at 60 frames per second the panel covers about a sixth of the
		// remaining gap each frame; a frame longer than 0.1 seconds clamps t to 1 and snaps.
		float newY=Mathf.Lerp(panel.anchoredPosition.y,position,Time.deltaTime*10f);
		Vector2 newPos=new Vector2(panel.anchoredPosition.x,newY);
		panel.anchoredPosition=newPos;
		
	}
	public void StartDrag ()
	{
		dragging = true;
	}
	
	public void EndDrag ()
	{
		dragging = false;
	}


}
