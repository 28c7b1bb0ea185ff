/*
 * Batch-size selector for an order card. It loads the list of multigroup counts, gives btn1 to
 * btn3 their count and zero-based index, and maps a selected index to SelectCount while moving the
 * count controller to the same page. The list is loaded again whenever user data reloads.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using GameLib.NotificationCenter;
namespace EducationUI
{
    public class OrderCompleteCountSelectedNode : GComponent
    {
        private List<long> _list;
        private int _selectIdex;
        public long SelectCount;
        public OrderCompleteCountSelectedBtn LastBtn;
        public Controller count;
        public OrderCompleteCountSelectedBtn btn1;
        public OrderCompleteCountSelectedBtn btn2;
        public OrderCompleteCountSelectedBtn btn3;
        public const string URL = "ui://i5c3g3ls9tz3tadit2";
        /// <summary>
        /// The index must fall inside _list; e.g. with {1, 5, 10}, index 2 selects page 2 and sets
        /// SelectCount to 10.
        /// </summary>
        public int SelectIndex
        {
            get
            {
                return _selectIdex;
            }
            set
            {
                _selectIdex = value;
                count.selectedIndex = _selectIdex;
                SelectCount = _list[_selectIdex];
            }
        }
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
            Reload();
            // Must come after Reload, because the setter reads _list.
            SelectIndex = 0;
            NotificationCenter.Default.Register(UserDataHandler.DataReload, this, delegate (NotificationMessage msg)
            {
                // Reload leaves SelectCount as it was; it changes only when SelectIndex is set
                // again.
                Reload();
            });
        }
        public void Reload()
        {
            int btnNumber = 1;
            _list = DataHandler<OrderDataHandler>.Instance.GetMultigroupOrderList();
            foreach (var batchCount in _list)
            {
                OrderCompleteCountSelectedBtn btn = base.GetChild(string.Format("btn{0}", btnNumber)) as OrderCompleteCountSelectedBtn;
                btn.Count = batchCount;
                btn.SelectIndex = btnNumber - 1;
                btnNumber++;
                // btnNumber becomes 4 just after the third entry, so LastBtn is btn3; with fewer
                // than three entries LastBtn is never set.
                if (btnNumber == 4)
                {
                    LastBtn = btn;
                }
            }
        }
        private void OnDestroy()
        {
            NotificationCenter.Default.RemoveRegister(UserDataHandler.DataReload, this);
        }
        public static OrderCompleteCountSelectedNode CreateInstance()
        {
            return (OrderCompleteCountSelectedNode)UIPackage.CreateObject("EducationUI", "OrderCompleteCountSelectedNode");
        }
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            count = base.GetControllerAt(0);
            btn1 = (OrderCompleteCountSelectedBtn)base.GetChildAt(1);
            btn2 = (OrderCompleteCountSelectedBtn)base.GetChildAt(2);
            btn3 = (OrderCompleteCountSelectedBtn)base.GetChildAt(3);
        }
    }
}
