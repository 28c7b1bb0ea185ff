/*
 * A popup list for choosing which character to use a card item on. ReloadList fills the list with
 * three fixed rows plus one cell per character. The provider and renderer share one index layout:
 * 0 ground, 1 top bar, 2 to count+1 characters, count+2 bottom. Tapping an active character
 * scrolls its cell to the centre and blocks input meanwhile; on scroll end a confirm window opens
 * for that character and ItemData. ReloadList must run before the list renders, since both
 * callbacks read _mantoDatas.
 */
using FairyGUI;
using UnityEngine;
using System.Collections.Generic;
using EducationUI;

namespace UsingCardUI
{
	public class UsingCardNode : GComponent
	{
		public GComponent bg;
		public GList list;
		public GLabel popupTitle;
		public GButton closeButton;
		public GGraph maskTop;
		public GGraph maskBottom;
		public const string URL = "ui://g1zfeqo1m3bp0";

		public UsingCardNode()
		{
		}

		private List<MantoData> _mantoDatas;

		/// <summary>
		/// The cell picked by the last tap, kept until ScrollEndEvent builds the confirm window
		/// from it.
		/// </summary>
		private MantoCellNode node;

		/// <summary>
		/// The card item handed to every character cell and to the confirm window.
		/// </summary>
		private ItemData _itemData;

		public ItemData ItemData
		{
			get
			{
				return this._itemData;
			}
			set
			{
				this._itemData = value;
			}
		}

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

		private void Awake()
		{
			// A provider lets one list mix four row types, chosen per index.
			this.list.itemProvider = new ListItemProvider(this.ListItemProvider);
			this.list.itemRenderer = new ListItemRenderer(this.ListItemRenderer);
			this.list.onClickItem.Add(this.MantoBtnEvent);
			// Scroll end is where the confirm step runs after the centring scroll.
			this.list.scrollPane.onScrollEnd.Add(ScrollEndEvent);
		}

		public void ReloadList()
		{
			this._mantoDatas = DataHandler<MantoDataHandler>.Instance.ShowMantoDatas;
			// Adds three rows besides the characters. For example, with 4 characters numItems is
			// 7, the cells are at 2 to 5 and the bottom node is at 6.
			this.list.numItems = this._mantoDatas.Count + 3;
		}

		private void OnDestroy()
		{
			this.list.onClickItem.Remove(this.MantoBtnEvent);
			this.list.scrollPane.onScrollEnd.Remove(ScrollEndEvent);
			this._mantoDatas = null;
			this.node = null;
			this._itemData = null;
		}

		private string ListItemProvider(int index)
		{
			if (index == 0)
			{
				return UIPackage.NormalizeURL("ui://EducationUI/MantoGroundNode");
			}
			if (index == 1)
			{
				return UIPackage.NormalizeURL("ui://EducationUI/MantoTopBar");
			}
			// This index must match the bottom-row index in ListItemRenderer; otherwise a row gets
			// the wrong type and the cast there yields null.
			if (index == this._mantoDatas.Count + 2)
			{
				return UIPackage.NormalizeURL("ui://EducationUI/MantoBottomNode");
			}
			return UIPackage.NormalizeURL("ui://EducationUI/MantoCellNode");
		}

