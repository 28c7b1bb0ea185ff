/**This is an automatically generated class by FairyGUI. Please do not modify it.**/

using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using GameLib.NotificationCenter;
using DG.Tweening;

namespace EducationUI
{
    public partial class MantoNode : GComponent
    {
        /// <summary>
        /// Resource address of this component in its UI package; CreateInstance loads the same
        /// component by package and name instead.
        /// </summary>
        public const string URL = "ui://i5c3g3lsgwnt6";


        /// <summary>
        /// Bound to controller 0 in ConstructFromXML, and Awake sets its page to "ipad" or "none".
        /// </summary>
        public Controller type;
        /// <summary>
        /// Bound to child 2; it holds one row per data entry plus three extra slots, laid out as
        /// ListItemProvider describes.
        /// </summary>
        public GList list;
        public GGraph mask;

        /// <summary>
        /// Awake runs only after base construction has bound type, list and mask through
        /// ConstructFromXML, because it uses list and type straight away.
        /// </summary>
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            Awake();
        }

        /// <summary>
        /// Unregisters the notifications before base disposal, so the callbacks registered in Awake
        /// stop reaching a disposed node.
        /// </summary>
        public override void Dispose()
        {
            OnDestroy();
            base.Dispose();
        }

        private void Awake()
        {
            // In virtual mode item objects are recycled, so ListItemRenderer runs again for each
            // row that scrolls into view and has to reset every field it relies on.
            list.SetVirtual();
            list.itemProvider = ListItemProvider;
            list.itemRenderer = ListItemRenderer;

            ReloadList();

            // Sets the spin threshold to 3 plus IntConvert.toCCRandomIndex(3), and starts the
            // running count at zero each time the node is built.
            collectMaxCountForSpin = IntConvert.toCCRandomIndex(3) + 3;
            collectCurrentCountForSpin = 0;

            // A data reload rebuilds everything, including the guide visibility check in
            // ReloadList.
            NotificationCenter.Default.Register(UserDataHandler.DataReload, this, (NotificationMessage msg) =>
            {
                ReloadList();
            });

            NotificationCenter.Default.Register("MantoSpeedUpMantoUnlockByTypeResult", this, (NotificationMessage msg) =>
            {
                // Rebuilds only when the handler's list length differs from the cached one, and
                // then uses the lighter ReloadActivateList.
                if (DataHandler<MantoDataHandler>.Instance.ShowMantoDatas.Count != _mantoDatas.Count)
                {
                    ReloadActivateList();
                }
            });

            type.selectedPage = GlobalController.Instance.isIpad ? "ipad" : "none";
        }

        /// <summary>
        /// Refreshes the cached rows, then takes a snapshot array of those whose Status is
        /// Activate.
        /// </summary>
        private void ReloadData()
        {
            _mantoDatas = DataHandler<MantoDataHandler>.Instance.ShowMantoDatas;
            activatedMantoDatas = _mantoDatas.FindAll(x => x.Status == MantoStatus.Activate).ToArray();
        }

        private void ReloadList()
        {
            ReloadData();

            // 加上顶部显示UI石据+底部占位元素
            list.numItems = _mantoDatas.Count + 3;
            // Clicking a cell leaves the scroll position where it is.
            this.list.scrollItemToViewOnClick = false;

            // For guide 102, the lock and unlocked nodes of the cell after the trigger cell stay
            // hidden until that guide is complete.
            bool guideComplete = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(102);
            GuideConfig guideConfig = DataHandler<GuideDataHandler>.Instance.GetGuideConfig(102);
            if (guideConfig != null)
            {
                int mantoId = guideConfig.Trigger.MantoId;
                // The lookup uses data id mantoId + 1, the id after the trigger's id, not the
                // trigger cell itself.
                MantoCellNode mantoCellNode = GetMantoCellNode(mantoId + 1);
                // A virtual list may not have this cell instantiated right now, and then the
                // visibility step is skipped.
                if (mantoCellNode == null)
                {
                    return;
                }
                mantoCellNode.lockNode.visible = guideComplete;
                mantoCellNode.unlockedNode.visible = guideComplete;
            }
        }

