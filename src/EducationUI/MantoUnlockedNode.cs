/*
 * Plays or stops the looping button transition of a shaft's unlocked node, depending on the shaft
 * data assigned to it. Dispose clears that data.
 */
using FairyGUI;


namespace EducationUI
{
    /// <summary>
    /// 挖矿解锁界面
    /// </summary>
    public partial class MantoUnlockedNode : GButton
    {
        private MantoData _mantoData;
        public MantoData MantoData
        {
            set
            {
                // Every assignment, null included, refreshes the animation. MantoUnlockBtn, by
                // contrast, skips shafts that are not locked.
                _mantoData = value;
                Reload();
            }

            get
            {
                return _mantoData;
            }
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            Awake();
        }

        public override void Dispose()
        {
            this.OnDestroy();
            base.Dispose();
        }

        private void Awake()
        {
        }

        private void OnDestroy()
        {
            // Only the data reference is cleared here. The transition is not stopped.
            this._mantoData = null;
        }

        private void Reload()
        {
            if (_mantoData == null)
            {
                this.tntBtnAni.Stop();
                return;
            }

            // The looping button animation plays only for shafts with id above 2. Null data stops
            // it.
            if (_mantoData.id > 2)
            { 
                this.tntBtnAni.Play(-1, 0, null);
            }
            else
            {
                this.tntBtnAni.Stop();
            }
        }
    }
}
