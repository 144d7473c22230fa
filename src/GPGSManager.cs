/*
 * Connects the game to Unity's Social API. It logs in the local user, opens the leaderboard and
 * achievement screens, reports the player's money as a score and completes achievements. Awake
 * keeps one instance and keeps its object across scene loads, and Instance finds that instance for
 * callers. Each report method does nothing when the user is not authenticated; only the two Show
 * methods start a login instead. Most one-time achievements check a PlayerPrefs counter against an
 * exact value, so the caller must store the counter before calling the method.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GPGSManager : MonoBehaviour 
{
	#region Variables
	/// <summary>
	/// This field is public and static. It is set by the first Awake and by the Instance lookup.
	/// </summary>
	public static GPGSManager _instance;
	#endregion

	#region Properties
	public static GPGSManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<GPGSManager> ();
			}

			return _instance;
		}
	}
	#endregion

	#region Unity Callbacks

	/// <summary>
	/// The first instance to wake takes the static slot, and any later instance destroys its own
	/// GameObject.
	/// </summary>
	void Awake ()
	{
		//If this.gameObject does not exist, then create it. Otherwise, destroy the gameObject
		if (!_instance)
		{
			_instance = this;
		}
		else
		{
			Destroy (gameObject);
		}

		//Dont destroy the gameobject to which this component is attached.
		DontDestroyOnLoad (gameObject);
	}
	//Start
	void Start ()
	{
	}
	#endregion

	#region Google Play Related
	void LogIn()
	{
		// Authentication runs asynchronously. Its result is only logged, and no UI opens
		// afterward.
		Social.localUser.Authenticate ((bool success) => 
			{
				Debug.Log("Login " + success);
			});
	}

	//Show leaderboard.
	public void ShowLeaderboard()
	{
		if (Social.localUser.authenticated)
		{
			Social.ShowLeaderboardUI ();
		}
		else
		{
			// When the user is not logged in, this call only starts the login and shows nothing.
			// The leaderboard opens only on a later call made after login succeeds.
			LogIn ();
		}
	}

	//Show achievement.
	public void ShowAchievement()
	{
		if (Social.localUser.authenticated)
		{
			Social.ShowAchievementsUI ();
		}
		else
		{
			LogIn ();
		}
	}
		
	/// <summary>
	/// The function that wil add the score to leader board.
	/// </summary>
	/// <param name="money"></param>
	public void AddToLeaderBorad(float money)
	{
		// While the user is not authenticated the score is dropped, not queued for later.
		if (Social.localUser.authenticated) 
		{
			// The cast to long drops the fraction, so a money value of 1234.9 is reported as 1234.
			Social.ReportScore((long)money, "YOUR_LEADERBOARD_MONEY_ID", (bool success) => 
				{
					if(success)
					{
						Debug.Log("Update Money Success "+money);
					}
					else
					{
						Debug.Log("Update Money Fail");
					} 
				});
		}
	}

	#region Missions Achievemnet
	//Mission Complete
	public void MissionComplete(int missionNo)
	{
		if(Social.localUser.authenticated)
		{
			// Only 10, 20, 30, 40, 50, 60 and 70 map to an achievement, each reported at 100
			// percent. For example, missionNo 20 completes the second mission achievement, while
			// 15 or 80 reports nothing.
			switch (missionNo) 
			{
			case 10:
				Social.ReportProgress("YOUR_ACHIEVEMENT_MISSION_1_ID", 100.0f, (bool success) => 
					{
						Debug.Log("Mission 1 completed " + success);
					});
				break;
			case 20:
				Social.ReportProgress("YOUR_ACHIEVEMENT_MISSION_2_ID", 100.0f, (bool success) => 
					{
						Debug.Log("Mission 2 completed " + success);
					});
				break;
			case 30:
				Social.ReportProgress("YOUR_ACHIEVEMENT_MISSION_3_ID", 100.0f, (bool success) => 
					{
						Debug.Log("Mission 3 completed " + success);
					});
				break;
			case 40:
				Social.ReportProgress("YOUR_ACHIEVEMENT_MISSION_4_ID", 100.0f, (bool success) => 
					{
						Debug.Log("Mission 4 completed " + success);
					});
				break;
			case 50:
				Social.ReportProgress("YOUR_ACHIEVEMENT_MISSION_5_ID", 100.0f, (bool success) => 
					{
						Debug.Log("Mission 5 completed " + success);
					});
				break;
			case 60:
				Social.ReportProgress("YOUR_ACHIEVEMENT_MISSION_6_ID", 100.0f, (bool success) => 
					{
						Debug.Log("Mission 6 completed " + success);
					});
				break;
			case 70:
				Social.ReportProgress("YOUR_ACHIEVEMENT_MISSION_7_ID", 100.0f, (bool success) => 
					{
						Debug.Log("San Andreas Crime City King Completed " + success);
					});
				break;
			}
		}
	}
	#endregion

	//When you kills for the first time.
	public void KillAchievement()
	{
		// Reports only when "Kill" equals exactly 1 at the time of the call. A call made with the
		// counter already at 2, or one made while logged out, reports nothing.
		if(Social.localUser.authenticated && PlayerPrefs.GetInt("Kill") == 1)
		{
			Social.ReportProgress ("YOUR_ACHIEVEMENT_FIRST_KILL_ID", 100.0f, (bool success) => 
				{
					Debug.Log("First kill completed "+ success);
				});
		}
	}
	//Steel your first car
	public void SteelCar()
	{
		if(Social.localUser.authenticated && PlayerPrefs.GetInt("CarSteel") == 1)
		{
			Social.ReportProgress ("YOUR_ACHIEVEMENT_FIRST_CAR_STEAL_ID", 100.0f, (bool success) => 
				{
					Debug.Log("First car steel completed "+ success);
				});
		}
	}

	//Blast first car
	public void CarBlast()
	{
		if(Social.localUser.authenticated && PlayerPrefs.GetInt("CarBlast") == 1)
		{
			Social.ReportProgress ("YOUR_ACHIEVEMENT_FIRST_CAR_BLAST_ID", 100.0f, (bool success) => 
				{
					Debug.Log("First car blast completed "+ success);
				});
		}
	}

	//Fly first copter
	public void FlyCopter()
	{
		if(Social.localUser.authenticated && PlayerPrefs.GetInt("FlyCopter") == 1)
		{
			Social.ReportProgress ("YOUR_ACHIEVEMENT_FIRST_COPTER_FLY_ID", 100.0f, (bool success) => 
				{
					Debug.Log("First copter fly completed "+ success);
				});
		}
	}

	//Unlock Weapon
	public void WeaponUnlocked()
	{
		if(Social.localUser.authenticated && PlayerPrefs.GetInt("WeaponUnlocked") == 1)
		{
			Social.ReportProgress ("YOUR_ACHIEVEMENT_FIRST_WEAPON_UNLOCKED_ID", 100.0f, (bool success) => 
				{
					Debug.Log("Unlock first weapon completed "+ success);
				});
		}
	}

	//Entered In Dance Bar
	public void EnteredDanceBar()
	{
		if(Social.localUser.authenticated && PlayerPrefs.GetInt("EnteredDanceBar") == 1)
		{
			Social.ReportProgress ("YOUR_ACHIEVEMENT_FIRST_DANCE_BAR_ID", 100.0f, (bool success) => 
				{
					Debug.Log("Entered first dance bar completed "+ success);
				});
		}
	}

	//Entered top of any tower
	public void EnteredRoofTop()
	{
		if(Social.localUser.authenticated && PlayerPrefs.GetInt("EnteredRoofTop") == 1)
		{
			Social.ReportProgress ("YOUR_ACHIEVEMENT_FIRST_ROOFTOP_ID", 100.0f, (bool success) => 
				{
					Debug.Log("Entered first rooftop completed "+ success);
				});
		}
	}

	//Road Rampage
	public void RoadRampage()
	{
		// Unlike the other counter checks, this one needs the counter to equal exactly 5.
		if(Social.localUser.authenticated && PlayerPrefs.GetInt("RoadRampage") == 5)
		{
			Social.ReportProgress ("YOUR_ACHIEVEMENT_ROAD_RAMPAGE_ID", 100.0f, (bool success) => 
				{
					Debug.Log("Road Rampage completed succesfully "+ success);
				});
		}
	}

	//Cycle ride
	public void CycleRide()
	{
		if(Social.localUser.authenticated && PlayerPrefs.GetInt("CycleRide") == 1)
		{
			Social.ReportProgress ("YOUR_ACHIEVEMENT_CYCLE_RIDE_ID", 100.0f, (bool success) => 
				{
					Debug.Log("First cycle ride completed succesfully "+ success);
				});
		}
	}
	#endregion
}