		private void ListItemRenderer(int index, GObject obj)
		{
			if (index == 0)
			{
				MantoGroundNode mantoGroundNode = obj as MantoGroundNode;
				foreach (GObject gObject in mantoGroundNode.GetChildren())
				{
					gObject.visible = true;
				}
				// Fixed rows take no taps, so only character cells reach MantoBtnEvent.
				mantoGroundNode.touchable = false;
				return;
			}
			if (index == 1)
			{
				MantoTopBar mantoTopBar = obj as MantoTopBar;
				mantoTopBar.touchable = false;
				return;
			}
			if (index == this._mantoDatas.Count + 2)
			{
				MantoBottomNode mantoBottomNode = obj as MantoBottomNode;
				mantoBottomNode.touchable = false;
				return;
			}
			MantoCellNode mantoCellNode = obj as MantoCellNode;
			mantoCellNode.ItemData = this._itemData;
			mantoCellNode.Mode = "select";
			// Subtracting 2 skips the ground and top bar rows, so index 2 shows the first
			// character.
			mantoCellNode.MantoData = ListConvert.objectValue<MantoData>(this._mantoDatas, index - 2);
			// Only the whole cell reacts to taps; its inner buttons are turned off.
			mantoCellNode.infoButton.touchable = false;
			mantoCellNode.activateNode.touchable = false;
			if (mantoCellNode.MantoData.Status != MantoStatus.Activate)
			{
				mantoCellNode.touchable = false;
			}
			else
			{
				// A recycled cell that showed another character takes taps again.
				mantoCellNode.touchable = true;
			}
		}

		private void MantoBtnEvent(EventContext context)
		{
			if (this.list == null || this.list.scrollPane == null)
			{
				Debug.LogError("UsingCardNode MantoBtnEvent list is null");
				return;
			}
			// touchItem is the tapped row; any row that is not a character cell casts to null and
			// is logged.
			this.node = (this.list.touchItem as MantoCellNode);
			if (this.node == null)
			{
				Debug.LogError("UsingCardNode MantoBtnEvent node is null");
				return;
			}
			if (this.node.MantoData == null)
			{
				Debug.LogError("UsingCardNode MantoBtnEvent MantoData is null");
				return;
			}
			if (this.node.MantoData.Status == MantoStatus.Activate)
			{
				// Scroll offset that puts the cell's centre at the list's centre, kept within the
				// scroll range, as the scroll pane keeps it, for a cell near the top or bottom.
				float targetPosY = this.node.position.y + this.node.height / 2f - this.list.height / 2f;
				// Example: a cell at y 1200 and 200 high in a 1000-high list gives 800. With 3000
				// of content in a 1000 view the range is 0 to 2000, so 800 stands. A cell at y 100
				// gives -300, which clamps to 0.
				targetPosY = Mathf.Clamp(targetPosY, 0f, Mathf.Max(0f, this.list.scrollPane.contentHeight - this.list.scrollPane.viewHeight));
				// When the cell is already centred, or as near as the range lets it, no scroll
				// happens and no scroll-end event fires, so the confirm step runs directly.
				if(targetPosY == this.list.scrollPane.posY)
				{
					this.ScrollEndEvent();
				}
				else
				{
					this.list.scrollPane.SetPosY(targetPosY, true, true);
					// Input stays blocked until ScrollEndEvent turns it back on, so a second tap
					// cannot swap the cell mid-scroll.
					this.touchable = false;
				}
			}
		}

		private void ScrollEndEvent()
		{
			// Input is restored first, even when no pick is pending, because every scroll end of
			// the list lands here.
			this.touchable = true;
			if (this.node == null)
			{
				return;
			}
			this.maskBottom.visible = true;
			this.maskTop.visible = true;
			// The window receives this node as well as the picked character and item.
			AlertConfirmWindow alertConfirmWindow = new AlertConfirmWindow(new Vector2(0f, 1650f), this.node.MantoData, this.node.ItemData, this);
			SingletonData<PopupManager>.Instance.ShowWindow(alertConfirmWindow);
			// The pick is asked once; a later scroll of the list asks nothing.
			this.node = null;
		}

		public static UsingCardNode CreateInstance()
		{
			return (UsingCardNode)UIPackage.CreateObject("UsingCardUI", "UsingCardNode");
		}

		public override void ConstructFromXML(global::FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.bg = (GComponent)this.GetChildAt(0);
			this.list = (GList)this.GetChildAt(1);
			this.popupTitle = (GLabel)this.GetChildAt(2);
			this.closeButton = (GButton)this.GetChildAt(3);
			this.maskTop = (GGraph)this.GetChildAt(4);
			this.maskBottom = (GGraph)this.GetChildAt(5);
		}

	}
}
