using UnityEngine;
using ZENVOVIK;

/// <summary>
/// Persistent owner of the saved PlayerData. It loads on start, saves on quit and on every level
/// clear, and counts objective progress for the current level.
/// </summary>
public class PlayerManager : MonoBehaviour 
{
	#region Variables
	public PlayerData playerData;

	public int spawnId;

	private static PlayerManager _instance;
	#endregion

	#region Properties
	/// <summary>
	/// currentLevel is 1-based, so level 1 reads levelData[0]. Once the last level is cleared it
	/// is one past the entries, and the last level's data is read.
	/// </summary>
	public LevelData CurrentLevelData
	{
		get
		{
			return playerData.levelData[Mathf.Min (playerData.currentLevel, playerData.levelData.Length)-1];
		}
	}
	public static PlayerManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<PlayerManager> ();
			}

			return _instance;
		}
	}
	#endregion

	#region Unity Callbacks
	/// <summary>
	/// The first instance to wake keeps the static reference, and any later copy destroys its own
	/// game object.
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
	void Start () 
	{
		LoadData ();
	}

	void OnApplicationQuit ()
	{
		SaveData ();
	}
	#endregion

	#region Custom Functions
	private void LoadData ()
	{
		// Without a save file, the values set on this component are written as the first save.
		if (DataSerialization.IsFileExists (playerData.FileName)) 
		{
			// The loaded object replaces the whole reference, including its FileName.
			playerData = DataSerialization.Load<PlayerData> (playerData.FileName);
		} 
		else 
		{
			SaveData ();
		}
	}

	/// <summary>
	/// Saves the data.
	/// </summary>
	public void SaveData ()
	{
		DataSerialization.Save (playerData.FileName, playerData);
	}

	/// <summary>
	/// Deletes the data.When player destroys the game.
	/// </summary>
	void DeleteData ()
	{
		DataSerialization.Save (playerData.FileName, string.Empty);
	}

	/// <summary>
	/// Updates the objective.
	/// </summary>
	/// <param name="objectiveType">Objective type.</param>
	public void UpdateObjective(ObjectiveType objectiveType)
	{
		// Each counter stops at the level's target, so surplus events are ignored and
		// ObjectiveCompleted fires once, on reaching the target exactly.
		switch (objectiveType) 
		{
		case ObjectiveType.stealCars:
			if(playerData.stealCars < CurrentLevelData.stealCars)
			{
				playerData.stealCars++;
				InputManager.INPUT_MANAGER.UpdateObjective ();
				//Objective Completed Check
				if (playerData.stealCars == CurrentLevelData.stealCars) 
				{
					InputManager.INPUT_MANAGER.ObjectiveCompleted (objectiveType);
				}
			}
			break;
		case ObjectiveType.stealCopter:
			if(playerData.stealCopter < CurrentLevelData.stealCopter)
			{
				playerData.stealCopter++;
				InputManager.INPUT_MANAGER.UpdateObjective ();
				//Objective Completed Check
				if (playerData.stealCopter == CurrentLevelData.stealCopter) 
				{
					InputManager.INPUT_MANAGER.ObjectiveCompleted (objectiveType);
				}
			}
			break;
		case ObjectiveType.killPeople:
			if(playerData.killPeople < CurrentLevelData.killPeople)
			{
				playerData.killPeople++;
				InputManager.INPUT_MANAGER.UpdateObjective ();
				//Objective Completed Check
				if (playerData.killPeople == CurrentLevelData.killPeople) 
				{
					InputManager.INPUT_MANAGER.ObjectiveCompleted (objectiveType);
				}
			}
			break;
		case ObjectiveType.blastCars:
			if(playerData.blastCars < CurrentLevelData.blastCars)
			{
				playerData.blastCars++;
				InputManager.INPUT_MANAGER.UpdateObjective ();
				//Objective Completed Check
				if (playerData.blastCars == CurrentLevelData.blastCars) 
				{
					InputManager.INPUT_MANAGER.ObjectiveCompleted (objectiveType);
				}
			}
			break;
		case ObjectiveType.killPeopleByCar:
			if(playerData.killPeopleByCar < CurrentLevelData.killPeopleByCar)
			{
				playerData.killPeopleByCar++;
				InputManager.INPUT_MANAGER.UpdateObjective ();
				//Objective Completed Check
				if (playerData.killPeopleByCar == CurrentLevelData.killPeopleByCar) 
				{
					InputManager.INPUT_MANAGER.ObjectiveCompleted (objectiveType);
				}
			}
			break;
		// This counter is not part of IsCurrentLevelCleared, so a level can clear without it.
		case ObjectiveType.shareScreenshot:
			if(playerData.shareScreenshot < CurrentLevelData.shareScreenshot)
			{
				playerData.shareScreenshot++;
				InputManager.INPUT_MANAGER.UpdateObjective ();
				//Objective Completed Check
				if (playerData.shareScreenshot == CurrentLevelData.shareScreenshot) 
				{
					InputManager.INPUT_MANAGER.ObjectiveCompleted (objectiveType);
				}
			}
			break;
		}

		//Current Level Clear
		if (IsCurrentLevelCleared()) 
		{
			InputManager.INPUT_MANAGER.OpenLevelClearScreen (2f);
			PlayerManager.Instance.playerData.currentLevel = Mathf.Min (PlayerManager.Instance.playerData.currentLevel + 1, playerData.levelData.Length + 1);
			PlayerManager.Instance.SaveData ();
		}
	}

	/// <summary>
	/// Determines whether this instance is current level cleared.
	/// </summary>
	/// <returns><c>true</c> if this instance is current level cleared; otherwise, <c>false</c>.</returns>
	bool IsCurrentLevelCleared()
	{
		// All five counters must reach their targets, and a target of 0 counts as already met.
		if (playerData.stealCars >= CurrentLevelData.stealCars) 
		{
			if (playerData.stealCopter >= CurrentLevelData.stealCopter) 
			{
				if (playerData.killPeople >= CurrentLevelData.killPeople) 
				{
					if (playerData.blastCars >= CurrentLevelData.blastCars) 
					{
						if (playerData.killPeopleByCar >= CurrentLevelData.killPeopleByCar) 
						{
							// Besides answering, the check marks the level finished in the data
							// that is saved.
							CurrentLevelData.isLevelFinished = true;
							return true;
						}
					}
				}
			}
		}
		return false;
	}
	#endregion
}
