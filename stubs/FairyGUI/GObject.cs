// Stand-in for FairyGUI.GObject, the UI library's base object: not FairyGUI. It holds the place,
// size, scale, alpha, visibility and touchability of an object in the tree, its click and stage
// events, and the old DOTween-based tweens (TweenMove/Scale/Fade return DOTween tweens).
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace FairyGUI
{
	public class GObject
	{
		public string id = string.Empty;
		public string name = string.Empty;
		public object data;
		public PackageItem packageItem;
		/// <summary>
		/// This is only stored in this stub, while FairyGUI also draws the object grey when it is
		/// set.
		/// </summary>
		public bool grayed;
		/// <summary>
		/// This is only stored in this stub, while FairyGUI lets a player drag the object when it
		/// is true.
		/// </summary>
		public bool draggable;
		/// <summary>Its parent keeps it over the children of a lower sorting order, whenever
		/// they are added or moved.</summary>
		public int sortingOrder;

		public EventListener onClick;
		public EventListener onTouchBegin;
		public EventListener onTouchEnd;
		public EventListener onAddedToStage;
		public EventListener onRemovedFromStage;
		/// <summary>Its events by type, which a touch going up finds on each parent.</summary>
		internal readonly Dictionary<string, EventListener> listeners = new Dictionary<string, EventListener>();

		float _x, _y, _width, _height;
		float _scaleX = 1f, _scaleY = 1f;
		float _alpha = 1f;
		bool _visible = true;
		bool _touchable = true;
		bool _enabled = true;

		public GObject()
		{
			onClick = new EventListener(this, "onClick");
			onTouchBegin = new EventListener(this, "onTouchBegin");
			onTouchEnd = new EventListener(this, "onTouchEnd");
			onAddedToStage = new EventListener(this, "onAddedToStage");
			onRemovedFromStage = new EventListener(this, "onRemovedFromStage");
			displayObject = new DisplayObject(this);
		}

		public GComponent parent { get; internal set; }

		/// <summary>The size the package item gives the object.</summary>
		public int sourceWidth;
		public int sourceHeight;

		public bool isDisposed { get; private set; }

		public DisplayObject displayObject { get; private set; }

		public IFilter filter { get; set; }

		/// <summary>
		/// Setting x or y here only stores the value, while FairyGUI also moves the display object
		/// and raises onPositionChanged.
		/// </summary>
		public float x { get { return _x; } set { _x = value; } }
		public float y { get { return _y; } set { _y = value; } }

		public Vector2 xy
		{
			get { return new Vector2(_x, _y); }
			set { _x = value.x; _y = value.y; }
		}

		public Vector3 position
		{
			get { return new Vector3(_x, _y, 0f); }
			set { _x = value.x; _y = value.y; }
		}

		public void SetXY(float xv, float yv)
		{
			_x = xv;
			_y = yv;
		}

		public float width { get { return _width; } set { SetSize(value, _height); } }
		public float height { get { return _height; } set { SetSize(_width, value); } }

		public Vector2 size
		{
			get { return new Vector2(_width, _height); }
			set { SetSize(value.x, value.y); }
		}

		/// <summary>
		/// Only the two fields change in this stub and ignorePivot is unused, while FairyGUI also
		/// shifts the position by the pivot and passes the change on to related objects.
		/// </summary>
		public virtual void SetSize(float wv, float hv, bool ignorePivot = false)
		{
			_width = wv;
			_height = hv;
		}

		public float actualWidth { get { return _width * _scaleX; } }
		public float actualHeight { get { return _height * _scaleY; } }

		public float scaleX { get { return _scaleX; } set { _scaleX = value; } }
		public float scaleY { get { return _scaleY; } set { _scaleY = value; } }

		public Vector2 scale
		{
			get { return new Vector2(_scaleX, _scaleY); }
			set { _scaleX = value.x; _scaleY = value.y; }
		}

		public void SetScale(float sx, float sy)
		{
			_scaleX = sx;
			_scaleY = sy;
		}

		public float rotation { get; set; }
		public float pivotX { get; private set; }
		public float pivotY { get; private set; }

		public bool _pivotAsAnchor;

		public void SetPivot(float px, float py, bool asAnchor = false)
		{
			pivotX = px;
			pivotY = py;
			_pivotAsAnchor = asAnchor;
		}

		public float alpha { get { return _alpha; } set { _alpha = value; } }

		public bool visible { get { return _visible; } set { _visible = value; } }

		public bool touchable { get { return _touchable; } set { _touchable = value; } }

		/// <summary>
		/// This is only stored in this stub, while in FairyGUI turning it off also greys the object
		/// and stops its touches.
		/// </summary>
		public bool enabled { get { return _enabled; } set { _enabled = value; } }

		public virtual string text
		{
			get { return null; }
			set { }
		}

		public virtual string icon
		{
			get { return null; }
			set { }
		}

		public string resourceURL
		{
			get { return packageItem == null ? null : "ui://" + packageItem.owner.id + packageItem.id; }
		}

		/// <summary>The root this object is shown under; the one root when it is not on stage.</summary>
		public GRoot root
		{
			get
			{
				for (GObject p = this; p != null; p = p.parent)
				{
					var r = p as GRoot;
					if (r != null)
						return r;
				}
				return GRoot.inst;
			}
		}

		public bool onStage
		{
			get
			{
				for (GObject p = this; p != null; p = p.parent)
				{
					if (p == GRoot.inst)
						return true;
				}
				return false;
			}
		}

		public GComponent asCom { get { return this as GComponent; } }
		public GList asList { get { return this as GList; } }
		public GImage asImage { get { return this as GImage; } }
		public GGraph asGraph { get { return this as GGraph; } }

		/// <summary>The point in the root's space: the offsets of this object and its parents.</summary>
		public Vector2 LocalToRoot(Vector2 pt, GRoot r)
		{
			for (GObject p = this; p != null && p != r; p = p.parent)
			{
				pt.x += p._x;
				pt.y += p._y;
			}
			return pt;
		}

		public Vector2 RootToLocal(Vector2 pt, GRoot r)
		{
			for (GObject p = this; p != null && p != r; p = p.parent)
			{
				pt.x -= p._x;
				pt.y -= p._y;
			}
			return pt;
		}

		/// <summary>The point in another object's space, by way of the root.</summary>
		public Vector2 TransformPoint(Vector2 pt, GObject targetSpace)
		{
			return targetSpace.RootToLocal(LocalToRoot(pt, null), null);
		}

		public Vector2 GlobalToLocal(Vector2 pt)
		{
			return RootToLocal(pt, null);
		}

		/// <summary>
		/// restraint is ignored here, while in FairyGUI it keeps the object centred when the parent
		/// is later resized.
		/// </summary>
		public void Center(bool restraint = false)
		{
			GObject r = parent != null ? (GObject)parent : GRoot.inst;
			SetXY((int)((r.width - _width) / 2), (int)((r.height - _height) / 2));
		}

		public void MakeFullScreen()
		{
			SetSize(GRoot.inst.width, GRoot.inst.height);
		}

		public void RemoveFromParent()
		{
			if (parent != null)
				parent.RemoveChild(this);
		}

		public virtual void ConstructFromResource()
		{
		}

		public virtual void Dispose()
		{
			if (isDisposed)
				return;
			isDisposed = true;
			RemoveFromParent();
			DOTween.Kill(this);
		}

		internal virtual void AddedToStage()
		{
			onAddedToStage.Call();
		}

		internal virtual void RemovedFromStage()
		{
			onRemovedFromStage.Call();
		}

		public Tweener TweenMove(Vector2 endValue, float duration)
		{
			return DOTween.To(() => xy, v => xy = v, endValue, duration).SetTarget(this);
		}

		public Tweener TweenMoveX(float endValue, float duration)
		{
			return DOTween.To(() => _x, v => _x = v, endValue, duration).SetTarget(this);
		}

		public Tweener TweenMoveY(float endValue, float duration)
		{
			return DOTween.To(() => _y, v => _y = v, endValue, duration).SetTarget(this);
		}

		public Tweener TweenScale(Vector2 endValue, float duration)
		{
			return DOTween.To(() => scale, v => scale = v, endValue, duration).SetTarget(this);
		}

		public Tweener TweenFade(float endValue, float duration)
		{
			return DOTween.To(() => _alpha, v => _alpha = v, endValue, duration).SetTarget(this);
		}

		public Tweener TweenResize(Vector2 endValue, float duration)
		{
			return DOTween.To(() => size, v => size = v, endValue, duration).SetTarget(this);
		}
	}
}