        /// <summary>
        /// 只刷新高度
        /// </summary>
        public void ReloadActivateList()
        {
            // 加上顶部显示UI石据+底部占位元素
            ReloadData();

            // Dropping to Count removes the three extra slots, so restoring Count + 3 makes the
            // list provide and render them again even when the row count is unchanged.
            list.numItems = _mantoDatas.Count;
            list.numItems = _mantoDatas.Count + 3;
        }


        /// <summary>
        /// Removes both registrations that Awake made for this node.
        /// </summary>
        private void OnDestroy()
        {
            NotificationCenter.Default.RemoveRegister(UserDataHandler.DataReload, this, null);
            NotificationCenter.Default.RemoveRegister("MantoSpeedUpMantoUnlockByTypeResult", this, null);
        }

        /// <summary>
        /// Maps list indices to item types; with 4 data rows, index 0 is the header, 1 to 4 are
        /// data cells, 5 is the coming-soon cell and 6 is the bottom node, which is 7 items in all.
        /// </summary>
        private string ListItemProvider(int index)
        {
            if (index == 0)
            {
                return UIPackage.NormalizeURL("ui://EducationUI/MantoListExtraNode");
            }
            if (index == _mantoDatas.Count + 1)
            {
                return UIPackage.NormalizeURL("ui://EducationUI/MantoCellNode");
            }
            if (index == _mantoDatas.Count + 2)
            {
                return UIPackage.NormalizeURL("ui://EducationUI/MantoBottomNode");
            }

            return UIPackage.NormalizeURL("ui://EducationUI/MantoCellNode");
        }

        /// <summary>
        /// Logs the event context; the header node uses it as a capture-phase click handler.
        /// </summary>
        void Test(EventContext context)
        {
            Debug.Log(context);
        }

        private void ListItemRenderer(int index, GObject obj)
        {

            if (index == 0)
            {
                MantoListExtraNode node = obj as MantoListExtraNode;
                node.onClick.AddCapture(Test);
                // The header height is the base offset for every scroll and visibility calculation
                // below.
                _mantoGroundHeight = node.height;
            }
            else if (index == _mantoDatas.Count + 1)
            {
                MantoCellNode node = obj as MantoCellNode;
                node.mantoNode = this;
                node.activateNode.foremanNode.mantoNode = this;
                // A null MantoData marks the coming-soon cell, and the cell lookups in
                // MantoNode.cs skip it for that reason.
                node.MantoData = null;
                node.ReloadComeSoon(true);
            }
            else if (index == _mantoDatas.Count + 2)
            {
                // Measured bottom-node height, which only ScrollToCentreAni subtracts.
                this._mantoLastHeight = obj.actualHeight;
            }
            else
            {
                MantoCellNode node = obj as MantoCellNode;
                node.mantoNode = this;
                node.activateNode.foremanNode.mantoNode = this;

                // Data index is list index minus one because the header takes index 0.
                node.MantoData = _mantoDatas.objectValue(index - 1);
                node.ReloadComeSoon(false);
                // Stores the last rendered cell height; the scroll math multiplies it by an index,
                // so it assumes all cells are the same height.
                _mantoHeight = node.height;

                // Debug overlays are refreshed only outside production builds.
                if (!CommonConfig.IsProduction())
                {
                    node.ReloadTestUI();
                }
            }
        }

