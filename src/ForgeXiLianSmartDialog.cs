/*
 * Runs a repeating refine loop on one property of one equipment item. The player picks a property
 * and a material, and each frame Update advances a small state machine held in m_state. That
 * machine sends pray and save requests through Global.SendLuaMsg under the SYSTEM key. Outside
 * code reports results back by calling SetProps after a pray and OnSaveResp after a save, which
 * move the machine on. The selected property is remembered by name in lastSelectedPropName, and
 * m_best holds each property's cap, so SetBestProps should run before the props are shown, and
 * Init must run before them too because it creates the toggle delegate that FixCurProps attaches.
 */
using System.Collections.Generic;
using InterMsg;
using UnityEngine;

public class ForgeXiLianSmartDialog : MonoBehaviour
{
	private string SYSTEM = "PrayEquipt";

	/// <summary>
	/// Shared by every property toggle button, so FixCurProps can test for it with Contains and add
	/// it only once.
	/// </summary>
	private EventDelegate OnPropTogglePressDelegate = new EventDelegate (Global.OpenCloseSound);
	
	public EquipPropsBox m_equipPropsBox;
	
	public CommonItem m_equip;

	/// <summary>
	/// Two material slots are used: index 0 and 1 line up with m_materialSelect entries 0 and 1 and
	/// with the pairs passed to SetMate.
	/// </summary>
	public List<CommonItemWithNum> m_materialItem = new List<CommonItemWithNum> ();
	
	public List<UIToggle> m_materialSelect = new List<UIToggle> ();

	public UIToggle m_checkAutoBuyMate;

	public UIEventTrigger m_helpButton;

	public UIButton m_startXilian;

	public string helpText = string.Empty;

	private List<UIToggle> m_propToggles = new List<UIToggle> ();

	/// <summary>
	/// Created in Init; the same instance goes onto each property toggle, so a repeated FixCurProps
	/// finds it with Contains instead of stacking handlers.
	/// </summary>
	private EventDelegate OnPropToggleChangeDelegate;

	/// <summary>
	/// Cap value for each property, looked up by name; it is filled by SetBestProps and emptied
	/// only by Clear, so calls without Clear accumulate entries.
	/// </summary>
	private List<EquipProperty> m_best = new List<EquipProperty> ();
	/// <summary>
	/// Current and next values of the selected property, looked up by name on each read so they
	/// follow the box's latest lists; null when nothing is selected or the name is absent.
	/// </summary>
	private EquipProperty SelectedProp_Cur {
		get { return EquipProperty.FindPropFromListByName (m_equipPropsBox.curPros, lastSelectedPropName); }
	}
	private EquipProperty SelectedProp_Next {
		get { return EquipProperty.FindPropFromListByName (m_equipPropsBox.nextPros, lastSelectedPropName); }
	}
	/// <summary>
	/// Returns 1 for the first material toggle, 2 for the second and -1 when neither is on; this
	/// 1-based number is what PrayReq sends as nType, and only the first two toggles are examined.
	/// </summary>
	protected int SelectedMaterial {
		get {
			for (int i = 0; i < 2; i++) {
				if (m_materialSelect [i].value)
					return i + 1;
			}
			return -1;
		}
	}
	
	private string lastSelectedPropName = string.Empty;

	private ProcessStep m_state = ProcessStep.Stop;

	/// <summary>
	/// Seconds since the last pray or save; DoPray waits until it reaches AutoInterval, which
	/// spaces requests at least 0.5 seconds apart.
	/// </summary>
	private float autoPrayAcc;
	private float AutoInterval = 0.5f;

	public bool NeedAutoSave = false;

	void Start ()
	{
		// Holding the help button shows the help panel and releasing it closes the panel, so press
		// and release are wired separately.
		m_helpButton.onPress.Add (new EventDelegate (() => {
			OnHelpButtonPress (true);
		}));
		m_helpButton.onRelease.Add (new EventDelegate (() => {
			OnHelpButtonPress (false);
		}));
	
		m_startXilian.onClick.Add (new EventDelegate (OnStartPrayClick));
		m_startXilian.onPress.Add (new EventDelegate (Global.OpenCloseSound));
		
		m_checkAutoBuyMate.GetComponent<UIButton> ().onPress.Add (new EventDelegate (Global.OpenCloseSound));
		
		// Every material toggle reports to OnMaterialToggleChange, which keeps the auto-buy
		// checkbox in step with the chosen material.
		for (int i = 0, cnt = m_materialSelect.Count; i < cnt; i++) {
			m_materialSelect [i].onChange.Add (new EventDelegate (OnMaterialToggleChange));
			m_materialSelect [i].GetComponent<UIButton> ().onPress.Add (new EventDelegate (Global.OpenCloseSound));
		}
	}

