/*
 * Reports game milestones to Unity Analytics. Most events are custom events that carry the
 * device's unique identifier under "device ID", and the mission events also carry the mission
 * number. Purchases go through the transaction API instead. Other code reaches the component
 * through Instance, which finds it in the scene on first use and caches it. Start sends the
 * game-start event on its own, with no outside call needed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class AnalyticsManager : MonoBehaviour 
{
	#region Variables
	/// <summary>
	/// Filled by Instance on first access; stays null while no AnalyticsManager exists in the
	/// scene, so Instance can return null.
	/// </summary>
	static AnalyticsManager m_Instance;
	#endregion

	#region Properties
	public static AnalyticsManager Instance
	{
		get
		{
			// Unity's null check is also true for a destroyed object, so the lookup runs again
			// after the cached manager is destroyed.
			if (m_Instance == null)
			{
				m_Instance = FindObjectOfType<AnalyticsManager> ();
			}

			return m_Instance;
		}
	}
	#endregion

	#region Unity Callbacks

	void Start ()
	{
		// Start runs once per component, so each AnalyticsManager that starts sends one "Game
		// Started" event.
		GameStart ();
	}
	#endregion

	#region Analytics Related Functions
	//When the game starts
	public void GameStart()
	{
		string eventName = "Game Started";
		Dictionary<string, object> eventData = new Dictionary<string, object> ();
		eventData.Add ("device ID", SystemInfo.deviceUniqueIdentifier);
		Analytics.CustomEvent (eventName, eventData);
	}

	//When the product has been purchased.
	public void OnProductPurchase(string productId, decimal amount , string currency)
	{
		// A purchase is sent as a transaction with its product id, decimal amount and currency,
		// not as a custom event.
		Analytics.Transaction (productId, amount, currency);
	}

	//When the character shared the Screen Shot.
	public void OnShareScreenShot()
	{
		string eventName = "Screenshot shared";
		Dictionary<string, object> eventData = new Dictionary<string, object> ();
		eventData.Add ("device ID", SystemInfo.deviceUniqueIdentifier);
		Analytics.CustomEvent (eventName, eventData);
	}

	public void OnMissionStarted(int missionNo)
	{
		string eventName = "Mission Started";
		Dictionary<string, object> eventData = new Dictionary<string, object> ();
		eventData.Add ("device ID", SystemInfo.deviceUniqueIdentifier);
		// The same "Mission No." key is used by the started and over events, so both events for
		// one mission carry the same value.
		eventData.Add ("Mission No.", missionNo);
		Analytics.CustomEvent (eventName, eventData);
	}

	public void OnMissionOver(int missionNo)
	{
		string eventName = "Mission Over";
		Dictionary<string, object> eventData = new Dictionary<string, object> ();
		eventData.Add ("device ID", SystemInfo.deviceUniqueIdentifier);
		eventData.Add ("Mission No.", missionNo);
		Analytics.CustomEvent (eventName, eventData);
	}

	//on dance bar entry
	public void OnDanceBarEntry()
	{
		string eventName = "Dacen Bar Entered";
		Dictionary<string, object> eventData = new Dictionary<string, object> ();
		eventData.Add ("device ID", SystemInfo.deviceUniqueIdentifier);
		Analytics.CustomEvent (eventName, eventData);
	}
	#endregion
}
