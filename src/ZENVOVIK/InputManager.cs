/*
 * Runs the gameplay HUD and its pause and store menus. While a main character exists and no videos
 * are pending, Update shows only the control-button group matching the character's control type,
 * refreshes the cash and life texts, and turns button presses into pause, store and mission-text
 * flags on SceneConnector. UpdatePauseMode and UpdateStoreMode sell weapons and properties against
 * ConfigSaver.CONFIG_SAVER cash and unlock lists, and save after each unlock. They need
 * LoadPauseMode and LoadStoreMode to have filled their button lists and text references first. The
 * Level region copies PlayerManager objective counters into texts and a slider, shows completion
 * pop-ups, and loads the next scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SolveDor.Ad;
using UnityEngine.SceneManagement;
using ValriVel;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

namespace ZENVOVIK
{
	/// <summary>
	/// Every lookup in Start and the Load methods passes this transform and a child name to
	/// BasicFunctions.GetTransformInChildsByName. Results that go straight into GetComponent need
	/// that named child to exist in the scene.
	/// </summary>
	public class InputManager : MonoBehaviour
	{
		public static float BULLET_TIME_COUNTER = 0;
	
		/// <summary>
		/// Being static, it outlives the instance, so Start sets it back to false. The
		/// RemoveMissionTextButton press in Update also clears it, together with
		/// SceneConnector.SPECIAL_PAUSE.
		/// </summary>
		public static bool MISSION_TEXT_FORCED = false;
		
		/// <summary>
		/// Root of the store UI, and it may be absent. LoadStoreMode fills the store fields only
		/// when it exists. UpdateStoreMode and ShowSpecialStoreInformationText check it before
		/// touching them.
		/// </summary>
		private Transform StoreBG;
		
		/// <summary>
		/// Holds WeaponButton_1, WeaponButton_2 and so on, in order. Entry i pairs with
		/// weaponLockedList[i], listOfUnlockedWeapons[i] and child i of the weapons prefab.
		/// </summary>
		private List<RectTransform> weaponButtonList = new List<RectTransform>();
		
		private List<RectTransform> weaponLockedList = new List<RectTransform>();
		
		/// <summary>
		/// Holds PropertyButton_1, PropertyButton_2 and so on, in order. Entry i pairs with
		/// storeLockedList[i] and listOfUnlockedProperties[i].
		/// </summary>
		private List<RectTransform> storeButtonList = new List<RectTransform>();
		
		private List<RectTransform> storeLockedList = new List<RectTransform>();
		
		/// <summary>
		/// Update turns on the control-button group whose control type matches the main
		/// character's, and turns the rest off.
		/// </summary>
		private Transform CarButtons;
		
		private Transform AirButtons;
		
		private Transform WaterButtons;
		
		private Transform HumanButtons;
		
		/// <summary>
		/// Optional group; Start and Update check it before use, unlike AirButtons and
		/// WaterButtons.
		/// </summary>
		private Transform AnimalButtons;

		/// <summary>
		/// Update mirrors the active state of HumanButtons onto this joystick, and onto PadBG's
		/// RawImage.
		/// </summary>
		private Transform MobileJoystick;

		private Transform cycleButtons;
		
		private Transform PadBG;

		private float FirstExplanationBGCounter = 1;
		
		private Transform Crosshair;
		
		private Transform ShootButton;
		
		private Transform ChangeWeapon;
		
		/// <summary>
		/// Optional; while present, Update shows it only when the main character reports
		/// LightSiren.
		/// </summary>
		private Transform LightSirenButton;
		
		//pausemode
		private int selectedWeaponIndex = 0;
		
		/// <summary>
		/// Highlight that UpdatePauseMode moves onto the selected weapon button, copying its world
		/// position and local scale.
		/// </summary>
		private RectTransform Weapon_selector;
		
		/// <summary>
		/// Shown only while the selected weapon's unlock entry is 0, meaning locked.
		/// </summary>
		private RectTransform UnlockButton;
		
		private Text SeletecWeaponNameText;

		private Text SeletecWeaponDescriptionText;

		private Text SeletecWeaponPrice;

		/// <summary>
		/// Shows cash and life in white, or a timed message in red while
		/// specialPauseInformationTextCounter is above zero.
		/// </summary>
		private Text PauseInformationText;

		/// <summary>
		/// Seconds left for the red pause message. Each UpdatePauseMode call subtracts
		/// fixedDeltaTime.
		/// </summary>
		private float specialPauseInformationTextCounter = 0;

		/// <summary>
		/// Fractional count of description characters revealed so far, which gives a typewriter
		/// effect. Choosing a new weapon sets it back to 0.
		/// </summary>
		private float numberOfDescriptionCharsToShowInPause = 0;
		
		//storemode
		private ImageExtended CustomOutfitButton;
		/// <summary>
		/// Store tab buttons: the active tab gets fading 1 and the others 0.35.
		/// </summary>
		private ImageExtended DatingButton;
		private ImageExtended PropertiesButton;
		private ImageExtended CarsButton;

		/// <summary>
		/// Becomes false whenever a tab button is pressed and true when a property button is
		/// pressed. While false, the store shows "NOTHING SELECTED" and hides the unlock button.
		/// </summary>
		private bool somethingSelected;
		
		/// <summary>
		/// Container that UpdateStoreMode slides sideways by 1066 units per tab index.
		/// </summary>
		private Transform Properties;
		
		/// <summary>
		/// 0 to 3, in the order CustomOutfit, Dating, Properties, Cars.
		/// </summary>
		private int storeTabIndex = 0;
		
		/// <summary>
		/// Kept across tab switches and read on every store update even when nothing is selected.
		/// storeButtonList therefore needs at least one entry.
		/// </summary>
		private int selectedPropertyIndex = 0;
		
		private RectTransform Store_selector;
		
		private RectTransform StoreUnlockButton;
		
		private Text SeletecStoreNameText;
		
		private Text SeletecStoreDescriptionText;
		
		private Text SeletecStorePrice;
		
		private Text StoreInformationText;
		
		private Text SelectedOutfitText;
		
		/// <summary>
		/// Seconds left for the red store message; each UpdateStoreMode call subtracts
		/// fixedDeltaTime.
		/// </summary>
		private float specialStoreInformationTextCounter = 0;

		private float numberOfDescriptionCharsToShowInStore;

		private Text TotalCashText;
		
		private Text LifeText;
		
		/// <summary>
		/// Static handle that Start points at this instance; it stays null until the first Start
		/// runs.
		/// </summary>
		public static InputManager INPUT_MANAGER = null;

		private bool removeFirstExplanationButton;

		/// <summary>
		/// ToggleInteractionButton also shows or hides this button's whole GameObject.
		/// </summary>
		[SerializeField] private InteractiveButton m_InteractiveButton;
		/// <summary>
		/// Hidden by OnVideoAdFinished once a DanceBar video result arrives.
		/// </summary>
		public GameObject goToDanceBarButton;
		
		/// <summary>
		/// Public but hidden from the inspector; OnUpwardVelocityChange overwrites it with each new
		/// value.
		/// </summary>
		[HideInInspector]
		public float upwardVelocity;
		[HideInInspector]
		public float forwardVelocity;	
		[HideInInspector]
		public float backwardVelocity;
		
		/// <summary>
		/// Activated by WaitAndOpenLevelClearScreen after the requested delay.
		/// </summary>
		[SerializeField] private GameObject m_LevelClearScreen;
		/// <summary>
		/// UpdateMissionSlider sets its value to the sum of the six objective counters.
		/// </summary>
		[SerializeField] private UnityEngine.UI.Slider m_MissionSlider;
		[SerializeField] private GameObject m_ObjectivePopUp;
		[SerializeField] private Text m_ObjectiveComplete;
		
		/// <summary>
		/// Each of these texts shows "done / target" for one objective, filled by UpdateObjective.
		/// </summary>
		public Text stealCars;	
		public Text stealCopter;
		public Text killPeople;
		public Text blastCars;
		public Text killPeopleByCar;
		public Text shareScreenshot;
		
		public Text levelText;
		
		/// <summary>
		/// StreamVideo.OnVideoFinished is reached through the type, so it is a static event.
		/// OnDisable removes the same handler, so a disabled or destroyed manager no longer
		/// receives video results.
		/// </summary>
		void OnEnable() 
		{
			StreamVideo.OnVideoFinished += OnVideoAdFinished;
		}

		void OnDisable()
		{
			StreamVideo.OnVideoFinished -= OnVideoAdFinished;
		}
		
		// Use this for initialization
		void Start ()
		{
			// Last instance to start wins; other code reaches the HUD through this field.
			INPUT_MANAGER = this;
			
			// Static state survives scene loads, so the mission-text and pause flags start false
			// in each new scene.
			MISSION_TEXT_FORCED = false;
	
			SceneConnector.PAUSE_MODE = false;
			
			// Makes sure CONFIG_SAVER is loaded before Update and the menus read its parameters.
			ConfigSaver.LoadIfNotExists();
	
			StoreBG = BasicFunctions.GetTransformInChildsByName (transform, "StoreBG");
		
			CarButtons = BasicFunctions.GetTransformInChildsByName (transform, "CarButtons");

			AirButtons = BasicFunctions.GetTransformInChildsByName (transform, "AirButtons");
	
			WaterButtons = BasicFunctions.GetTransformInChildsByName (transform, "WaterButtons");

			HumanButtons = BasicFunctions.GetTransformInChildsByName (transform, "HumanButtons");	
			
			AnimalButtons = BasicFunctions.GetTransformInChildsByName (transform, "AnimalButtons");

			MobileJoystick = BasicFunctions.GetTransformInChildsByName (transform, "Joystick");
			
			cycleButtons = BasicFunctions.GetTransformInChildsByName(transform, "CycleButtons");
			
			PadBG = BasicFunctions.GetTransformInChildsByName (transform, "PadBG");			
			
			Crosshair = BasicFunctions.GetTransformInChildsByName (transform, "Crosshair");
			
			ShootButton = BasicFunctions.GetTransformInChildsByName (transform, "ShootButton");
			
			ChangeWeapon = BasicFunctions.GetTransformInChildsByName (transform, "ChangeWeapon");
			
			LightSirenButton = BasicFunctions.GetTransformInChildsByName (transform, "LightSirenButton");

			// GetComponent is called without a check, so TotalCashText and LifeText must exist as
			// children.
			TotalCashText = BasicFunctions.GetTransformInChildsByName (transform, "TotalCashText").GetComponent<Text>();
			
			LifeText = BasicFunctions.GetTransformInChildsByName (transform, "LifeText").GetComponent<Text>();

			// Snaps the panels to their parent's origin, whatever offset they have in the scene.
			// AirButtons and WaterButtons get no null check, so they must exist.
			if(AnimalButtons)
			{
				AnimalButtons.localPosition = Vector3.zero;
			}
			
			AirButtons.localPosition = Vector3.zero;

			WaterButtons.localPosition = Vector3.zero;
			
			if(StoreBG)
			{
				StoreBG.localPosition = Vector3.zero;
			}
		}
		
		/// <summary>
		/// Passes the text on to UIManager.Instance.Mission.
		/// </summary>
		public void ShowMissionInformationText(string text, float time)
		{
			UIManager.Instance.Mission.ShowMissionInformation(text);
		}
		
		public void ShowGenericInformation(string text, float time)
		{
			Debug.Log("ShowGenericInformation : " + text);
		}		

		public void ShowSpecialInformation(string text, float time)
		{
			Debug.Log("ShowSpecialInformation : " + text);
		}

		public void ShowMissionText (string text, float time)
		{
			Debug.Log("ShowMissionText : " + text);
		}

		/// <summary>
		/// Each pass searches for the button numbered count + 1 and stops at the first number not
		/// found. With WeaponButton_1, _2, _3 and _5, the list ends at three entries. Every found
		/// button needs a "Locked" child.
		/// </summary>
		void LoadPauseMode()
		{				
			while(true)
			{
				int index = weaponButtonList.Count;
				
				Transform nextWeaponButton = BasicFunctions.GetTransformInChildsByName (transform, "WeaponButton_" + (index + 1));
				
				if(nextWeaponButton)
				{					
					weaponButtonList.Add(nextWeaponButton.GetComponent<RectTransform>());
					
					weaponLockedList.Add(BasicFunctions.GetTransformInChildsByName (nextWeaponButton, "Locked").GetComponent<RectTransform>());
				}
				else
				{
					break;
				}
			}
			
			UnlockButton = BasicFunctions.GetTransformInChildsByName (transform, "UnlockButton").GetComponent<RectTransform>();
			
			Weapon_selector = BasicFunctions.GetTransformInChildsByName (transform, "Weapon_selector").GetComponent<RectTransform>();
			
			SeletecWeaponNameText = BasicFunctions.GetTransformInChildsByName (transform, "SeletecWeaponNameText").GetComponent<Text>();
			
			SeletecWeaponDescriptionText = BasicFunctions.GetTransformInChildsByName (transform, "SeletecWeaponDescriptionText").GetComponent<Text>();

			SeletecWeaponPrice = BasicFunctions.GetTransformInChildsByName (transform, "SeletecWeaponPrice").GetComponent<Text>();

			PauseInformationText = BasicFunctions.GetTransformInChildsByName (transform, "PauseInformationText").GetComponent<Text>();			
		}
		
		/// <summary>
		/// Same numbered scan for PropertyButton_N, run only when the store exists; the store texts
		/// and buttons below must all exist too.
		/// </summary>
		void LoadStoreMode()
		{
			if(StoreBG)
			{				
				while(true)
				{
					int index = storeButtonList.Count;
					
					Transform nextStoreButton = BasicFunctions.GetTransformInChildsByName (transform, "PropertyButton_" + (index + 1));
					
					if(nextStoreButton)
					{					
						storeButtonList.Add(nextStoreButton.GetComponent<RectTransform>());
						
						storeLockedList.Add(BasicFunctions.GetTransformInChildsByName (nextStoreButton, "Locked").GetComponent<RectTransform>());
					}
					else
					{
						break;
					}
				}
			
				CustomOutfitButton = BasicFunctions.GetTransformInChildsByName (transform, "CustomOutfitButton").GetComponent<ImageExtended>();
				
				DatingButton = BasicFunctions.GetTransformInChildsByName (transform, "DatingButton").GetComponent<ImageExtended>();

				PropertiesButton = BasicFunctions.GetTransformInChildsByName (transform, "PropertiesButton").GetComponent<ImageExtended>();
				
				CarsButton = BasicFunctions.GetTransformInChildsByName (transform, "CarsButton").GetComponent<ImageExtended>();

				Properties = BasicFunctions.GetTransformInChildsByName (transform, "Properties");
				
				StoreUnlockButton = BasicFunctions.GetTransformInChildsByName (transform, "StoreUnlockButton").GetComponent<RectTransform>();
				
				Store_selector = BasicFunctions.GetTransformInChildsByName (transform, "Store_selector").GetComponent<RectTransform>();
			
				SeletecStoreNameText = BasicFunctions.GetTransformInChildsByName (transform, "SeletecStoreNameText").GetComponent<Text>();
			
				SeletecStoreDescriptionText = BasicFunctions.GetTransformInChildsByName (transform, "SeletecStoreDescriptionText").GetComponent<Text>();

				SeletecStorePrice = BasicFunctions.GetTransformInChildsByName (transform, "SeletecStorePrice").GetComponent<Text>();
				
				StoreInformationText = BasicFunctions.GetTransformInChildsByName (transform, "StoreInformationText").GetComponent<Text>();				
				
				SelectedOutfitText = BasicFunctions.GetTransformInChildsByName (transform, "SelectedOutfitText").GetComponent<Text>();				
			}
		}
		
		/// <summary>
		/// Does nothing when there is no store. Otherwise UpdateStoreMode shows this text in red
		/// until the counter drops to zero or below.
		/// </summary>
		public void ShowSpecialStoreInformationText(string text, float time)
		{
			if(StoreBG)
			{
				StoreInformationText.text = text;
				
				specialStoreInformationTextCounter = time;
			}
		}

		/// <summary>
		/// No guard here, so LoadPauseMode must have set PauseInformationText first.
		/// </summary>
		public void ShowSpecialPauseInformationText(string text, float time)
		{
			PauseInformationText.text = text;
			
			specialPauseInformationTextCounter = time;
		}
		
		/// <summary>
		/// Equal amounts pass: with 500 cash, a price of 500 returns true and leaves 0 after
		/// BuySomething.
		/// </summary>
		private bool WeCanPay(int price)
		{
			return price <= ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash;
		}
		
		/// <summary>
		/// Deducts cash only in memory; the unlock callers call SaveConfig afterwards. On failure,
		/// fromStore picks the store or pause message text.
		/// </summary>
		private bool BuySomething(int price, bool fromStore)
		{
			if(WeCanPay(price))
			{
				ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash -= price;
				
				return true;
			}
			else
			{
				if(fromStore)
				{
					ShowSpecialStoreInformationText("You don't have\nenough money!", 1.5f);
				}
				else
				{
					ShowSpecialPauseInformationText("You don't have\nenough money!", 1.5f);	
				}
				
				return false;
			}
		}
		
		/// <summary>
		/// Runs one step of the store menu: tab choice, highlighting, selection, description
		/// reveal, cash line, purchases, outfit label and exit buttons. Timers advance by
		/// fixedDeltaTime per call.
		/// </summary>
		void UpdateStoreMode()
		{
			if(StoreBG)
			{
				// This else-if chain takes only the first tab pressed, and any tab press clears
				// the current selection.
				if(CrossPlatformInputManager.GetButtonDown("CustomOutfitButton"))
				{
					storeTabIndex = 0;
					
					somethingSelected = false;
				}
				else if(CrossPlatformInputManager.GetButtonDown("DatingButton"))
				{					
					storeTabIndex = 1;

					somethingSelected = false;
				}
				else if(CrossPlatformInputManager.GetButtonDown("PropertiesButton"))
				{
					storeTabIndex = 2;

					somethingSelected = false;
				}
				else if(CrossPlatformInputManager.GetButtonDown("CarsButton"))
				{					
					storeTabIndex = 3;
					
					somethingSelected = false;
				}
				
				// For example, tab 2 moves the container to x = -2132, bringing the third page
				// into view.
				Properties.transform.localPosition = new Vector3(-1066*storeTabIndex, 0, 0);
				
				if(storeTabIndex == 0)
				{
					CustomOutfitButton.SetFading(1);
				}
				else
				{
					CustomOutfitButton.SetFading(0.35f);	
				}
				
				if(storeTabIndex == 1)
				{
					DatingButton.SetFading(1);
				}
				else
				{
					DatingButton.SetFading(0.35f);
				}
				
				if(storeTabIndex == 2)
				{
					PropertiesButton.SetFading(1);
				}
				else
				{
					PropertiesButton.SetFading(0.35f);
				}

				if(storeTabIndex == 3)
				{
					CarsButton.SetFading(1);
				}
				else
				{
					CarsButton.SetFading(0.35f);
				}
				
				// Only the selected property, and only while something is selected, gets full
				// opacity.
				for(int i = 0; i < storeButtonList.Count; i++)
				{
					GenericProperty property = storeButtonList[i].GetComponent<GenericProperty>();
					
					if(somethingSelected && i == selectedPropertyIndex)
					{
						property.SetFading(1);
					}
					else
					{
						property.SetFading(0.35f);
					}
				}				
				
				CartoonImage2D ci1 = Store_selector.GetComponent<CartoonImage2D>();
				
				// The first pressed property button wins. The break also skips the lock-overlay
				// refresh for the later buttons until the next call.
				for(int i = 0; i < storeButtonList.Count; i++)
				{
					// 0 in the unlock list means locked, so the overlay shows; the list needs at
					// least as many entries as there are buttons.
					storeLockedList[i].gameObject.SetActive(ConfigSaver.CONFIG_SAVER.parameters.listOfUnlockedProperties[i] == 0);

					if(CrossPlatformInputManager.GetButtonDown("PropertyButton_" + (i + 1)))
					{
						numberOfDescriptionCharsToShowInStore = 0;
						
						selectedPropertyIndex = i;
						
						somethingSelected = true;
						
						break;
					}
				}
				
				GenericProperty selectedProperty = storeButtonList[selectedPropertyIndex].GetComponent<GenericProperty>();
		
				// Kept inactive here, though its position and scale still follow the selected
				// button.
				Store_selector.gameObject.SetActive(false);
				
				Store_selector.position = storeButtonList[selectedPropertyIndex].position;
				
				Store_selector.localScale = storeButtonList[selectedPropertyIndex].localScale;
				
				ci1.SetFading(1);
				
				// Shown only with a selection whose unlock entry is 0.
				StoreUnlockButton.gameObject.SetActive(somethingSelected && ConfigSaver.CONFIG_SAVER.parameters.listOfUnlockedProperties[selectedPropertyIndex] == 0);
				
				if(somethingSelected)
				{
					SeletecStoreNameText.text = selectedProperty.fullName;
					
					string tempString = selectedProperty.DescriptionText;
				
					// Adds 40 characters per second of fixed time. If fixedDeltaTime were 0.02,
					// each call would reveal 0.8 more, so a 40-character text would take 50 calls.
					numberOfDescriptionCharsToShowInStore += 40*Time.fixedDeltaTime;
				
					if(numberOfDescriptionCharsToShowInStore >= tempString.Length)
					{
						numberOfDescriptionCharsToShowInStore = tempString.Length;
					}
					
					if(MainDefines.INSTANT_DESCRIPTIONS)
					{
						numberOfDescriptionCharsToShowInStore = tempString.Length;
					}

					// The cast truncates, so 12.8 revealed characters show 12. The clamp above
					// keeps Substring within the string's length.
					string substringTempString = tempString.Substring(0, (int)numberOfDescriptionCharsToShowInStore);
					
					SeletecStoreDescriptionText.text = substringTempString;
					
					SeletecStorePrice.text = selectedProperty.price +"$";
					
					// The price disappears once the property is owned.
					SeletecStorePrice.gameObject.SetActive(ConfigSaver.CONFIG_SAVER.parameters.listOfUnlockedProperties[selectedPropertyIndex] == 0);
				}
				else
				{
					SeletecStoreNameText.text = string.Empty;
					
					SeletecStoreDescriptionText.text = "NOTHING SELECTED";
					
					SeletecStorePrice.text = string.Empty;
				}
				
				// While the counter is above zero, the red message set by
				// ShowSpecialStoreInformationText stays. Otherwise the line is rebuilt with the
				// current cash.
				if(specialStoreInformationTextCounter <= 0)
				{
					StoreInformationText.color = Color.white;
					
					StoreInformationText.text = "CASH: " + ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash + "$\n";
				}
				else
				{
					StoreInformationText.color = Color.red;
				}
				
				// The counter keeps going below zero; only the <= 0 test reads it.
				specialStoreInformationTextCounter -= Time.fixedDeltaTime;

				// A successful purchase sets the unlock entry to 1 and saves, which also persists
				// the cash deducted by BuySomething.
				if(CrossPlatformInputManager.GetButtonDown("StoreUnlockButton"))
				{
					Debug.Log("StoreUnlockButton");
					
					if(BuySomething(selectedProperty.price, true))
					{
						ConfigSaver.CONFIG_SAVER.parameters.listOfUnlockedProperties[selectedPropertyIndex] = 1;

						ConfigSaver.CONFIG_SAVER.SaveConfig();
					}
				}
				else
					if(CrossPlatformInputManager.GetButtonDown("StoreWatchOneVideoButton"))
				{
					Debug.Log("StoreWatchOneVideoButton");
					
					ConfigSaver.CONFIG_SAVER.parameters.leftVideosToSee += 1;

					ConfigSaver.CONFIG_SAVER.parameters.cashToGiveForEveryVideo = 2000;

					ConfigSaver.CONFIG_SAVER.SaveConfig();
				}
				else
					if(CrossPlatformInputManager.GetButtonDown("StoreWatchTwoVideosButton"))
				{
					Debug.Log("StoreWatchOneVideoButton");
					
					ConfigSaver.CONFIG_SAVER.parameters.leftVideosToSee += 2;

					ConfigSaver.CONFIG_SAVER.parameters.cashToGiveForEveryVideo = 2500;

					ConfigSaver.CONFIG_SAVER.SaveConfig();
				}
				
				if(OutfitManager.OUTFIT_MANAGER)
				{
					if(CrossPlatformInputManager.GetButtonDown("ChangeOutfitButton"))
					{
						OutfitManager.OUTFIT_MANAGER.ChangeOutfit();							
					}					
					
					// Only outfit indexes 0 to 3 have labels; any other index leaves the previous
					// text.
					switch(OutfitManager.OUTFIT_MANAGER.OutfitIndex)
					{
					case 0:
						SelectedOutfitText.text = "GENERIC";
						break;						
					case 1:
						SelectedOutfitText.text = "YAKUZA";
						break;
					case 2:
						SelectedOutfitText.text = "DRAKE";
						break;
					case 3:
						SelectedOutfitText.text = "COMMANDO";
						break;
					}
				}
				
				if(CrossPlatformInputManager.GetButtonDown("StoreContinueButton"))
				{					
					SceneConnector.STORE_PAUSE = false;
				}
				
				// Clears the store flag before leaving through SceneConnector.GoToLevel, and only
				// logs a note when there is no connector.
				if(CrossPlatformInputManager.GetButtonDown("StoreBackButton"))
				{
					SceneConnector.STORE_PAUSE = false;
					
					if(SceneConnector.SCENE_CONNECTOR)
					{
						SceneConnector.SCENE_CONNECTOR.GoToLevel(1, 2);
					}
					else
					{
						Debug.Log("NOTE: NO SCENE_CONNECTOR");
					}
				}
			}
		}
		
		/// <summary>
		/// Pause-menu counterpart of UpdateStoreMode; it runs only when both the weapon manager and
		/// the main pedestrian exist. Button i, child i of weaponsPrefab and
		/// listOfUnlockedWeapons[i] must describe the same weapon.
		/// </summary>
		void UpdatePauseMode()
		{
			if(WeaponManager.WEAPON_MANAGER && Pedestrian.MAIN_PEDESTRIAN)
			{
				CartoonImage2D ci1 = Weapon_selector.GetComponent<CartoonImage2D>();
				
				for(int i = 0; i < weaponButtonList.Count; i++)
				{
					weaponLockedList[i].gameObject.SetActive(ConfigSaver.CONFIG_SAVER.parameters.listOfUnlockedWeapons[i] == 0);

					// The first pressed weapon button selects; its description restarts from zero
					// characters.
					if(CrossPlatformInputManager.GetButtonDown("WeaponButton_" + (i + 1)))
					{
						numberOfDescriptionCharsToShowInPause = 0;
					
						selectedWeaponIndex = i;
						
						break;
					}
				}
				
				Weapon_selector.position = weaponButtonList[selectedWeaponIndex].position;
				
				Weapon_selector.localScale = weaponButtonList[selectedWeaponIndex].localScale;
				
				ci1.SetFading(1);
				
				UnlockButton.gameObject.SetActive(ConfigSaver.CONFIG_SAVER.parameters.listOfUnlockedWeapons[selectedWeaponIndex] == 0);
				
				// The displayed weapon name is the prefab child's GameObject name.
				SeletecWeaponNameText.text = WeaponManager.WEAPON_MANAGER.weaponsPrefab.transform.GetChild(selectedWeaponIndex).name;
				
				GenericWeapon currentWeapon = WeaponManager.WEAPON_MANAGER.weaponsPrefab.transform.GetChild(selectedWeaponIndex).GetComponent<GenericWeapon>();

				string tempString = "Dispersion... " + currentWeapon.dispersionFactor + "\n";
				
				// Shows the reciprocal of timeBetweenShoots, so a gap of 0.25 between shots reads
				// as 4.
				tempString += "Speed... " + (1/currentWeapon.timeBetweenShoots) + "\n";
				
				tempString += "Damage... " + currentWeapon.damage + "\n";
				
				tempString += "Bullet ratio... " + currentWeapon.numberOfBullesPerShoot + "\n";
				
				numberOfDescriptionCharsToShowInPause += 40*Time.fixedDeltaTime;
				
				// Every line ends in "\n", so capping at Length-1 shows everything except the
				// final newline.
				if(numberOfDescriptionCharsToShowInPause >= tempString.Length-1)
				{
					numberOfDescriptionCharsToShowInPause = tempString.Length-1;
				}
				
				if(MainDefines.INSTANT_DESCRIPTIONS)
				{
					numberOfDescriptionCharsToShowInPause = tempString.Length-1;
				}

				string substringTempString = tempString.Substring(0, (int)numberOfDescriptionCharsToShowInPause);
				
				SeletecWeaponDescriptionText.text = substringTempString;

				SeletecWeaponPrice.text = currentWeapon.price + "$";
				
				SeletecWeaponPrice.gameObject.SetActive(ConfigSaver.CONFIG_SAVER.parameters.listOfUnlockedWeapons[selectedWeaponIndex] == 0);
				
				if(specialPauseInformationTextCounter <= 0)
				{
					PauseInformationText.color = Color.white;
					
					// Rebuilt only when no red message is pending; the life value comes from the
					// main pedestrian.
					PauseInformationText.text = "CASH: " + ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash + "$\n";
					
					PauseInformationText.text += "LIFE: " + Pedestrian.MAIN_PEDESTRIAN.Life + "\n";
				}
				else
				{
					PauseInformationText.color = Color.red;
				}
				
				specialPauseInformationTextCounter -= Time.fixedDeltaTime;
				
				//Buttons				
				if(CrossPlatformInputManager.GetButtonDown("UnlockButton"))
				{
					Debug.Log("UnlockButton : " + selectedWeaponIndex);

					// On success the weapon's entry becomes 1 and the config is saved.
					if(BuySomething(currentWeapon.price, false))
					{
						ConfigSaver.CONFIG_SAVER.parameters.listOfUnlockedWeapons[selectedWeaponIndex] = 1;
						
						ConfigSaver.CONFIG_SAVER.SaveConfig();
					}
				}
				else
					if(CrossPlatformInputManager.GetButtonDown("GetAmmoButton"))
				{
					Debug.Log("GetAmmoButton");
				}
				else
					if(CrossPlatformInputManager.GetButtonDown("GetMedkitButton"))
				{
					Debug.Log("GetMedkitButton");
					
					// The checks run in order: full life, then dead, then payment. At Life 40 with
					// 300 cash, BuySomething shows the not-enough-money text; with 500 or more it
					// charges 500 and sets Life to 100.
					if(Pedestrian.MAIN_PEDESTRIAN.Life >= 100)
					{
						ShowSpecialPauseInformationText("You don't need\nmedkits!", 1.5f);
					}
					else if(!Pedestrian.MAIN_PEDESTRIAN.GetAlive())
					{
						ShowSpecialPauseInformationText("Dead man don't\nneed medkits!", 1.5f);
					}
					else if(BuySomething(500, false))
					{
						Pedestrian.MAIN_PEDESTRIAN.Life = 100;
					}
				}
				else
					if(CrossPlatformInputManager.GetButtonDown("WatchOneVideoButton"))
				{
				}
				else
					if(CrossPlatformInputManager.GetButtonDown("WatchTwoVideosButton"))
				{
				}
				
				// Clearing PAUSE_MODE resumes play; BackButton also clears it before changing
				// level.
				if(CrossPlatformInputManager.GetButtonDown("ContinueButton"))
				{					
					SceneConnector.PAUSE_MODE = false;
				}
				
				if(CrossPlatformInputManager.GetButtonDown("BackButton"))
				{
					SceneConnector.PAUSE_MODE = false;

					if(SceneConnector.SCENE_CONNECTOR)
					{
						SceneConnector.SCENE_CONNECTOR.GoToLevel(1, 2);
					}
					else
					{
						Debug.Log("NOTE: NO SCENE_CONNECTOR");
					}
				}
			}
		}

		/// <summary>
		/// Turns the race camera grayscale and opens the Wasted screen through UIManager.
		/// </summary>
		public void Wasted()
		{
			RaceCamera.RACE_CAMERA.EnableGrayScale();
			UIManager.Instance.ToggleScreen(ScreenType.Wasted, true);
		}
		
		// Update is called once per frame
		void Update ()
		{
			// All HUD work depends on MainManager and its main character;
			// Pedestrian.MAIN_PEDESTRIAN is also dereferenced without a check.
			if(MainManager.MAIN_MANAGER && MainManager.MAIN_MANAGER.mainCharacter)
			{
				// While videos are queued, nothing below runs, so buttons and texts keep their
				// last state.
				if(ConfigSaver.CONFIG_SAVER.parameters.leftVideosToSee > 0)
				{
					if (ConfigSaver.CONFIG_SAVER.parameters.weCanSeeVideosNow)
					{

					}
					return;
				}
				
				// Land, air and cycle buttons also hide while swimming; the water, human and
				// animal groups only hide for the special camera.
				CarButtons.gameObject.SetActive(MainManager.MAIN_MANAGER.mainCharacter.GetControlType() == GenericControllable.cControlType.earth && 
				                                !Pedestrian.MAIN_PEDESTRIAN.EnableSpecialCamera &&
				                                !Pedestrian.MAIN_PEDESTRIAN.Swimming);
				
				AirButtons.gameObject.SetActive(MainManager.MAIN_MANAGER.mainCharacter.GetControlType() == GenericControllable.cControlType.air && 
				                                !Pedestrian.MAIN_PEDESTRIAN.EnableSpecialCamera && 
				                                !Pedestrian.MAIN_PEDESTRIAN.Swimming);
				
				WaterButtons.gameObject.SetActive(MainManager.MAIN_MANAGER.mainCharacter.GetControlType() == GenericControllable.cControlType.sea && 
				                                  !Pedestrian.MAIN_PEDESTRIAN.EnableSpecialCamera);
				
				HumanButtons.gameObject.SetActive(MainManager.MAIN_MANAGER.mainCharacter.GetControlType() == GenericControllable.cControlType.human && 
				                                  !Pedestrian.MAIN_PEDESTRIAN.EnableSpecialCamera);
				
				cycleButtons.gameObject.SetActive(MainManager.MAIN_MANAGER.mainCharacter.GetControlType() == GenericControllable.cControlType.cycle && 
				                                  !Pedestrian.MAIN_PEDESTRIAN.EnableSpecialCamera && !Pedestrian.MAIN_PEDESTRIAN.Swimming);
				
				if(AnimalButtons)
				{
					AnimalButtons.gameObject.SetActive(MainManager.MAIN_MANAGER.mainCharacter.GetControlType() == GenericControllable.cControlType.animal && 
						                               !Pedestrian.MAIN_PEDESTRIAN.EnableSpecialCamera);
				}

				// Reads activeSelf of HumanButtons, which was set just above, so the joystick and
				// pad background switch in the same frame.
				MobileJoystick.gameObject.SetActive(HumanButtons.gameObject.activeSelf);

				PadBG.GetComponent<RawImage>().enabled = HumanButtons.gameObject.activeSelf;

				// The crosshair hides during pause, when the character disables it, or while
				// swimming.
				Crosshair.gameObject.SetActive(!SceneConnector.PAUSE_MODE && MainManager.MAIN_MANAGER.mainCharacter.GetCrossHairEnabled() && 
				                                !Pedestrian.MAIN_PEDESTRIAN.Swimming);
				
				ShootButton.gameObject.SetActive(MainManager.MAIN_MANAGER.mainCharacter.GetArmed() && 
				                                 !Pedestrian.MAIN_PEDESTRIAN.Swimming);
				
				ChangeWeapon.gameObject.SetActive(Pedestrian.MAIN_PEDESTRIAN.WeHaveUnlockedWeapons() && 
				                                  !Pedestrian.MAIN_PEDESTRIAN.Swimming);
				
				if(LightSirenButton)
				{
					LightSirenButton.gameObject.SetActive(MainManager.MAIN_MANAGER.mainCharacter.LightSiren);
				}
				
				if(CrossPlatformInputManager.GetButtonDown("ReloadScene"))
				{
					// Loads the scene at build index 0.
					Application.LoadLevel(0);
				}

				// Pause and Store only raise SceneConnector flags; Continue and Back in the menus
				// clear them.
				if(CrossPlatformInputManager.GetButtonDown("Pause"))
				{
					SceneConnector.PAUSE_MODE = true;
				}
				
				if(CrossPlatformInputManager.GetButtonDown("Store"))
				{
					SceneConnector.STORE_PAUSE = true;
				}
				
				if(CrossPlatformInputManager.GetButtonDown("RemoveMissionTextButton"))
				{
					MISSION_TEXT_FORCED = false;
					SceneConnector.SPECIAL_PAUSE = false;
				}
				
				// Refreshed every frame from the saved cash and the pedestrian's life.
				TotalCashText.text = "$ " + ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash;
				
				LifeText.text = Pedestrian.MAIN_PEDESTRIAN.Life + "%";
			}	
		}
		
		/// <summary>
		/// Sets the interaction type on the button and also shows or hides its whole GameObject.
		/// </summary>
		public void ToggleInteractionButton(InteractionButtonType interactionButtonType, bool toggle)
		{
			m_InteractiveButton.ToggleInteractionButton(interactionButtonType,toggle);
			m_InteractiveButton.gameObject.SetActive(toggle);
		}
		
		/// <summary>
		/// Changes one sub-button only; the parent button's visibility stays as it is.
		/// </summary>
		public void ToggleSubInteractionButton(InteractionType buttonType,bool toggle)
		{
			m_InteractiveButton.ToggleButton(buttonType,toggle);
		}

		/// <summary>
		/// UI value callbacks: each overwrites its public velocity field with the latest reported
		/// value.
		/// </summary>
		public void OnUpwardVelocityChange(float value)
		{
			upwardVelocity = value;
		}
		
		public void OnForwardSpeedChange(float value)
		{
			forwardVelocity = value;
		}
		
		public void OnBackwardVelocityChange(float value)
		{
			backwardVelocity = value;
		}

		/// <summary>
		/// Reports the screenshot share to AnalyticsManager.
		/// </summary>
		public void OnScreenShotClick()
		{
			AnalyticsManager.Instance.OnShareScreenShot();
		}


		/// <summary>
		/// Only when IronSource has a rewarded video ready. Right after asking it to play, it calls
		/// the StreamVideo handler with zero cash and the DanceBar type. The button then hides and
		/// the pedestrian enters the dance bar during this call.
		/// </summary>
		public void GoToDanceBar()
		{
			if (IronSource.Agent.isRewardedVideoAvailable())
			{
				IronSource.Agent.showRewardedVideo();
				OnVideoAdFinished(0,RewardedVideoType.DanceBar);
			}			
		}

		/// <summary>
		/// The cash amount is not read; only the DanceBar type triggers anything here.
		/// </summary>
		private void OnVideoAdFinished(int cash, RewardedVideoType rewardedVideoType)
		{
			if (rewardedVideoType == RewardedVideoType.DanceBar)
			{
				goToDanceBarButton.SetActive(false);
				Pedestrian.MAIN_PEDESTRIAN.EnterDanceBarOnWatchVideo();
			}			
		}
		#region Level
		/// <summary>
		/// Each text reads "done / target", for example "2 / 5" for two of five stolen cars. The
		/// level label and the slider follow.
		/// </summary>
		public void UpdateObjective()
		{
			stealCars.text = PlayerManager.Instance.playerData.stealCars + " / " +  PlayerManager.Instance.CurrentLevelData.stealCars;
			stealCopter.text = PlayerManager.Instance.playerData.stealCopter + " / " +  PlayerManager.Instance.CurrentLevelData.stealCopter;
			killPeople.text = PlayerManager.Instance.playerData.killPeople + " / " +  PlayerManager.Instance.CurrentLevelData.killPeople;
			blastCars.text = PlayerManager.Instance.playerData.blastCars + " / " +  PlayerManager.Instance.CurrentLevelData.blastCars;
			killPeopleByCar.text = PlayerManager.Instance.playerData.killPeopleByCar + " / " +  PlayerManager.Instance.CurrentLevelData.killPeopleByCar;
			shareScreenshot.text = PlayerManager.Instance.playerData.shareScreenshot + " / " +  PlayerManager.Instance.CurrentLevelData.shareScreenshot;
			levelText.text = "LEVEL " + PlayerManager.Instance.playerData.currentLevel;
			UpdateMissionSlider();
		}

		/// <summary>
		/// Zeros the six objective counters and saves; currentLevel is left as it is.
		/// </summary>
		private void ResetObjective()
		{
			PlayerManager.Instance.playerData.stealCars = 0;
			PlayerManager.Instance.playerData.stealCopter = 0;
			PlayerManager.Instance.playerData.killPeople = 0;
			PlayerManager.Instance.playerData.blastCars = 0;
			PlayerManager.Instance.playerData.killPeopleByCar = 0;
			PlayerManager.Instance.playerData.shareScreenshot = 0;
			PlayerManager.Instance.SaveData();
		}
		
		/// <summary>
		/// WaitForSeconds uses scaled time, so the screen opens only after waitTime seconds of
		/// unpaused game time.
		/// </summary>
		public void OpenLevelClearScreen(float waitTime)
		{
			StartCoroutine(WaitAndOpenLevelClearScreen(waitTime));
		}

		private IEnumerator WaitAndOpenLevelClearScreen(float waitTime)
		{
			yield return new WaitForSeconds(waitTime);
			m_LevelClearScreen.SetActive(true);
		}
		
		/// <summary>
		/// Counters reset before loading. With five levels of data, a currentLevel of 6 loads the
		/// menu scene and a currentLevel of 5 reloads the game scene.
		/// </summary>
		public void OnLevelClearOkClick()
		{
			ResetObjective();
			if (PlayerManager.Instance.playerData.currentLevel > PlayerManager.Instance.playerData.levelData.Length)
			{
				SceneManager.LoadScene(Constant.MENU_SCENE);	
			}
			else
			{
				SceneManager.LoadScene(Constant.GAME_SCENE);	
			}
		}
		
		/// <summary>
		/// An objective type not listed keeps the previous text; the pop-up is shown either way.
		/// </summary>
		public void ObjectiveCompleted(ObjectiveType objectiveType)
		{
			switch (objectiveType)
			{
				case ObjectiveType.stealCars:
					m_ObjectiveComplete.text = "Steal cars objective completed";
					break;
				case ObjectiveType.stealCopter:
					m_ObjectiveComplete.text = "Steal copter objective completed";
					break;
				case ObjectiveType.killPeople:
					m_ObjectiveComplete.text = "Kill people objective completed";
					break;
				case ObjectiveType.blastCars:
					m_ObjectiveComplete.text = "Blast cars objective completed";
					break;
				case ObjectiveType.killPeopleByCar:
					m_ObjectiveComplete.text = "Kill people by car objective completed";
					break;
				case ObjectiveType.shareScreenshot:
					m_ObjectiveComplete.text = "Share screenshot objective completed";
					break;
			}
			
			m_ObjectivePopUp.SetActive(true);
		}

		private IEnumerator WaitAndDisableObjectivePopUp(float waitTime)
		{
			yield return new WaitForSeconds(waitTime);
			m_ObjectivePopUp.SetActive(false);
		}

		/// <summary>
		/// The value is the total of all six counters: 2 cars, 1 copter and 3 kills give 6.
		/// </summary>
		private void UpdateMissionSlider()
		{
			m_MissionSlider.value = PlayerManager.Instance.playerData.stealCars + PlayerManager.Instance.playerData.stealCopter + 
			                        PlayerManager.Instance.playerData.killPeople + PlayerManager.Instance.playerData.blastCars + 
			                        PlayerManager.Instance.playerData.killPeopleByCar + PlayerManager.Instance.playerData.shareScreenshot;
		}

		/// <summary>
		/// Plays an IronSource rewarded video if one is ready, otherwise requests an in-house ad;
		/// the pop-up closes in both cases.
		/// </summary>
		public void OnObjectiveCompleteOkClick()
		{
			if (IronSource.Agent.isRewardedVideoAvailable())
			{
				IronSource.Agent.showRewardedVideo();
			}
			else
			{
				InHouseAd.Instance.SendAdRequest();
			}
			m_ObjectivePopUp.SetActive(false);
		}
		#endregion Level
	}
}