        /// <summary>
        /// Scrolls so the bottom edge of the cell lines up with a point 195 units above the root's
        /// bottom, converted into list coordinates; FindIndex returns -1 for an unknown id, which
        /// targets the header's edge.
        /// </summary>
        public void ScrollToBottom(int mantoId, TweenCallback callback)
        {
            int index = _mantoDatas.FindIndex(x => x.id == mantoId);

            // 计算某一个元素在本坐标系的偏移
            Vector2 mantoPosition = new Vector2(0, GRoot.inst.height - 195);
            Vector2 nodeMantoPosition = GRoot.inst.TransformPoint(mantoPosition, list);
  
            // Using index + 1 reaches the cell's bottom edge; for example, ground 400, cell 300,
            // index 3 and a converted y of 1000 give 400 + 1200 − 1000 = 600.
            float scrollY = _mantoGroundHeight + _mantoHeight * (index + 1) - nodeMantoPosition.y;
            float absY = list.scrollPane.posY - scrollY;
            // SetPosY is skipped when isAbsZero reports that the list is already at the target.
            if (!absY.isAbsZero())
            {
                list.scrollPane.SetPosY(scrollY, false);
            }

            if (callback != null)
            {
                // The move is not animated, so the callback runs at once.
                callback();
            }
        }
        /// <summary>
        /// 带动画滑动
        /// </summary>
        /// <param name="mantoId"></param>
        /// <param name="callback"></param>
        /// <returns></returns>
        public float ScrollToCentre(int mantoId, TweenCallback callback = null)
        {
            // An unknown id gives index -1, which ScrollToCentreAni uses unchanged.
            int index = _mantoDatas.FindIndex(x => x.id == mantoId);

            return ScrollToCentreAni(index, callback);
        }

        /// <summary>
        /// 带动画滑动 comesoon of all
        /// </summary>
        /// <param name="callback"></param>
        /// <returns></returns>
        public float ScrollToCentreComeSoon(TweenCallback callback = null)
        {
            // Count is the coming-soon cell's data index, because its list index is Count + 1.
            int index = _mantoDatas.Count;

            return ScrollToCentreAni(index, callback);
        }

        private float ScrollToCentreAni(int index, TweenCallback callback = null)
        {
            // 计算某一个元素在本坐标系的偏移
            Vector2 mantoPosition = new Vector2(0, GRoot.inst.height - 1500);
            // The reference point sits 1500 units above the root's bottom, converted into list
            // coordinates.
            Vector2 nodeMantoPosition = GRoot.inst.TransformPoint(mantoPosition, list);

            // Subtracts the bottom node height, unlike ScrollToCentreY. The index is a data index:
            // ScrollToCentreComeSoon passes Count, the coming-soon cell's.
            float scrollY = _mantoGroundHeight + _mantoHeight * index - _mantoLastHeight - nodeMantoPosition.y;

            float absY = list.scrollPane.posY - scrollY;
            if (!absY.isAbsZero())
            {
                list.scrollPane.SetPosY(scrollY, false);
            }

            float delayTime = 0f;
            if (callback != null)
            {
                // The returned 0.2 lets callers wait as long as the callback's delay; without a
                // callback the result is 0.
                delayTime = 0.2f;
                // The sequence is created on this node, and the callback fires after a 0.2 second
                // interval even though the jump itself is immediate.
                var action = FairyGUIAction.CreateSequence(this);
                action.AppendInterval(0.2f);
                action.AppendCallback(() =>
                {
                    callback();
                });
            }

            return delayTime;
        }