	void Update ()
	{
		// Drives the state machine every frame while the object is active; once Close deactivates
		// it, the loop pauses in whatever state it holds.
		AutoProcess ();
	}

	const string HELP_TEXT = "1.每次洗炼只能选择其中的一条进行洗炼，已达上限的属性无法选取；\r\n" +
		"2.普通洗炼石洗炼时可用元宝代替，高级洗炼石无法使用元宝代替；\r\n" +
		"3.选取某条属性开始洗炼后，属性值上升则自动保存，下降或者不变则不进行替换；\r\n" +
		"4.选取某条属性开始洗炼，将自动洗炼至上限后停止。\r\n";

	const string HELP_TITLE = "洗炼说明";

	public void Init ()
	{
		// Installed once; later Init calls keep the first handler.
		if (m_equipPropsBox.compareHandler == null) {
			m_equipPropsBox.compareHandler = (t0, t1, diff) => {
				//t0	当前简洁栏
				//t1	下一级简洁栏
				//diff  下一级简洁栏 - 当前
				if (diff > 0) {
					t1.Find ("Arrow").GetComponent<UISprite> ().spriteName = "better_2";
					t1.Find ("Value").GetComponent<UILabel> ().color = Color.red;
				} else if (diff == 0) {
					t1.Find ("Arrow").GetComponent<UISprite> ().spriteName = " ";
					t1.Find ("Value").GetComponent<UILabel> ().color = Color.white;
				} else {
					t1.Find ("Arrow").GetComponent<UISprite> ().spriteName = "better_1";
					t1.Find ("Value").GetComponent<UILabel> ().color = Color.green;
				}
			};
		}

		// Resets the choice to the first material with auto-buy off.
		for (int i = 0, cnt = m_materialSelect.Count; i < cnt; i++) {
			if (i == 0) {
				m_materialSelect [i].value = true;
			} else {
				m_materialSelect [i].value = false;
			}
		}
		m_checkAutoBuyMate.value = false;
		OnPropToggleChangeDelegate = new EventDelegate (OnPropToggleChange);
	}

	public void SetItem (InterItem item)
	{
		m_equip.SetItem (item, false);
	}
	
	public void SetMate (params int[] metaDatas)
	{
		// Expects at least four values, a type id and a needed count for slot 0 and then for slot
		// 1; for example SetMate(11, 2, 12, 1) makes slot 0 show type 11 needing 2.
		SetMaterial (0, metaDatas [0], metaDatas [1]);
		SetMaterial (1, metaDatas [2], metaDatas [3]);
	}

	public void SetBestProps (List<EquipProperty> best)
	{
		// Appends without clearing; Clear empties the list between items.
		m_best.AddRange (best);
	}
	
	/// <param name="cur">当前属性.</param>
	public void SetCurrentProps (List<EquipProperty> cur)
	{
		m_equipPropsBox.SetCurrent (cur, true);
		FixCurProps ();
		// If no property is selected after the refresh, for instance because FixCurProps dropped
		// one that reached its cap, a running loop stops and the next-value column is emptied.
		if (string.IsNullOrEmpty (lastSelectedPropName) && m_state != ProcessStep.Stop) {
			StopAutoPray ();
			m_equipPropsBox.ClearNext ();
		}
	}

	public void SetProps (List<EquipProperty> cur, List<EquipProperty> next)
	{
		m_equipPropsBox.Set (cur, next, true);
		FixCurProps ();
		// A pray reply arrived while the loop waited for it; the next frame's DoSave step decides
		// whether the new value is worth saving. Outside that wait the props only update on
		// screen.
		if (m_state == ProcessStep.WaitForPrayResp) {
			m_state = ProcessStep.DoSave;
		}
	}

