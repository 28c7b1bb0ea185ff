/*
 * Drives an equipment skill button through a small state machine of NULL, NotUse, Cooldowning,
 * CanUse and Useing. Each state change applies its visuals through the status setter. After
 * construction, a per-frame timer runs updateStatus, which polls equipmentSkillData and moves the
 * state on: Useing goes to NotUse or Cooldowning when the effect ends, and Cooldowning goes to
 * CanUse when the cooldown reaches zero. Callers push data and actions through reloadData,
 * clearData and UseSkill. Dispose removes the timer.
 */
using FairyGUI;
using Spine.Unity;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
namespace Battle
{
	public class EquipmentSkillButton : GButton
	{
		/// <summary>
		/// When true, the CanUse state replays alertAni every 2 seconds.
		/// </summary>
		public bool IsTipsAni = false;

		public Controller bgStatus;
		public Controller type;
		public Controller skillStatus;
		public GImage nullIcon;
		public GImage skillBg;
		public GGraph effectBottomSaGraph;
		public GGraph effectTopSaGraph;
		public GLoader iconNode;
		public GProgressBar skillMaskBarNode;
		public GLoader skillIcon;
		public GTextField countLabel;
		public GTextField tipsLabel;
		public Transition alertAni;
		public const string URL = "ui://14mji3uqtr261f";

		/// <summary>
		/// Time accumulated toward _delay; it is reset each time the alert replays.
		/// </summary>
		private float _curDelay = 0f;
		private float _delay = 0f;
		private EquipmentSkillNodeStatus _status = EquipmentSkillNodeStatus.Begin;
		public EquipmentSkillNodeStatus status {
			get {
				return _status;
			}

			set {
				// Equal values return early, so a state's visuals, including the alert start, run
				// only when the state actually changes.
				if(_status == value){
					return;
				}
				_status = value;
				if(_status == EquipmentSkillNodeStatus.CanUse){
					effectTopSaGraph.scale = new Vector2(0f,0f);
					bgStatus.selectedPage = "hadIcon";
					skillMaskBarNode.visible = false;
					// The mask bar is reset to full. In Cooldowning, updateStatus then lowers it
					// in step with the remaining cooldown.
					skillMaskBarNode.value = 100;
					skillIcon.grayed = false;
					iconNode.grayed = false;
					if(IsTipsAni){
						alertAni.Play();
						_curDelay = 0f;
						_delay = 2f;
					}
				}else if(_status == EquipmentSkillNodeStatus.Cooldowning){
					skillMaskBarNode.visible = true;
					skillMaskBarNode.value = 100;
					skillIcon.grayed = false;
					iconNode.grayed = false;
					effectTopSaGraph.scale = new Vector2(0f,0f);
					bgStatus.selectedPage = "hadIcon";
					alertAni.Stop();
				}else if(_status == EquipmentSkillNodeStatus.NotUse){
					effectTopSaGraph.scale = new Vector2(0f,0f);
					skillMaskBarNode.visible = false;
					skillIcon.grayed = true;
					iconNode.grayed = true;
					bgStatus.selectedPage = "hadIcon";
					alertAni.Stop();
				}else if(_status == EquipmentSkillNodeStatus.Useing){
					effectTopSaGraph.scale = new Vector2(0f,0f);
					bgStatus.selectedPage = "hadIcon";
					skillMaskBarNode.visible = true;
					skillMaskBarNode.value = 100;
					skillIcon.grayed = false;
					iconNode.grayed = false;
					alertAni.Stop();
				}else if(_status == EquipmentSkillNodeStatus.NULL){
					bgStatus.selectedPage = "none";
					effectTopSaGraph.scale = new Vector2(0f,0f);
					countLabel.text = string.Empty;
					skillMaskBarNode.visible = false;
					skillMaskBarNode.value = 100;
					skillIcon.grayed = false;
					iconNode.grayed = false;
					alertAni.Stop();
				}
			}
		}

		public EquipmentSkillData equipmentSkillData;
		public int equipmentSkillId = 0;

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			// This runs after base construction, so the child fields bound in ConstructFromXML are
			// already set when Awake uses them.
			Awake();
		}

		public override void Dispose(){
			OnDestroy();
			base.Dispose();
		}

		void OnDestroy()
		{
			// Without this removal, the per-frame update would keep running against a disposed
			// button.
			Timers.inst.Remove(updateStatus);
		}
			
		void Awake ()
		{
			Timers.inst.AddUpdate (updateStatus);
			// The top effect loops "ui1" but starts at scale 0. showUseingEffect and
			// hideUseingEffect reveal or hide it by tweening its scale.
			_effectTopSa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph ("eft_ui_266", 2f, effectTopSaGraph);
			_effectTopSa.setAnimationForTrack (0, "ui1", true, 0f);
			effectTopSaGraph.scale = new Vector2(0f,0f);
			effectBottomSaGraph.scale = new Vector2 (1f, 1f);
			_effectBottomSa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph ("eft_ui_271", 2f, effectBottomSaGraph);
			effectBottomSaGraph.scale = new Vector2 (0.5f, 0.5f);
			// The bottom effect stays hidden until showUseingEffect plays its one-shot animation.
			effectBottomSaGraph.visible = false;
		}