        /// <summary>
        /// Computes the same centring target as ScrollToCentreAni but without the bottom-node term,
        /// and does not move the list.
        /// </summary>
        public float ScrollToCentreY(int mantoId)
        {
            int index = _mantoDatas.FindIndex(x => x.id == mantoId);
            // 计算某一个元素在本坐标系的偏移
            Vector2 mantoPosition = new Vector2(0, GRoot.inst.height - 1500);
            Vector2 nodeMantoPosition = GRoot.inst.TransformPoint(mantoPosition, list);

            float scrollY = _mantoGroundHeight + _mantoHeight * index - nodeMantoPosition.y;

            // 检查是否滑动
            float absY = list.scrollPane.posY - scrollY;
            if (!absY.isAbsZero())
            {
                // Returns the target posY when the list would have to move, or 0 when it is
                // already there.
                return scrollY;
            }
            return 0;
        }
        // 检查是否需要进行滑动
        public bool CheckNeedScroll(int mantoId)
        {
            // Tests whether the cell lies inside a band that ends 195 units from the root's top
            // and 195 units from its bottom, both in list coordinates.
            int index = _mantoDatas.FindIndex(x => x.id == mantoId);
            // 计算某一个元素在本坐标系的偏移
            Vector2 mantoPosition = new Vector2(0, 195);
            Vector2 nodeMantoPosition = GRoot.inst.TransformPoint(mantoPosition, list);

            // 计算某一个元素在本坐标系的偏移
            Vector2 mantoPosition2 = new Vector2(0, GRoot.inst.height - 195);
            Vector2 nodeMantoPosition2 = GRoot.inst.TransformPoint(mantoPosition2, list);

            // Content offset of the cell minus the scroll position gives its top in view; for
            // example, ground 400, cell 300, index 2 and posY 500 give 500, with the bottom at
            // 800.
            float top =  _mantoGroundHeight + _mantoHeight * index - list.scrollPane.posY;
            float bottom = top + _mantoHeight;

            if ( nodeMantoPosition.y > top || bottom > nodeMantoPosition2.y)
            {
                // 需要滑动
                return true;
            }
            return false;
        }

        /// <summary>
        /// Full rebuild, so the renderer calls ReloadTestUI again on each visible cell.
        /// </summary>
        public void ReloadTestUI()
        {
            ReloadList();
        }


        /// <summary>
        /// After 0.5 seconds it jumps to the top when isUp is true, otherwise to the bottom; after
        /// another 0.5 seconds PlayTest tweens toward the opposite end.
        /// </summary>
        public void UpGotoDownTest(bool isUp)
        {
            var action = FairyGUIAction.CreateSequence(this);
            action.AppendInterval(0.5f);
            action.AppendCallback(() =>
            {
                if (isUp == true)
                {
                    this.list.scrollPane.ScrollTop();
                }
                else
                {
                    this.list.scrollPane.ScrollBottom();
                }
            }).AppendInterval(0.5f).AppendCallback(() =>
            {
                PlayTest(isUp);
            });
           
        }

        private void PlayTest(bool isUp)
        {

            if (isUp == true)
            {
                // The scrollable range divided by 200 is the tween duration in seconds, a speed of
                // 200 units per second; a range of 3000 takes 15 seconds.
                float allHeight = this.list.scrollPane.contentHeight - this.list.scrollPane.viewHeight;
                float speed = allHeight / 200;

                DOTween.To(() =>
                {
                    return this.list.scrollPane.posY;
                }, x =>
                {
                    this.list.scrollPane.posY = x;
                }, allHeight, speed).SetEase(Ease.Linear).SetTarget(this);
            }
            else
            {
                float allHeight = this.list.scrollPane.contentHeight - this.list.scrollPane.viewHeight;
                float speed = allHeight / 200;
                DOTween.To(() =>
                {
                    return this.list.scrollPane.posY;
                }, x =>
                {
                    this.list.scrollPane.posY = x;
                }, 0, speed).SetTarget(this);
            }
        }

      

        /// <summary>
        /// Builds the component by package and name; the cast requires the package to map MantoNode
        /// to this class.
        /// </summary>
        public static MantoNode CreateInstance()
        {
            return (MantoNode)UIPackage.CreateObject("EducationUI", "MantoNode");
        }

        /// <summary>
        /// Binds fields by child and controller index, so reordering the component's children in
        /// the editor breaks these casts.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            type = GetControllerAt(0);
            list = (GList)GetChildAt(2);
            mask = (GGraph)GetChildAt(3);
        }
    }
}