	/// <summary>
	/// A: 在左侧属性条目后加toggle
	/// 	B: 在有效果的toggle消失,选中状态清空
	/// </summary>
	void FixCurProps ()
	{
		// Rebuilt on every refresh so that m_propToggles[i] pairs with curPros[i];
		// OnPropToggleChange relies on that index match.
		m_propToggles.Clear ();
		
		var curList = m_equipPropsBox.curPropObjs;
		var equipProps = m_equipPropsBox.curPros;
		
		for (int i = 0, cnt = equipProps.Count; i < cnt; i++) {
			
			m_propToggles.Add (curList [i].transform.Find ("Toggle").GetComponent<UIToggle> ());
			
			// This runs on each refresh against the same row objects, so handlers are added only
			// when absent to avoid firing twice.
			if (!m_propToggles [i].onChange.Contains (OnPropToggleChangeDelegate)) {
				m_propToggles [i].onChange.Add (OnPropToggleChangeDelegate);
			}
			
			
			UIButton tBtn = m_propToggles [i].GetComponent<UIButton> ();
			if (tBtn) {
				if (!tBtn.onPress.Contains (OnPropTogglePressDelegate))
					tBtn.onPress.Add (OnPropTogglePressDelegate);
			}
			
			// Properties with no entry in m_best keep their toggle as it was.
			EquipProperty ep = EquipProperty.FindPropFromListByName (m_best, equipProps [i].name);
			if (ep != null) {
				// At its cap, the toggle is unchecked and hidden, and the value label gets the (满)
				// suffix. A selection on that property is dropped, so the loop cannot pick it
				// again.
				if (PrayUtils.IsBest (equipProps [i], ep)) {
					m_propToggles [i].Set (false);
					m_propToggles [i].gameObject.SetActive (false);
					curList [i].transform.Find ("Value").GetComponentsInChildren<UILabel> () [0].text += "(满)";
					if (lastSelectedPropName.CompareTo (equipProps [i].name) == 0) {
						lastSelectedPropName = string.Empty;
					}
				} else {
					m_propToggles [i].gameObject.SetActive (true);
					// Below the cap, the toggle is shown and checked only for the remembered
					// selection, restoring it after the rows were redrawn.
					if (lastSelectedPropName.CompareTo (equipProps [i].name) == 0) {
						m_propToggles [i].Set (true);
					} else {
						m_propToggles [i].Set (false);
					}
				}
			}
		}
	}

	public void Clear ()
	{
		// Full reset for a new item: selection, auto-save flag, toggles, auto-buy, caps and
		// displayed props are all cleared, then the loop stops.
		lastSelectedPropName = string.Empty;
		NeedAutoSave = false;
		for (int i = 0, cnt = m_propToggles.Count; i < cnt; i++) {
			m_propToggles [i].Set (false);
		}
		m_checkAutoBuyMate.Set (false);
		m_best.Clear ();
		m_equipPropsBox.Clear ();
		StopAutoPray ();
	}

	private void StartAutoPray ()
	{
		// Starting the timer at the interval means the first DoPray step after a save reply fires
		// at once instead of waiting 0.5 seconds.
		autoPrayAcc = AutoInterval;
		// While running, the button label switches and the toggles are locked, so the selection
		// and material cannot change mid-run.
		m_startXilian.GetComponentsInChildren<UILabel> () [0].text = "停止洗炼";
		SetToggleEnable (false);
		// A better pending result from an earlier pray is saved first. Otherwise a pray is sent if
		// allowed, and if not the loop stops at once after CheckPrayCondition has shown its alert.
		if (CheckBetter ()) {
			SaveReq ();
		} else if (CheckPrayCondition ()) {
			PrayReq ();
		} else {
			StopAutoPray ();
		}
	}

	public void StopAutoPray ()
	{
		m_state = ProcessStep.Stop;
		m_startXilian.GetComponentsInChildren<UILabel> () [0].text = "开始洗炼";
		SetToggleEnable (true);
	}

