/*
 * Holds the HUD panels and shows or hides them by ScreenType. A pop-up sound plays when the gun
 * store, med pack, in-app or purchase-success panel opens. It also runs the cash-received popup:
 * RecieveCash resets and starts its tween and adds the cash to the main manager, and
 * CashSuccesfullyRecieved hides the popup and plays the money sound. Other code reaches the store,
 * blood and mission components through Instance and the getters.
 */
using UnityEngine;
using UnityEngine.UI;
using ZENVOVIK;

public class UIManager : MonoBehaviour 
{
	#region Variables
	[SerializeField]
	private GameObject m_GameUI;

	[SerializeField]
	private GunStore m_GunStore;

	[SerializeField]
	private GameObject m_FadeBG;

	[SerializeField]
	private GameObject m_WastedBG;

	[SerializeField]
	private GameObject m_MedPack;

	[SerializeField]
	private GameObject m_MiniMap;

	[SerializeField]
	private GameObject m_InApp;

	[SerializeField]
	private GameObject m_PurchaseSuccess;

	[SerializeField]
	private GameObject m_DanceBarEntry;

	public GameObject hintButton;

	[SerializeField]
	private BloodController m_BloodController;

	[SerializeField]
	private MissionUI m_MissionUI;

	[SerializeField]
	private RectTransform m_CashRecieved;

	[SerializeField]
	private Text m_CashRecievedAmount;

	[SerializeField]
	private EasyTween m_CashRecievedTween;

	private static UIManager m_Instance;
	#endregion

	#region Properties
	public static UIManager Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = FindObjectOfType<UIManager> ();
			}

			return m_Instance;
		}
	}
	public GunStore GunStore
	{
		get
		{
			return m_GunStore;
		}
	}

	public BloodController BloodController
	{
		get
		{
			return m_BloodController;
		}
	}

	public MissionUI Mission
	{
		get
		{
			return m_MissionUI;
		}
	}
	#endregion

	#region Custom Functions
	/// <summary>
	/// A ScreenType with no case changes nothing, and hiding a panel never plays a sound.
	/// </summary>
	public void ToggleScreen(ScreenType screenType, bool toggle)
	{
		switch (screenType) 
		{
		case ScreenType.MiniMap:
			m_MiniMap.SetActive (toggle);
			break;
		case ScreenType.GameUI:
			m_GameUI.SetActive (toggle);
			break;
		case ScreenType.GunStore:
			m_GunStore.gameObject.SetActive (toggle);
			if (toggle) 
			{
				SoundManager.Instance.PlayPopUpAudio ();
			}
			break;
		case ScreenType.DanceBarEntry:
			m_DanceBarEntry.SetActive (toggle);
			break;
		case ScreenType.Wasted:
			m_WastedBG.SetActive (toggle);
			break;
		case ScreenType.FadeBG:
			m_FadeBG.SetActive (toggle);
			break;
		case ScreenType.BuyMedPack:
			m_MedPack.SetActive (toggle);
			if (toggle) 
			{
				SoundManager.Instance.PlayPopUpAudio ();
			}
			break;
		case ScreenType.InApp:
			m_InApp.SetActive (toggle);
			if (toggle) 
			{
				SoundManager.Instance.PlayPopUpAudio ();
			}
			break;
		case ScreenType.PurchaseSuccess:
			m_PurchaseSuccess.SetActive (toggle);
			if (toggle) 
			{
				// Before the sound plays, the med pack panel's MedPack component is asked to check
				// the cash again.
				m_MedPack.GetComponent<MedPack> ().CheckCash ();
				SoundManager.Instance.PlayPopUpAudio ();
			}
			break;
		}
	}

	public void RecieveCash(int amount)
	{
		// The tab sits between the sign and the amount, so 250 shows as "$\t250".
		m_CashRecievedAmount.text = "$\t" + amount;
		// The popup moves back to the tween's start position, so each popup begins in the same
		// place even if an earlier one was still moving.
		m_CashRecieved.anchoredPosition = m_CashRecievedTween.animationParts.PositionPropetiesAnim.StartPos;
		m_CashRecieved.gameObject.SetActive (true);
		m_CashRecievedTween.OpenCloseObjectAnimation ();
		// The cash is credited at once, not when the animation ends.
		ZENVOVIK.MainManager.MAIN_MANAGER.AddNewCash (amount);
	}

	public void CashSuccesfullyRecieved()
	{
		m_CashRecieved.gameObject.SetActive (false);
		// Setting the tween state to CLOSE makes it match the hidden popup before the next
		// RecieveCash.
		m_CashRecievedTween.animationParts.ObjectState = UITween.AnimationParts.State.CLOSE;
		MissionManager.MISSION_MANAGER.PlayGetMoneySoundSound ();
	}
	#endregion
}