		private SkeletonAnimation _effectTopSa;
		private SkeletonAnimation _effectBottomSa;
		private void showUseingEffect(){
			// Running actions are stopped first so an earlier tween cannot fight the new one.
			FairyGUIAction.stopAllActions(effectBottomSaGraph);
			effectBottomSaGraph.visible = true;
			skillMaskBarNode.visible = true;
			skillMaskBarNode.value = 100;
			// The full mask bar starts transparent and fades in over 1/6 s.
			skillMaskBarNode.alpha = 0f;

			// The bottom effect plays "ui2" once and is hidden again after the returned duration.
			float time = _effectBottomSa.setAnimation ("ui2", false, 0, 0f);
			var seq = effectBottomSaGraph.CreateSequence ();
			seq.AppendInterval (time).OnComplete (delegate {
				effectBottomSaGraph.visible = false;
			});
			skillMaskBarNode.DoTweenFade (1f, 1f / 6f);

			FairyGUIAction.stopAllActions (effectTopSaGraph);
			effectTopSaGraph.DoTweenScale (new Vector2(1f,1f), 0.5f);
		}
		private void hideUseingEffect(){
			FairyGUIAction.stopAllActions (effectTopSaGraph);
			effectTopSaGraph.DoTweenScale (new Vector2(0f,0f), 0.5f);

			FairyGUIAction.stopAllActions (effectBottomSaGraph);
			effectBottomSaGraph.visible = false;
		}

		void updateStatus (object param = null)
		{
			if(equipmentSkillData == null){
				return;
			}
			if(_status == EquipmentSkillNodeStatus.Useing){
				// Useing ends when the data reports the effect is over. With no uses left it goes
				// to NotUse, otherwise to Cooldowning.
				if(!equipmentSkillData.isEffect){
					hideUseingEffect();
					if(equipmentSkillData.currentCount <= 0){
						status = EquipmentSkillNodeStatus.NotUse;
					}else{
						status = EquipmentSkillNodeStatus.Cooldowning;
					}
				}
			}else if(_status == EquipmentSkillNodeStatus.Cooldowning){
				if (equipmentSkillData.currentCooldown <= 0f) {
					status = EquipmentSkillNodeStatus.CanUse;
				}else{
					// The bar shows the share of cooldown left. For example, 3.2 of 8 seconds
					// rounds to 40.
					int percent = Mathf.RoundToInt((equipmentSkillData.currentCooldown / equipmentSkillData.cooldown) * 100f);
					skillMaskBarNode.value = percent;
				}
			}else if(_status == EquipmentSkillNodeStatus.CanUse){
				if(IsTipsAni){
					// Time is counted only while IsTipsAni is set. The 2 s delay itself is set
					// when CanUse is entered.
					_curDelay += Time.deltaTime;
					if(_curDelay >= _delay){
						_curDelay = 0f;
						alertAni.Play();
					}
				}
			}
		}

		//init skillData
		public void reloadData(Dictionary<string,object> config){
			// A missing or non-EquipmentSkillData "skillData" entry clears the button instead.
			equipmentSkillData = DictionaryConvert.objectValue<string,object>(config, "skillData", null) as EquipmentSkillData;
			if(equipmentSkillData == null){
				clearData();
				return;
			}
			equipmentSkillId = equipmentSkillData.Id;


			// The skillStatus page is chosen by the skill id written as text.
			skillStatus.selectedPage = ObjectConvert.toString(equipmentSkillData.SkillId);
			iconNode.url = DictionaryConvert.stringValue<string,object>(config, "iconUrl", null);
			countLabel.text = equipmentSkillData.currentCount.ToString ();
			// A button with uses left starts in Cooldowning, and the next updateStatus moves it to
			// CanUse if no cooldown remains.
			status = (equipmentSkillData.currentCount <= 0) ? EquipmentSkillNodeStatus.NotUse : EquipmentSkillNodeStatus.Cooldowning;
			return;
		}

		//clear skillData
		public void clearData(){
			equipmentSkillId = 0;
			equipmentSkillData = null;
			status = EquipmentSkillNodeStatus.NULL;
		}

		public void UseSkill(){
			if(equipmentSkillData != null){
				countLabel.text = equipmentSkillData.currentCount.ToString ();
				// Status is set before the effect so that the setter's resets (full mask, top
				// effect at scale 0) become the starting point of the tweens.
				status = EquipmentSkillNodeStatus.Useing;
				showUseingEffect ();
			}
		}
			
		public static EquipmentSkillButton CreateInstance ()
		{
			return (EquipmentSkillButton)UIPackage.CreateObject ("Battle", "EquipmentSkillButton");
		}	
		public override void ConstructFromXML (FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML (xml);

			// Controllers and children are bound by index, in the order of the package layout;
			// child 5 is not bound to a field.
			bgStatus = GetControllerAt (0);
			type = GetControllerAt (1);
			skillStatus = GetControllerAt (2);
			nullIcon = (GImage)GetChildAt (0);
			skillBg = (GImage)GetChildAt (1);
			effectBottomSaGraph = (GGraph)GetChildAt (2);
			effectTopSaGraph = (GGraph)GetChildAt (3);
			iconNode = (GLoader)GetChildAt (4);
			skillMaskBarNode = (GProgressBar)GetChildAt (6);
			skillIcon = (GLoader)GetChildAt (7);
			countLabel = (GTextField)GetChildAt (8);
			tipsLabel = (GTextField)GetChildAt (9);
			alertAni = GetTransitionAt (0);
		}
	}
}