	void AutoProcess ()
	{
		// The states WaitForPrayResp and WaitForSaveResp match no case and do nothing here;
		// SetProps and OnSaveResp move them on.
		if (m_state != ProcessStep.Stop) {
			switch (m_state) {
			case ProcessStep.DoPray:
				// Example: with AutoInterval 0.5 and frames of 0.1 seconds, a save at time 0
				// resets the timer, so the next pray goes out about 0.5 seconds later.
				if (autoPrayAcc >= AutoInterval) {
					autoPrayAcc = 0;
					if (CheckPrayCondition ()) {
						PrayReq ();
					} else {
						StopAutoPray ();
					}
				}
				break;
			// After a pray reply the result is saved if the new value beats the current one;
			// otherwise the loop goes straight back to praying.
			case ProcessStep.DoSave:
				if (CheckBetter ()) {
					autoPrayAcc = 0;
					SaveReq ();
				} else {
					m_state = ProcessStep.DoPray;
				}
				break;
			// Reached when the player presses stop mid-run: a better pending result is still
			// saved, then the loop halts without waiting for the save reply.
			case ProcessStep.DoSaveAndStop:
				if (CheckBetter ()) {
					autoPrayAcc = 0;
					SaveReq ();
				} 
				StopAutoPray ();
				break;
			// Saves a better result the same way, then hides the dialog without setting m_state to
			// Stop.
			case ProcessStep.DoSaveAndClose:
				if (CheckBetter ()) {
					autoPrayAcc = 0;
					SaveReq ();
				} 
				Close ();
				break;
			}
		}
		// The timer accumulates every frame, also while stopped; it only matters once DoPray
		// checks it.
		autoPrayAcc += Time.deltaTime * Time.timeScale;
	}
	
	/// <summary>
	/// Returns true only when a property is selected, its cap is known and not yet reached, a
	/// material is chosen, and that material is in stock or auto-buy is on. Each refusal alerts the
	/// player, except a capped or cap-less selection, which just returns false.
	/// </summary>
	private bool CheckPrayCondition ()
	{
		InterItem item = m_equip.Item;
		int matType = SelectedMaterial;
		EquipProperty curProp = SelectedProp_Cur;
		if (curProp != null) {
			EquipProperty bestProp = EquipProperty.FindPropFromListByName (m_best, curProp.name);
			if (bestProp != null) {
				if (PrayUtils.IsBest (curProp, bestProp)) {
					return false;
				}
			} else {
				Debug.LogError ("Has no best property array");
				return false;
			}
			if (matType != -1) {
				bool enough = false;
				for (int i = 0; i < 2; i++) {
					if (m_materialSelect [i].value) {
						enough = m_materialItem [i].IsEnough;
						break;
					}
				}
				if (enough || m_checkAutoBuyMate.value) {
					return true;
				} else {
					Global.Alert ("材料不足");
					return false;
				}
			} else {
				Global.Alert ("请选择洗炼材料");
				return false;
			}
		} else {
			// With nothing selected, the alert tells apart every property being capped from the
			// player not having picked one.
			if (PrayUtils.IsBest (m_equipPropsBox.curPros, m_best)) {
				Global.Alert ("洗炼属性已经达到上限");
				return false;
			}
			Global.Alert ("请选择要洗炼的属性");
			return false;
		}
	}
	
	/// <summary>
	/// Compares the selected property's pending next value with its current one using
	/// EquipProperty's &gt; operator; false when either side is missing, such as before any pray.
	/// </summary>
	private bool CheckBetter ()
	{
		EquipProperty curProp = SelectedProp_Cur;
		EquipProperty nextProp = SelectedProp_Next;
		if (curProp != null && nextProp != null) {
			return nextProp > curProp;
		}
		return false;
	}
	
	void PrayReq ()
	{
		InterItem item = m_equip.Item;
		int matType = SelectedMaterial;
		// Without an item or a material nothing is sent and the state stays as it was.
		if (item != null && matType != -1) {
			PrayEquiptMsg.Msg_C_S_Pray_Equipt msgParamater = new PrayEquiptMsg.Msg_C_S_Pray_Equipt ();
			msgParamater.nPos = item.mPosition;
			msgParamater.nType = matType;
			msgParamater.bBuy = m_checkAutoBuyMate.value;
			Global.SendLuaMsg (SYSTEM, (int)PrayEquiptEvent.EVENT_PRAYEQUIPT_C2S, msgParamater);
			
			m_state = ProcessStep.WaitForPrayResp;
		}
	}
	
