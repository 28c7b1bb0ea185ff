/*
 * Builds the buttons inside the combo box. reloadData takes the unlocked systems from a fixed
 * list, in that list's order. reloadView resizes the GList to fit them and records nodeHeight,
 * which EntryComboBox tweens to, then hands each button the combo box. Buttons named in the
 * pending unlock dictionary are rendered at scale 0 so that playUnlockBtn can pop them in.
 * reload(node) must run before reloadUnlock, because reloadView reads _comboBoxNode.
 */
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using FairyGUI;
using UnityEngine;

namespace EducationUI
{
    public class EntryContentNode : GComponent
    {
        public List<EntryBtnData> btnList = new List<EntryBtnData>();
        private EntryComboBox _comboBoxNode;
        public float nodeHeight;
        public float nodeWidth;

        public GList list;
        public const string URL = "ui://i5c3g3lsmavatadio7";

        private Dictionary<string, object> _unlockDic;
        /// <summary>
        /// Only these systems get buttons, and their order here is their order in the list.
        /// </summary>
        private static List<string> EntryUnlockList = new List<string>()
        {
            "cowboy",
            "bag",
            "challenge",
            "raidEntry",
            "dailyQuestsEntry",
		};

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            Awake();
        }

        public override void Dispose()
        {
            OnDestroy();
            base.Dispose();
        }

        private void Awake()
        {
            list.itemProvider = this.ListItemProvider;
            list.itemRenderer = this.ListItemRenderer;
        }

        private void OnDestroy()
        {

        }

        /// <summary>
        /// order is the position in EntryUnlockList and counts locked systems too. For example, if
        /// cowboy is locked, bag gets 1 and challenge gets 2, so the sort keeps the list order.
        /// </summary>
        private void reloadData()
        {
            btnList.Clear();
            int index = 0;
            foreach (var key in EntryUnlockList)
            {
                if (DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked(key))
                {
                    this.btnList.Add(new EntryBtnData(key, index));
                }
                index++;
            }
            btnList.Sort((EntryBtnData x, EntryBtnData y) =>
            {
                return x.order.CompareTo(y.order);
            });
        }

        public void reload(EntryComboBox node)
        {
            _comboBoxNode = node;
            reloadData();
            reloadView();
        }

        public void reloadUnlock(Dictionary<string, object> unlockDic)
        {
            this._unlockDic = unlockDic;
            reloadData();
            reloadView();
        }

        /// <summary>
        /// Setting numItems to 0 first makes the list rebuild every item, so the renderer reapplies
        /// the unlock scale. An empty list gets height 0, and nodeHeight becomes the open height
        /// used by boxShow.
        /// </summary>
        private void reloadView()
        {
            var btnCount = btnList.Count;
            _comboBoxNode.redPointFlags.Clear();
            this.list.numItems = 0;
            this.list.numItems = btnCount;
            list.ResizeToFit(btnCount);
            this.height = btnCount == 0 ? 0 : list.height;
            list.y = 0;
            nodeHeight = height;
            nodeWidth = width;
            ReloadBtns();
        }

        private void ReloadBtns()
        {
            foreach (var key in EntryUnlockList)
            {
                var btn = this.getBtn(key);
                if(!ObjectConvert.isNull(btn))
                {
                    btn.Reload(_comboBoxNode);  
                }
            }
		}

		public void playUnlockBtn()
        {
            if (DictionaryConvert.isEmpty(_unlockDic))
            {
                return;
            }
            foreach (var kvp in _unlockDic)
            {
	            var unlockBtn = getBtn(kvp.Key) as GButton;
	            if (unlockBtn != null) 
		            BtnAni(unlockBtn);
            }
        
        }

        /// <summary>
        /// Items are created in btnList order, so a system's index in btnList is its child index in
        /// list. Returns null when the system has no entry or there is no child at that index.
        /// </summary>
        public IEntryButton getBtn(string systemName)
        {
            var index = btnList.FindIndex((x) => { return x.systemName == systemName; });
            if (index == IC.NotFound)
            {
	            return null;
            }
            var childrens = this.list.GetChildren();
            if (index < childrens.Length)
            {
	            return childrens[index] as IEntryButton;
            }
            return null;
        }

        /// <summary>
        /// Any name not matched above, including dailyQuestsEntry, gets the DailyQuestsBtn URL.
        /// </summary>
        private string ListItemProvider(int index)
        {
            var data = btnList.objectValue(index);
            var systemName = data.systemName;
            switch(systemName)
            {
                case "cowboy":
                    return CowboyBtn.URL;
                case "bag":
                    return BagBtn.URL;
                case "challenge":
                    return ChallengeBtn.URL;
                case "raidEntry":
                    return RaidBtn.URL;
                default:
                    return DailyQuestsBtn.URL;
            }

        }

        /// <summary>
        /// Pending unlocked buttons start at scale 0; all others are at normal size.
        /// </summary>
        private void ListItemRenderer(int index, GObject obj)
        {
            var data = btnList.objectValue(index);
            var systemName = data.systemName;
            if (!DictionaryConvert.isEmpty(_unlockDic) && _unlockDic.ContainsKey(systemName))
            {
                obj.scale = new Vector2(0, 0);
            }
            else
            {
                obj.scale = new Vector2(1, 1);
            }
        }

        /// <summary>
        /// Adds a Spine effect centred on the button and plays its "ui1" animation once.
        /// </summary>
        private void addSaAni(GButton obj)
        {
            var spine = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_276", 2);
            obj.AddChild(spine.graph);
            spine.graph.SetPivot(0.5f, 0.5f, true);
            spine.graph.xy = new Vector2(obj.actualWidth / 2, obj.actualHeight / 2);
            spine.setAnimationForTrack(0, "ui1", false);
        }

        /// <summary>
        /// Snaps the button to scale 0, grows it to 1.1 over 0.1667 s, adds the effect, then
        /// settles it to 1.0 over 0.1667 s.
        /// </summary>
        private void BtnAni(GButton obj)
        {
            FairyGUIAction.CreateSequence(obj)
                .Append(obj.DoTweenScale(new Vector2(0, 0), 0))
                .Append(obj.DoTweenScale(new Vector2(1.1f, 1.1f), 0.16666667f))
                .AppendCallback(() =>
                {
                    addSaAni(obj);
                })
                .Append(obj.DoTweenScale(new Vector2(1f, 1f), 0.16666667f));
        }


        /// <summary>
        /// A 0.2 s pulse, scaling 1 → 1.2 → 1.
        /// </summary>
        private void ResourceAni(GObject obj)
        {
            FairyGUIAction.CreateSequence(obj)
                .Append(obj.DoTweenScale(new Vector2(1f, 1f), 0))
                .Append(obj.DoTweenScale(new Vector2(1.2f, 1.2f), 0.1f))
                .Append(obj.DoTweenScale(new Vector2(1f, 1f), 0.1f));
        }

        public static EntryContentNode CreateInstance()
        {
            return (EntryContentNode)UIPackage.CreateObject("EducationUI", "EntryContentNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            list = (GList)GetChildAt(0);
        }

    }

    /// <summary>
    /// Pairs a system name with its position in EntryUnlockList, which sets the display order.
    /// </summary>
    public class EntryBtnData
    {
        public EntryBtnData(string systemName, int order)
        {
            this.systemName = systemName;
            this.order = order;
        }

        public string systemName;
        public int order;

    }

}
