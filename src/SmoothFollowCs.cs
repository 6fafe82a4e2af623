/*
 * Drives a chase camera for the rider. Each frame it picks an offset in the target's local space
 * from the current view mode, eases toward it, and turns camera z into the distance score shown on
 * screen. Taps on two on-screen buttons switch between side and top views by tweening the camera's
 * rotation with iTween, and power mode forces a top view for ten seconds. When the run stops or
 * the horse dies, the camera eases to a rear view and the best distance is kept in PlayerPrefs.
 * Other scripts reach this camera through the static mee set in Start.
 */
using UnityEngine;

public class SmoothFollowCs : MonoBehaviour
{

	public Transform target;
	public GUIText _distance;
	public GameObject magnetIcon;
	public GameObject myDirectionLight;
	GUITexture changePosition;
	GUITexture changeTopPosition;
	public Camera cam;
	/// <summary>
	/// Holds 1 or 2 to pick one of the two side views; the side button swaps between them.
	/// </summary>
	public int changeCamPosition;
	/// <summary>
	/// Holds 1 or 2 to pick one of the two top views, used while onlyTopView is set.
	/// </summary>
	public int changeCamPosition2;
	public GameObject PlayAreaGUI;
	public static SmoothFollowCs mee = null;
	public float distance = 14.43f;
	public float height = -4.30f;
	public float damping = 7.0f;
	public bool smoothRotation = true;
	public float rotationDamping = 7.0f;
	public float smooth1 = 6.0f;
	bool failed = false;
	public int distanceTraveled;
	float startPoint;
	GameObject gm;
	static int firstPoint;
	public bool runOnGround = false;
	public bool runOnballs = false;
	public bool onTop = false;
	Vector3 requiredPos;
	Vector3 requiredAngle;
	Vector3 wantedPosition;
	public bool horseDead = false;
	bool airHeightTaken;
	float airHeight;
	/// <summary>
	/// When true, changeCamPosition2 picks the follow offset instead of changeCamPosition.
	/// </summary>
	public bool onlyTopView = false;
	/// <summary>
	/// Stays true from Start until changeStartingPos runs, so for the first 1.5 s the intro offset
	/// is used whatever changeCamPosition holds.
	/// </summary>
	private bool startingCamView = false;
	float camPosX, camPosY, camPosZ;
	/// <summary>
	/// Never assigned here, so it adds 0 to every height offset.
	/// </summary>
	int camheight;
	int BestDistance;

	
	void Start()
	{
		onlyTopView = false;
		changePosition = GameObject.Find("changePosition").guiTexture;
		changeTopPosition = GameObject.Find ("changeTopPosition").guiTexture;
		myDirectionLight.transform.rotation = Quaternion.Euler(48.22958f,208.8466f,226.192f);
		// Ends the intro view after 1.5 s; Update waits for this call to clear startingCamView.
		Invoke("changeStartingPos",1.5f);
		if(PlyerMStright.playerStraight)
		{
			PlyerMStright.playerStraight.StopRun = false;
		}
		mee = this;
		runOnGround = true;
		_distance.fontSize=Screen.width/35;
		startPoint = transform.position.z;
		// Being static, this count survives scene reloads and grows by one on each Start.
		firstPoint++;
		horseDead = false;
		startingCamView=true;
	}
	public void PlayAreaCheck()
	{
		if(!horseDead)
		{
			PlayAreaGUI.gameObject.SetActive(false);
		}
	}
	void changeStartingPos()
	{
		changeCamPosition = 1;
		changeCamPosition2 = 1;
		startingCamView = false;
		iTween.RotateTo(cam.gameObject,iTween.Hash("x",20,"y",330.95,"z",0,"time",4.0f,"delay",0.01,"easetype","easeOutExpo"));
		firstLightAngle();
	}
	public void firstLightAngle()
	{
		myDirectionLight.transform.rotation = Quaternion.Euler(50f,330f,0f);
	}
	void changePositionFun(Vector2 position)
	{
		// The side-view button only reacts while the horse is alive; the top-view button below has
		// no such check.
		if (changePosition.GetScreenRect().Contains(position))
		{
			if(!horseDead)
			{
				if(changeCamPosition==1)
				{
					onlyTopView = false;
					changeCamPosition = 2;
					iTween.RotateTo(cam.gameObject,iTween.Hash("x",9,"y",270,"z",0,"time",1.2f,"delay",0.01,"easetype","easeInOutQuint"));
				}
				else if(changeCamPosition==2)
				{
					onlyTopView = false;
					changeCamPosition=1;
					iTween.RotateTo(cam.gameObject,iTween.Hash("x",20,"y",330.95,"z",0,"time",1.2f,"delay",0.01,"easetype","easeInOutCirc"));
				}
			}
		}
		// Both top views set onlyTopView, so a tap here hands position control to
		// changeCamPosition2 until the side button or powermodeOff clears it.
		if (changeTopPosition.GetScreenRect().Contains(position))
		{
			if(changeCamPosition2==1)
			{
				changeCamPosition2 =2;
				iTween.RotateTo(cam.gameObject,iTween.Hash("x",50,"y",0,"z",0,"time",1.2f,"delay",0.01,"easetype","easeInOutCirc"));
				onlyTopView = true;
			}
			else if(changeCamPosition2==2)
			{
				changeCamPosition2 =1;
				iTween.RotateTo(cam.gameObject,iTween.Hash("x",15,"y",230,"z",0,"time",1.2f,"delay",0.01,"easetype","easeInOutCirc"));
				onlyTopView = true;
			}
		}
	}
	public void powerModeOn()
	{
		changeCamPosition2 =1;
		iTween.RotateTo(cam.gameObject,iTween.Hash("x",15,"y",230,"z",0,"time",1.2f,"delay",0.01,"easetype","easeInOutCirc"));
		onlyTopView = true;
		// The top view lasts 10 s, then powermodeOff restores side view 1; 3 s after that,
		// powermodeBool clears GameTesting, 13 s in all.
		Invoke("powermodeOff",10.0f);
		myDirectionLight.transform.rotation = Quaternion.Euler(48.22958f,208.8466f,226.192f);
	}
	void powermodeOff()
	{
		onlyTopView = false;
		changeCamPosition=1;
		iTween.RotateTo(cam.gameObject,iTween.Hash("x",20,"y",330.95,"z",0,"time",1.2f,"delay",0.01,"easetype","easeInOutCirc"));
		firstLightAngle();
		Invoke("powermodeBool",3.0f);
	}
	void powermodeBool()
	{
		PlyerMStright.mee.GameTesting = false;
	}
	void Update()
	{
		camPosX = transform.position.x;
		camPosY = transform.position.y;
		camPosZ = 4.5f;
		if (Input.GetMouseButtonDown (0)) 
		{
			changePositionFun(Input.mousePosition);
		}
		// Looks up the object named AJ whenever target is unset, including after the old target is
		// destroyed.
		if(!target)
		{
			target=GameObject.Find("AJ").transform;
		}
		if(target && PlyerMStright.playerStraight)
		{
			if(!PlyerMStright.playerStraight.StopRun && !horseDead)
			{
				if(!onlyTopView)
				{
					if(changeCamPosition==1 && !startingCamView)
					{
						// With the default distance of 14.43, this point sits 3 right, 4.2 up and
						// 9.93 behind the rider in the rider's local space.
						wantedPosition = target.TransformPoint(3,camheight+4.2f,-(distance - 4.5f));
					}
					else if(changeCamPosition==2 && !startingCamView)
					{
						wantedPosition = target.TransformPoint(8,camheight+4,-(distance-13));
					}
					if(startingCamView)
					{
						wantedPosition = target.TransformPoint(8,camheight+4,-(distance-13));
					}
				}
				if(onlyTopView)
				{
					if(changeCamPosition2==1)
					{
						wantedPosition = target.TransformPoint(4,camheight+2,-(distance - 15));
					}
					else if(changeCamPosition2==2)
					{
						wantedPosition = target.TransformPoint(0,camheight+15,-(distance - 3));
						
					}
				}

				// Easing scaled by frame time: at 60 fps with damping 7, the camera closes about
				// 12% of the remaining gap each frame.
				transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);

				if(PlyerMStright.playerStraight.isGround)
				{
					requiredPos = Vector3.Lerp(transform.position,new Vector3(camPosX, airHeight, wantedPosition.z - camPosZ), Time.deltaTime * damping * 4f);
				}
				else
				{
					// The airborne height is taken once, 0.5 below the camera, on the first frame
					// off the ground; airHeightTaken is not reset here, so later jumps keep that
					// first value.
					if(airHeightTaken==false)
					{
						airHeight = transform.position.y - 0.5f;
						airHeightTaken = true;
					}
					requiredPos = Vector3.Lerp(transform.position, new Vector3(camPosX,airHeight ,wantedPosition.z-camPosZ), Time.deltaTime * damping * 4f);
				}

				// The score comes from camera z alone: z = -1178 gives 0 and each 25 units adds 1,
				// so z = 1322 gives 100.
				distanceTraveled = Mathf.RoundToInt((transform.position.z + 1178f) / 25) ;
				_distance.text="Distance : "+distanceTraveled.ToString();
			}
			else
			{
				// When stopped or dead, the camera eases to a plain rear view 5 right, 3.2 up and
				// a full distance behind.
				wantedPosition = target.TransformPoint(5,camheight+3.2f,-distance);
				transform.position = Vector3.Lerp (transform.position, wantedPosition, Time.deltaTime * damping);
				// Runs every frame while stopped, but only writes when the score beats the stored
				// best.
				distanceFun();
				if(!failed)
				{
					failed =true;
				}
				else
				{
				}
			}
		}
	
	}
	void distanceFun()
	{
		// GetInt returns 0 for a missing key, so the first positive distance gets stored.
		if(distanceTraveled > PlayerPrefs.GetInt(GameEnums.Distance))
		{
			PlayerPrefs.SetInt(GameEnums.Distance,distanceTraveled);
		}
		else
		{
		}
	}
	void SmoothLookAt()
	{
		Vector3 relPlayerPosition =  target.position - transform.position;
		Quaternion lookTilted  = Quaternion.LookRotation(relPlayerPosition,Vector3.up);
		transform.rotation = Quaternion.Lerp(transform.rotation,lookTilted,smooth1 * Time.deltaTime); 
	}
}