	/// <summary>
	/// With nextStep false the save is sent without touching m_state, which is how CheckAndSave
	/// saves outside the loop.
	/// </summary>
	void SaveReq (bool nextStep = true)
	{
		PrayEquiptMsg.Msg_C_S_Pray_Equipt_Arrt_Save paramater = new PrayEquiptMsg.Msg_C_S_Pray_Equipt_Arrt_Save ();
		paramater.nPos = m_equip.Item.mPosition;
		Global.SendLuaMsg (SYSTEM, (int)PrayEquiptEvent.EVENT_PRAYEQUIPT_SAVE_C2S, paramater);
		if (nextStep) {
			m_state = ProcessStep.WaitForSaveResp;
		}
	}

	private void SetToggleEnable (bool enable)
	{
		for (int i = 0, cnt = m_propToggles.Count; i < cnt; i++) {
			// Only the components are disabled, not their game objects, so the toggles stay on
			// screen while locked.
			m_propToggles [i].enabled = enable;
		}
		foreach (var item in m_materialSelect) {
			item.enabled = enable;
		}
		m_checkAutoBuyMate.enabled = enable;
	}

	private void SetMaterial (int index, int typeId, int num)
	{
		// A missing slot is skipped; Unity's bool conversion treats a null or destroyed component
		// as false.
		if (m_materialItem [index]) {
			m_materialItem [index].SetItem (typeId, false);
			m_materialItem [index].SetNeedNum (num);
		}
	}

	void OnStartPrayClick ()
	{
		// Pressing while stopped starts a run. While waiting for a pray reply, the run stops at
		// once and NeedAutoSave is raised. In any other running state, DoSaveAndStop saves a
		// better result on the next frame and then stops.
		if (m_state == ProcessStep.Stop) {
			StartAutoPray ();
		} else {
			if (m_state == ProcessStep.WaitForPrayResp) {
				NeedAutoSave = true;
				StopAutoPray ();
			} else {
				m_state = ProcessStep.DoSaveAndStop;
			}
		}
	}
	
	void OnMaterialToggleChange ()
	{
		// The auto-buy checkbox appears only when the first material is selected and is unchecked
		// on every change, so a purchase choice never carries over to another material.
		m_checkAutoBuyMate.gameObject.SetActive (SelectedMaterial == 1);
		m_checkAutoBuyMate.Set (false);
	}

	void OnHelpButtonPress (bool press)
	{
		if (press) {
			Global.OpenCloseSound ();
			m_helpButton.GetComponent<UISprite> ().color = new Color (0.5f, 0.5f, 0.5f);
			PubHelp.Instance.ShowHelp (HELP_TITLE, helpText);
		} else {
			m_helpButton.GetComponent<UISprite> ().color = Color.white;
			PubHelp.Instance.Close ();
		}
	}
	
	public void OnMaskClick ()
	{
		// Closing by the mask raises NeedAutoSave unless a pray reply is pending, then hides the
		// dialog.
		if (m_state != ProcessStep.WaitForPrayResp) {
			NeedAutoSave = true;
		}
		Close ();
	}

	public void OnSaveResp ()
	{
		// Only a save sent by the loop advances it; a reply to CheckAndSave's save leaves m_state
		// alone.
		if (m_state == ProcessStep.WaitForSaveResp) {
			m_state = ProcessStep.DoPray;
		}
	}
	
	/// <summary>
	/// Saves a better pending result once, outside the loop; resetting the timer delays any
	/// following DoPray by the interval.
	/// </summary>
	public void CheckAndSave ()
	{
		if (CheckBetter ()) {
			autoPrayAcc = 0;
			SaveReq (false);
		}
	}

	void Close ()
	{
		gameObject.SetActive (false);
	}

	void OnPropToggleChange ()
	{
		// The first checked toggle wins, and its index is read in curPros; if none is checked the
		// previous name stays.
		for (int i = 0, cnt = m_propToggles.Count; i < cnt; i++) {
			if (m_propToggles [i].value) {
				lastSelectedPropName = m_equipPropsBox.curPros [i].name;
				return;
			}
		}
	}

	/// <summary>
	/// Stop is idle, the Do states act on the next frame, and the Wait states hold until a reply is
	/// reported.
	/// </summary>
	private enum ProcessStep
	{
		Stop,
		DoPray,
		DoSave,
		DoSaveAndStop,
		DoSaveAndClose,
		WaitForPrayResp,
		WaitForSaveResp,
	}
}
