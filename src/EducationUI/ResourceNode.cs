/*
 * Displays a resource amount on a button and keeps it current. Setting ResourceData stores the
 * value and redraws the count, and Awake subscribes to the resource reload broadcast so the same
 * redraw runs whenever that data reloads. Dispose removes the subscription through OnDestroy
 * before the base teardown.
 */
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{	
	/// <summary>
	/// 资源组件
	/// </summary>
	public class ResourceNode : GButton
	{
		private ResourceData _resourceData;

		public Controller status;
		public GImage background;
		public GTextField count;
		public GLoader resourceIcon;

		public const string URL = "ui://i5c3g3lsgwnt4";

		public ResourceData ResourceData
		{
			get
			{
				return _resourceData;
			}
			set 
			{
				// Assigning null is accepted; Reload then returns early and the previous count
				// text stays on screen.
				this._resourceData = value;
				this.Reload();
			}
		}

		/// <summary>
		/// 图标资源加载
		/// </summary>
		/// <value>The rank icon loader.</value>
		public GObject iconLoader
		{
			get
			{
				return this._iconObject;
			}
		}

		/// <summary>
		/// 创建获勾销毁
		/// </summary>
		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			this.Awake();
		}
		public override void Dispose()
		{
			this.OnDestroy();
			base.Dispose();
		}

		/// <summary>
		/// 自定义调用的生命周期
		/// </summary>
		private void Awake()
		{
			// 广播
			// 资源数据加载
			NotificationCenter.Default.Register(ResourceDataHandler.DataReload, this, msg =>
			{
				this.Reload();
			});
		}

		/// <summary>
		/// 刷新
		/// </summary>
		public void Reload ()
		{
			if(this._resourceData == null)
			{
				return ;
			}
			// Only the count label is redrawn; the icon, background and status controller are left
			// as they are.
			this.count.text = this._resourceData.Count.toMPString ();
		}

		/// <summary>
		/// 自定义销毁前处理
		/// </summary>
		private void OnDestroy()
		{
			// 移除监听
			NotificationCenter.Default.RemoveRegister(this);
		}

		public static ResourceNode CreateInstance()
		{
			return (ResourceNode)UIPackage.CreateObject("EducationUI", "ResourceNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.status = this.GetControllerAt(0);
			this.background = (GImage)this.GetChildAt(0);
			this.count = (GTextField)this.GetChildAt(1);
			this.resourceIcon = (GLoader)this.GetChildAt(2);
		}
	}
}
